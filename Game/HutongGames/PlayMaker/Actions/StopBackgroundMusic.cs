/*
 * Stops the background music through SoundManager.Instance and finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Sound")]
    [Tooltip("")]
    public class StopBackgroundMusic : FsmStateAction
    {
        public override void OnEnter()
        {
            SoundManager.Instance.StopBG();
            Finish();
        }
    }
}
