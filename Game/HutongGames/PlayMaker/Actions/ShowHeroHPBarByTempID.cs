/*
 * Shows the HP bar of every battle pet whose servant template ID equals the number in TempID, then
 * finishes.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class ShowHeroHPBarByTempID:FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public FsmString TempID;
        public override void OnEnter()
        {
            if (string.IsNullOrEmpty(TempID.Value))
            {
                Finish();
                return;
            }
            // A fresh list is filled by TryGetList, and each ID in it is matched against TempID,
            // so several pets sharing one template all get their bars shown.
            List<ulong> idList = new List<ulong>();
            BattlePetContainer.Instance.TryGetList(ref idList);
            for (int i = 0; i < idList.Count; i++)
            {
                int templeteID = LocalPlayerControler.Instance.GetServantTempleteID(idList[i]);
                // TempID is parsed on each pass, so it must hold a decimal integer string; for
                // example, "1203" matches template 1203.
                if (templeteID == int.Parse(TempID.Value))
                {
                    iCharacterControllerBaseInterface character =
                        cCharacterManager.GetCharacterInAllGroup(idList[i]);
                    if (character != null)
                    {
                        character.HideHP(false);
                    }
                }
            }
            Finish();
        }
    }
}
