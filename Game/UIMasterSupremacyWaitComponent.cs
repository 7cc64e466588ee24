/*
 * Shows a countdown panel until one of two operate activities starts. AddReference picks the
 * activity, loads its banner texture and starts a once-a-second _SetCountDown. Each tick formats
 * the days, hours and minutes left until that activity's StartTime, and backs out of the parent
 * window once the start is reached. The back button and the shader object both back out too.
 */
using UnityEngine;

public class UIMasterSupremacyWaitComponent : BaseSubPanelComp
{
    public GameObject backBtn;

    public GameObject shader;

    public UITexture texture;
    public UILabel time;

    /// <summary>
    /// If neither activity qualifies in AddReference, this keeps whatever it held before, the
    /// enum's default on first use.
    /// </summary>
    private OperateActivityType _curType;

    #region overrides
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        bool isZhengBa = false;
        if (UIDataMgr.Ins.UIMasterData.TryGetZhuZaiZhengBaOperateActivityBase())
        {
            // The panel qualifies from ZhengBaPreviewTime days before StartTime up to FinishTime;
            // with a preview of 3, that is from StartTime minus 3 * ViTickCount.DAY on.
            if (ViTimerInstance.SeverTime >= UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.StartTime - ConstValue.ZhengBaPreviewTime.Value * ViTickCount.DAY)
            {
                if (ViTimerInstance.SeverTime <= UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.FinishTime)
                {
                    _curType = OperateActivityType.ZHUZAIZHENGBA;
                    isZhengBa = true;
                }
            }
        }

        // ZhuZaiZhengBa takes precedence, and the element activity is only checked when it did not
        // qualify, using its own preview constant.
        if (!isZhengBa && UIDataMgr.Ins.UIMasterData.TryGetElementOperateActivityBase())
        {
            if (ViTimerInstance.SeverTime >= UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.StartTime - ConstValue.ElementPreviewTime.Value * ViTickCount.DAY)
            {
                if (ViTimerInstance.SeverTime <= UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.FinishTime)
                {
                    _curType = OperateActivityType.ELEMENT_BATTLE;
                }
            }
        }

        if (_curType == OperateActivityType.ZHUZAIZHENGBA)
        {
            texture.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("ZhuZaiZengBa"),
                ResType.T_UIDynamicTexture);
        }
        else if (_curType == OperateActivityType.ELEMENT_BATTLE)
        {
            texture.mainTexture =
                ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName("YuanSuZhengBa"),
                    ResType.T_UIDynamicTexture);
        }

        // With a zero delay, the first countdown tick runs at once and then repeats every second.
        InvokeRepeating("_SetCountDown",0,1.0f);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(shader).onClick = _BackBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
    #endregion

    public void SetData(OperateActivityType type)
    {
    }

    #region common event
    private void _BackBtnOnClick(GameObject go)
    {
        this._GetController().GetParent().Back();
    }

    private void _SetCountDown()
    {
        long curTime = ViTimerInstance.SeverTime;
        long parma = 0;
        if (_curType == OperateActivityType.ZHUZAIZHENGBA)
        {
            parma = UIDataMgr.Ins.UIMasterData.ZhuZaiZhengBaOperateActivityBase.StartTime - curTime;
        }
        else if (_curType == OperateActivityType.ELEMENT_BATTLE)
        {
            parma = UIDataMgr.Ins.UIMasterData.ElementOperateActivityBase.StartTime - curTime;
        }

        // This also closes the window when _curType matches neither activity, because parma then
        // stays 0.
        if (parma <= 0)
        {
            this._GetController().GetParent().Back();
            return;
        }

        int day, hour, min;
        // The remaining span is split into days, hours and minutes, each padded by SetTimeStr and
        // placed into text entry 77257.
        ViTickCount.GetTime(parma, out day, out hour, out min);
        this.time.text = string.Format(this._GetTextName(77257), UICommon.SetTimeStr(day), UICommon.SetTimeStr(hour),
            UICommon.SetTimeStr(min));
    }
    #endregion
}
