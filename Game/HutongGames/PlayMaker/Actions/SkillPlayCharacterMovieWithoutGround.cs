/*
 * Plays a named movie through the context's SkillPlayCameraMovieWithoutGround, also passing the UI
 * camera hiding options, then finishes in the same frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillPlayCharacterMovieWithoutGround : SkillActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString MovieName;

        [Tooltip("")]
        [RequiredField]
        public bool HideUICamera;

        [Tooltip("")]
        [RequiredField]
        public FsmFloat HideUICameraTimeLenght;

        [Tooltip("")]
        [RequiredField]
        public bool SameAsAnimationLenght;

        public override void OnEnter()
        {
            // Only the movie name is validated. HideUICameraTimeLenght and the two plain bools are
            // passed as they stand, even when the float variable is None.
            if (string.IsNullOrEmpty(MovieName.Value))
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
            {
                context.SkillPlayCameraMovieWithoutGround(MovieName.Value, HideUICamera, HideUICameraTimeLenght.Value, SameAsAnimationLenght);
            }
            Finish();
        }
    }
}
