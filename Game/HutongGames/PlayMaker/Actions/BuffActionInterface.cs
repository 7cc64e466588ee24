using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Base of the buff FSM actions. The buff FSMs run on the buff's primary controller object,
    /// the key of the buff context in BuffControllerContextManager.
    /// </summary>
    public abstract class BuffActionInterface : FsmStateActionStringValueFilterBase
    {
        private GameObject _mPreObject = null;
        private BuffControllerContext _mPreBuffControllerContext = null;

        public BuffControllerContext GetBuffControllerContext()
        {
            return ArpgAUX.GetBuffControllerContext(this.Owner, ref this._mPreObject, ref this._mPreBuffControllerContext);
        }

        /// <summary>
        /// Drops the cached context, called by BindContextActionInterfaceAgent.Unbind when the
        /// pooled controller object is released and may next serve another context.
        /// </summary>
        public void UnbindContext()
        {
            this._mPreObject = null;
            this._mPreBuffControllerContext = null;
        }
    }
}
