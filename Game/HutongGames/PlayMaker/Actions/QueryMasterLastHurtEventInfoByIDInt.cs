/*
 * Finds the master character by numeric ID and asks it, through QueryHurter, for the ID of a
 * hurting character and a time value. The ID goes to IDStr as its string form and the time to
 * HurtTimeLenght, and IsValid marks whether a result was found.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class QueryMasterLastHurtEventInfoByIDInt : FsmStateAction
	{
		#region Feilds

    #region Inputs
		[Tooltip("")]
        [RequiredField]
		public FsmInt MasterID;
		#endregion

    #region Results
		[ActionSection("返回值")]
		[Tooltip("")]
        [RequiredField]
        public FsmString IDStr;

		[Tooltip("")]
        [RequiredField]
        public FsmFloat HurtTimeLenght;

		[Tooltip("")]
        [RequiredField]
        public FsmBool IsValid;
	    #endregion
		#endregion

        #region Methods
        public override void OnEnter()
        {
            // Failure defaults are written first. The manager's error ID string, false and
            // float.MaxValue stay in place for a zero ID, a missing master or a zero hurter ID.
            IDStr.Value = cCharacterManager.ErrorUniqueCharacterIDStr;
            IsValid.Value = false;
            HurtTimeLenght.Value = float.MaxValue;

            if (MasterID.Value == 0)
            {
                Finish();
                return;
            }

            iCharacterControllerBaseInterface master = cCharacterManager.GetCharacterInAllGroup((ulong)MasterID.Value);
            if (master == null)
            {
                Finish();
                return;
            }

            float merge = float.MaxValue;
            // merge is passed by ref and copied out only when the returned ID is nonzero.
            ulong uid = master.QueryHurter(ref merge);
            if (uid != 0)
            {
                IDStr.Value = cCharacterManager.GetCharacterStringIDFromUlongID(uid);
                IsValid.Value = true;
                HurtTimeLenght.Value = merge;
            }

           Finish();
        }
        #endregion
    }
}
