/*
 * Reads an integer by Key from the skill controller context into Value, and passes ErrorValue to
 * GetSkillDataInt as its fallback. With everyFrame set, the action keeps running and OnUpdate
 * repeats the read each frame with the context cached on entry.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class GetSkillDataInt : SkillActionInterface
    {
        [Tooltip(""), RequiredField]
        public FsmString Key;
        [Tooltip("")]
        public FsmInt ErrorValue;
        public bool everyFrame;
        private SkillControllerContext _context;
        [Tooltip(""), RequiredField, ActionSection("返回值")]
        public FsmInt Value;
        public override void OnEnter()
        {
            // Clearing the cache first means an entry that exits early leaves OnUpdate doing
            // nothing, instead of reading through a context left from an earlier run.
            _context = null;
            if (Key.IsNone) { Finish(); return; }
            if (string.IsNullOrEmpty(Key.Value)) { Finish(); return; }
            if (Value.IsNone) { Finish(); return; }
            _context = GetSkillControllerContext();
            if (_context != null)
                Value.Value = _context.GetSkillDataInt(Key.Value, ErrorValue.Value);
            if (!everyFrame)
                Finish();
        }
        public override void OnUpdate()
        {
            if (_context != null)
                Value.Value= _context.GetSkillDataInt(Key.Value, ErrorValue.Value); 
        }
    }
}
