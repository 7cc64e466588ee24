/*
 * Plays a named movie through the context's SkillPlayCameraMovie, then finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillPlayCharacterMovie : SkillActionInterface
    {
        [Tooltip("")]
        [RequiredField]
        public FsmString MovieName;

        public override void OnEnter()
        {
            // A null or empty movie name finishes the action without playing anything.
            if (string.IsNullOrEmpty(MovieName.Value))
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
            {
                context.SkillPlayCameraMovie(MovieName.Value);
            }
            Finish();
        }
    }
}
