namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Base of the show-module FSM actions: the FSM runs on the object that holds its SkillShowController.
    /// </summary>
    public abstract class ShowControllerActionInterface : FsmStateActionStringValueFilterBase
    {
        public SkillShowController GetShowController()
        {
            return this.Owner == null ? null : this.Owner.GetComponent<SkillShowController>();
        }
    }
}
