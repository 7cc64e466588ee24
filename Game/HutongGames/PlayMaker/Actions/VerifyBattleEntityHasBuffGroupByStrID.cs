/*
 * Sends VerifyIsYes when the battle entity named by a string ID has the buff group BuffGroup, and
 * VerifyIsNo otherwise. The string is resolved to a ulong on the first check and cached in _ID
 * until OnExit clears it. The entity is then fetched from GameEntityManager rather than from the
 * character manager. With everyFrame set, OnUpdate repeats the check each frame.
 */
namespace HutongGames.PlayMaker.Actions
{

[ActionCategory("@ARPG_Action_Aux")]
[Tooltip("")]
public class VerifyBattleEntityHasBuffGroupByStrID : FsmStateAction
{
    #region Feilds
    #region Inputs
    [Tooltip("Character ID")]
    [RequiredField]
    public FsmString BattleEntityID;

    [Tooltip("ID")]
    public FsmInt BuffGroup;

    public bool everyFrame;
    #endregion

    #region Results
    [ActionSection("Results")]
    public FsmEvent VerifyIsYes;

    public FsmEvent VerifyIsNo;
    #endregion

    /// <summary>
    /// Cached numeric entity ID. 0 means it is not resolved yet.
    /// </summary>
    ulong _ID;
    #endregion

    #region Methods
    public override void OnExit()
    {
        _ID = 0;
    }

    public override void OnEnter()
    {
        // An empty ID finishes at once with no event, even though Check would send VerifyIsNo for
        // the same input.
        if (string.IsNullOrEmpty(BattleEntityID.Value))
        {
            Finish();
            return;
        }

        Check();

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        Check();
    }

    void Check()
    {
        if (string.IsNullOrEmpty(BattleEntityID.Value))
        {
            if (!FsmEvent.IsNullOrEmpty(VerifyIsNo))
            {
                Fsm.Event(VerifyIsNo);
            }

            return;
        }

        // A 0 result is not tested on its own. It is retried on the next check and is still passed
        // to GameEntityManager.Get.
        if (_ID == 0)
        {
            _ID = cCharacterManager.GetCharacterUlongIDFromStringID(BattleEntityID.Value);
        }

        GameBattleEntity bt = GameEntityManager.Get(_ID);
        if (bt == null)
        {
            if (!FsmEvent.IsNullOrEmpty(VerifyIsNo))
            {
                Fsm.Event(VerifyIsNo);
            }

            return;
        }

        // BuffGroup is not a required field, so its current value is passed as it is.
        if (bt.HasBuffGroup(BuffGroup.Value))
        {
            if (!FsmEvent.IsNullOrEmpty(VerifyIsYes))
            {
                Fsm.Event(VerifyIsYes);
            }

            return;
        }

        if (!FsmEvent.IsNullOrEmpty(VerifyIsNo))
        {
            Fsm.Event(VerifyIsNo);
        }
    }
    #endregion
}
}
