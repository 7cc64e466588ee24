/*
 * Looks up a character by TriggerObjectID and outputs its Root object and a validity flag, either
 * once or, with EveryFrame set, on every update.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class GetTriggerCharacterRoot : FsmStateAction
    {
        /// <summary>
        /// True every frame.
        /// </summary>
        public bool EveryFrame;
        [RequiredField]
        [Tooltip("")]
        public FsmInt TriggerObjectID;

        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmBool TriggerObjectIsValid;

        [Tooltip("")]
        public FsmGameObject Root;
        
        public override void OnEnter()
        {
            GetChracterRoot();
            if (!EveryFrame)
            {
                Finish();
            }

        }
        /// <summary>
        /// Runs only while the action is unfinished, which happens when EveryFrame kept OnEnter
        /// from calling Finish.
        /// </summary>
        public override void OnUpdate()
        {
            GetChracterRoot();
        }

        private void GetChracterRoot()
        {
            //默认设置为false，然后成功获取角色后设置为true
            TriggerObjectIsValid.Value = false;
            iCharacterControllerBaseInterface character = cCharacterManager.GetCharacterInAllGroup((ulong) TriggerObjectID.Value);
            if (character == null)
            {
                // A missing character ends the action even in EveryFrame mode, so polling stops;
                // Root keeps its previous value while TriggerObjectIsValid stays false.
                Finish();
                return;
            }
            Root.Value = character.Root;
            TriggerObjectIsValid.Value = true;
        }
    }
}
