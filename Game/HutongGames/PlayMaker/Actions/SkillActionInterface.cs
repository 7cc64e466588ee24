using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Base of the skill FSM actions. The skill FSMs run on the skill's primary controller object,
    /// so the action's owner is the key of the skill context in SkillControllerContextManager.
    /// </summary>
    public abstract class SkillActionInterface : FsmStateActionStringValueFilterBase
    {
        private GameObject _mPreObject = null;
        private SkillControllerContext _mPreSkillControllerContext = null;

        public SkillControllerContext GetSkillControllerContext()
        {
            return ArpgAUX.GetSkillControllerContext(this.Owner, ref this._mPreObject, ref this._mPreSkillControllerContext);
        }

        /// <summary>
        /// Drops the cached context, called by BindContextActionInterfaceAgent.Unbind when the
        /// pooled controller object is released and may next serve another context.
        /// </summary>
        public void UnbindContext()
        {
            this._mPreObject = null;
            this._mPreSkillControllerContext = null;
        }
    }
}
