using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Base of the character FSM actions. A character's controller FSM is parented under the
    /// character's main controller object, whose transform is the key cCharacterManager looks the
    /// character up by.
    /// </summary>
    public abstract class CharacterActionInterface : FsmStateActionStringValueFilterBase
    {
        private Transform _mPreOwnerParent = null;
        private iCharacterControllerBaseInterface _mPreCharacter = null;

        public iCharacterControllerBaseInterface GetCharacterFromMainController()
        {
            Transform ownerParent = this.Owner == null ? null : this.Owner.transform.parent;
            return ArpgAUX.GetCharacterFromMainController(ownerParent, ref this._mPreOwnerParent, ref this._mPreCharacter);
        }

        /// <summary>
        /// Drops the cached context, called by BindContextActionInterfaceAgent.Unbind when the
        /// pooled controller object is released and may next serve another context.
        /// </summary>
        public void UnbindContext()
        {
            this._mPreOwnerParent = null;
            this._mPreCharacter = null;
        }
    }
}
