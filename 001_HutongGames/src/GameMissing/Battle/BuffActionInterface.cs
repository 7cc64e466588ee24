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
    }
}
