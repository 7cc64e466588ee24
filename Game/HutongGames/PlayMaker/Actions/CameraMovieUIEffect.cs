/*
 * Plays a named UI effect through the shared effect window when the state is entered, then
 * finishes at once. The type number picks the effect, and delay and time are passed to PlayEffect
 * unchanged.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class CameraMovieUIEffect : FsmStateAction
    {
        [RequiredField]
        [Tooltip("1、UI_FX_BattleStart; 2、UI_FX_BattleEnd; 3、UI_FX_BossBattle")]
        public FsmInt type;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat delay;

        [RequiredField]
        [Tooltip("")]
        public FsmFloat time;

        public override void OnEnter()
        {
            // Type 1 maps to the battle-start effect and type 2 to the battle-end effect.
            switch (type.Value)
            { 
                case 1:
                    AllWndInstance.Instance.EffectInstance.PlayEffect("UI_FX_BattleStart", delay.Value, time.Value);
                    break;
                case 2:
                    AllWndInstance.Instance.EffectInstance.PlayEffect("UI_FX_BattleEnd", delay.Value, time.Value);
                    break;
                case 3:
                    break;
            }
            Finish();
            return;
        }
    }
}
