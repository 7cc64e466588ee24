/*
 * Provides PlayMaker state actions for battle tips and the main camera. Each acts once in OnEnter
 * and then finishes, either passing its fields to the singletons AllWndInstance and
 * cMainCameraManager or setting static flags on SkillControllerContextManager and
 * CameraProxyController. Flags set this way are static, so they stay in effect beyond the state
 * that set them.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	/// <summary>
	/// Shows the tip chosen by Idx through the battle window's ShowBossTips, passing TimeLengh with
	/// it; both values must be bound.
	/// </summary>
	[Tooltip("战斗提示文本，参数为模式：1、2、3")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class DisPlayText:FsmStateAction
	{
		
		[Tooltip("")]
		[RequiredField]
		public FsmInt Idx;
		public FsmFloat TimeLengh;
		
		public override void OnEnter ()
		{
			if (Idx.IsNone)
            {
                Finish();
                return;
            }
			
			if (TimeLengh.IsNone)
            {
                Finish();
                return;
            }
			
			AllWndInstance.Instance.BattleWndInstance.ShowBossTips(Idx.Value,TimeLengh.Value);
			
			Finish();
			
		}
	}
	
	/// <summary>
	/// Only modes 1 to 30 are accepted; other values finish without shaking. ShakeCount is not
	/// required and is passed on as it is.
	/// </summary>
	[Tooltip("抖动camera，参数为模式：1、2、3")]
    [ActionCategory("@ARPG_Action_Aux")]
	public class ShakeCamera : FsmStateAction
{   
        [Tooltip("")]   
        [RequiredField]
        public FsmInt ShakeMode;

        [Tooltip("")]
        public FsmInt ShakeCount;
		
		public override void OnEnter()
		{
		    if (ShakeMode.IsNone)
            {
                Finish();
                return;
            }

            if (ShakeMode.Value < 1 || ShakeMode.Value > 30)
            {
                Finish();
                return;
            }

            cMainCameraManager.Instance.ShakeCamera(ShakeMode.Value,ShakeCount.Value);
			
			Finish();					
		}
	}

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class DisableSkillShakeCameraAction : FsmStateAction
    {
        /// <summary>
        /// The flag is static, so it stays false across states and FSMs until
        /// EnableSkillShakeCameraAction sets it back.
        /// </summary>
        public override void OnEnter()
        {

            SkillControllerContextManager.EnableSkillShakeCameraAction = false;

            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class EnableSkillShakeCameraAction : FsmStateAction
    {
        /// <summary>
        /// Restores the static flag that DisableSkillShakeCameraAction clears.
        /// </summary>
        public override void OnEnter()
        {

            SkillControllerContextManager.EnableSkillShakeCameraAction = true;

            Finish();
        }
    }

    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ResetCamera : FsmStateAction
    {
        public override void OnEnter()
        {
			cMainCameraManager.Instance.ResetCamera();
            
            Finish();
        }
    }	
	
	[Tooltip("")]
    [ActionCategory("@ARPG_Action_Aux")]
	public class ResetCameraLocal : FsmStateAction
    {
        public override void OnEnter()
        {
			cMainCameraManager.Instance.ResetCameraLocal();
            
            Finish();
        }
    }	

	
	[ActionCategory("@ARPG_Action_Aux")]
	public class ReturnBackCameraImmediately : FsmStateAction
	{
		public override void OnEnter()
		{
			// Clears the static smooth-move flag; none of the actions here set it back to true.
			CameraProxyController.EnableSmoothCameraMoveFlag = false;
			
			Finish();
		}
	}		
	
	[Tooltip("")]
    [ActionCategory("@ARPG_Action_Aux")]
	public class StartMainCameraManualMode : FsmStateAction
	{
		/// <summary>
		/// Pairs with StopMainCameraManualMode, which calls StopFloatMovedMode.
		/// </summary>
		public override void OnEnter()
		{
			cMainCameraManager.Instance.StartFloatMovedMode();
			
			Finish();
		}
	}
	
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class StopMainCameraManualMode : FsmStateAction
	{
		public override void OnEnter()
		{
			cMainCameraManager.Instance.StopFloatMovedMode();
			
			Finish();
		}
	}
	
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class PlayRadialBlurEffect :FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmFloat DurationTime;
		
		[RequiredField]
		[Tooltip("")]
		public FsmFloat BlurFadeinTime;
		
		[RequiredField]
		[Tooltip("")]
		public FsmFloat BlurFadeOutTime;
		
		[RequiredField]
		[Tooltip("")]
		public FsmFloat BlurStrength;
		
		
		/// <summary>
		/// Each unbound parameter falls back to a default: duration 3, fade-in 1, fade-out 0 and
		/// strength 0.8. Binding only BlurStrength to 0.5 plays the effect with (3, 1, 0, 0.5).
		/// </summary>
		public override void OnEnter ()
		{
			float correctDurationTime = 3.0f;
			
			float correctBlurFadeinTime = 1.0f;
			
			float correctBlurFadeOutTime = 0.0f;
			
			float correctBlurStrength = 0.8f;

            if (!DurationTime.IsNone)
            {
			    correctDurationTime = DurationTime.Value;
            }

            if (!BlurFadeinTime.IsNone)
            {
			    correctBlurFadeinTime = BlurFadeinTime.Value;
            }

            if (!BlurFadeOutTime.IsNone)
            {
			    correctBlurFadeOutTime = BlurFadeOutTime.Value;
            }

            if (!BlurStrength.IsNone)
            {
			    correctBlurStrength = BlurStrength.Value;
            }
			
			cMainCameraManager.Instance.PlayRadialBlurEffect(correctDurationTime,correctBlurFadeinTime,correctBlurFadeOutTime,correctBlurStrength);
			
			Finish();
		}
	}
}
