/*
 * A PlayMaker action that stores the game world's level filter check in a bool output and finishes
 * as soon as the state is entered.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class LevelIsMatchSpiritSkillLevelTypeFilter : FsmStateAction
    {
        [Tooltip("")]
        [ActionSection("返回值")]
        public FsmBool IsMatched;
        public LevelIsMatchSpiritSkillLevelTypeFilter()
        {

        }
        public override void OnEnter()
        {
            IsMatched.Value = GameWorld.Instance.LevelIsMatchSpiritSkillLevelTypeFilter();
            Finish();
        }

    }
}
