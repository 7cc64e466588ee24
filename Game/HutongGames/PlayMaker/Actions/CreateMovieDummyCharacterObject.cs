/*
 * Three actions that create or destroy cutscene dummy characters through MovieControllerModule.
 * The two creators check the name, ask the module for a GameObject and store it in
 * GameObjectRefence. They differ only in which module method builds the object, and only the first
 * passes UseMovieModel. The destroyer hands an object and a delay back to the module. Each action
 * does its work in OnEnter and finishes in the same frame.
 */
using UnityEngine;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class CreateMovieDummyCharacterObject : FsmStateActionStringValueFilterBase
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString DummyCharacterName;
        [RequiredField]
        [Tooltip("")]
        public bool UseMovieModel;

        [RequiredField]
        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            //如果输入DummyCharacterName为none
            if (DummyCharacterName.IsNone)
            {
                Finish();
                return;
            }
            //如果输入DummyCharacterName无效
            if (DummyCharacterName.Value == null)
            {
                Finish();
                return;
            }
            // An empty name is rejected like a missing one, and after any rejected name
            // GameObjectRefence keeps whatever value it held before.
            if (DummyCharacterName.Value == string.Empty)
            {
                Finish();
                return;
            }

            GameObjectRefence.Value = MovieControllerModule.CreateMovieDummyCharacter(DummyCharacterName.Value,UseMovieModel);

            Finish();
        }
    }

    /// <summary>
    /// Uses the same name checks as CreateMovieDummyCharacterObject but builds through the
    /// special-movie-model method, which takes no model flag.
    /// </summary>
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class CreateMovieDummyCharacterObjectSpecialMovieModel : FsmStateActionStringValueFilterBase
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString DummyCharacterName;

        [RequiredField]
        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            //如果输入DummyCharacterName为none
            if (DummyCharacterName.IsNone)
            {
                Finish();
                return;
            }
            //如果输入DummyCharacterName无效
            if (DummyCharacterName.Value == null)
            {
                Finish();
                return;
            }
            if (DummyCharacterName.Value == string.Empty)
            {
                Finish();
                return;
            }

            GameObjectRefence.Value = MovieControllerModule.CreateMovieDummyCharacterSpecialMovieModel(DummyCharacterName.Value);

            Finish();
        }
    }

    /// <summary>
    /// Hands an existing dummy back to the module for destruction; a None or null DummyCharacter
    /// makes it finish without calling the module.
    /// </summary>
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class DestroyMovieDummyCharacterObject : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Effect Object")]
        public FsmGameObject DummyCharacter;
        [Tooltip("延迟多少时间销毁，单位<秒>")]
        public FsmFloat DelayTime;
        public override void OnEnter()
        {
            //如果输入DummyCharacter为none
            if (DummyCharacter.IsNone)
            {
                Finish();
                return;
            }
            //如果输入DummyCharacter无效
            if (DummyCharacter.Value == null)
            {
                Finish();
                return;
            }

            // DelayTime.Value is passed through as the delay in seconds, and the action finishes
            // whatever the module returns.
            if (!MovieControllerModule.DestroyMovieDummyCharacter(DummyCharacter.Value, DelayTime.Value))
            {

            }

            Finish();
        }

    }
}
