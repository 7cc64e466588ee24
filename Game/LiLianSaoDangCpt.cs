/*
 * Shows a confirmation popup for sweeping the current trial. InitData reads the trial's top
 * parameter and turns it into an amount by walking banded rate rows from the tax table. For type 1
 * it writes that amount as text, and for type 3 it splits the amount into item counts. Awake wires
 * the shader, back and cancel buttons to hide the popup and the confirm button to ConfirmBtnClick.
 * Confirming checks the remaining uses, opens the sweep window set up for the same type, starts it
 * and hides this popup, so InitData must run first because mCurrentType picks the sweep.
 */
using UnityEngine;
using System.Collections.Generic;

public class LiLianSaoDangCpt : MonoBehaviour {

    /// <summary>
    /// Popup type set by InitData; only 1 and 3 produce text here and start a sweep on confirm.
    /// </summary>
    private int mCurrentType = 0;
    /// <summary>
    /// The trial's TopParam truncated to int; the banded amount below is computed from it.
    /// </summary>
    private int mCurrentParam = 0;

    public GameObject mShader;
    public UILabel mUpContent;
    public UILabel mDownContent;
    public GameObject mBackBtn;
    public GameObject mConfirmBtn;
    public GameObject mCanCelBtn;
    public UILabel mLabelTitle;

    private Trials trial;

    private void Awake()
    {
        UIEventListener.Get(mShader).onClick = this.CloseScreenClick;
        UIEventListener.Get(mCanCelBtn).onClick = this.CloseScreenClick;
        UIEventListener.Get(mBackBtn).onClick = this.CloseScreenClick;
        UIEventListener.Get(mConfirmBtn).onClick = this.ConfirmBtnClick;
        mLabelTitle.text =  UICommon.GetTextName(20058);
    }

    public void InitData(int CurrentType)
    {
        this.mCurrentType = CurrentType;
        TrialProperty data = UIDataMgr.Ins.TrialDataNew.TrialPropertyData;
        this.mCurrentParam = (int)data.TopParam;
        this.trial = UIDataMgr.Ins.TrialDataNew.CurTrial;
        // Tax table 0; the row whose ID matches the trial's CountId supplies the bands, and if no
        // row matches the amount stays 0.
        List<TaxData> taxData = ViSealedXMLDB<TaxDataList>.GetData(0).list;
        TaxData tax = null;

        for (int i = 0; i < taxData.Count; i++)
        {
            if (taxData[i].ID == trial.CountId)
            {
                tax = taxData[i];
                break;
            }
        }

        // Banded sum: each row's Num is a band's lower bound and its Key is the rate inside that
        // band. With Num 0,10,20 and Key 2,3,5, a param of 15 gives 10*2 + 5*3 = 35, and 25 gives
        // 10*2 + 10*3 + 5*5 = 75. A param below the first Num, or a table with fewer than two
        // rows, adds nothing.
        float dropDu = 0;
        if (tax != null)
        {
            for (int x = 1; x < tax.Rows.Count; x++)
            {
                int minLevel = tax.Rows[x - 1].Num;
                int maxLeve = tax.Rows[x].Num;
                if (this.mCurrentParam < maxLeve && this.mCurrentParam >= minLevel)
                {
                    dropDu += (this.mCurrentParam - minLevel) * tax.Rows[x - 1].Key;
                    break;
                }
                else if (mCurrentParam >= maxLeve)
                {
                    // Only at the last band is the top row's rate applied, to everything above the
                    // highest bound.
                    if (x == tax.Rows.Count - 1)
                    {
                        dropDu += (maxLeve - minLevel) * tax.Rows[x - 1].Key;
                        dropDu += (this.mCurrentParam - maxLeve) * tax.Rows[x].Key;
                    }
                    else
                    {
                        dropDu += (maxLeve - minLevel) * tax.Rows[x - 1].Key;
                    }
                }
            }
        }

        // Fractions are dropped before the amount is displayed and before the item split below.
        dropDu = Mathf.Floor(dropDu);
        switch (this.mCurrentType)
        {
            case 1:
                string UpConText = string.Format(UICommon.GetTextName(90310020), this.mCurrentParam.ToString(), dropDu);
                this.mUpContent.text = UpConText;
                this.mDownContent.text = UICommon.GetTextName(90310010);
                break;
            case 3:
                // Order matters: the split is greedy from the first id to the last, using each
                // item's m_EffectValue as its unit.
                List<int> ids = new List<int>() { 10004,10003,10002,10001};

                Dictionary<int, int> Items = new Dictionary<int, int>();
                int jinbiTemp = (int)dropDu;
                int jinbiMod = 0;
                for (int i = 0; i < ids.Count ; i++)
                {
                    // Stops once the amount is fully split, so later ids get no entry.
                    if (jinbiTemp == 0)
                    {
                        break;
                    }
                    ItemStruct item = ViSealedDB<ItemStruct>.Data(ids[i]);
                    jinbiMod = jinbiTemp / item.m_EffectValue;
                    if (jinbiMod > 0)
                    {
                        jinbiTemp = jinbiTemp % item.m_EffectValue;
                        Items.Add(ids[i], jinbiMod);
                    }
                    else
                    {
                        jinbiTemp = jinbiTemp % item.m_EffectValue;
                    }
                    // A remainder left after the last id is rounded up to one more of that item.
                    // With units 500, 100, 50, 20 and an amount of 1275, the split is 2, 2, 1, 1
                    // with 5 left over, so the last count becomes 2.
                    if (i == ids.Count -1 && jinbiTemp != 0)
                    {
                        if (Items.ContainsKey(ids[i]))
                        {
                            Items[ids[i]]++;
                        }
                        else
                        {
                            Items.Add(ids[i], 1);
                        }
                    }
                }

                string ScavengeDownContent = string.Format(UICommon.GetTextName(90310030), this.mCurrentParam.ToString());
                int index = 0;
                // Entries are joined with commas after the 90310030 lead text, and a full-width
                // stop ends the sentence.
                foreach (var keys in Items)
                {
                    ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(keys.Key);
                    string itemname = ViSealedDB<UITextStruct>.Data(itemStruct.NameLocalID).Name;
                    string color = UICommon.GetNameColorByRank(itemStruct.m_Rank, SystemType.item);
                    var str = string.Format(UICommon.GetTextName(90310070), color + itemname, keys.Value);
                    if (index != 0)
                    {
                        ScavengeDownContent = ScavengeDownContent + "," + str;
                    }
                    else
                    {
                        ScavengeDownContent += str;                        
                    }
                    index++;
                }
                this.mUpContent.text = ScavengeDownContent + "。";
                this.mDownContent.text = UICommon.GetTextName(90310010);
                break;
        }
    }

    private void CloseScreenClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1f);
        this.gameObject.SetActive(false);
    }

    private void ConfirmBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1f);
        Trials trails = UIDataMgr.Ins.TrialDataNew.CurTrial;
        // Returns without any message when the trial's player level and level id arrays differ in
        // length.
        if (trails.Playerlevels.Length != trails.LevelIds.Length)
        {
            return;
        }
        if (UIDataMgr.Ins.TrialDataNew.CurTrial.Times <= UIDataMgr.Ins.TrialDataNew._ControlProperty.UseCount)
        {
            UICommon.ShowMessage(UICommon.GetTextName(356));
            return;
        }
        // Remaining uses; this is at least 1 here because of the check above.
        int Times = trails.Times - UIDataMgr.Ins.TrialDataNew._ControlProperty.UseCount;
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SaoDang);
        if(this.mCurrentType == 1)
        {
            AllWndInstance.Instance.SaoDangWndInstance.Comp.SetTitleName(UICommon.GetTextName(15579));
            AllWndInstance.Instance.SaoDangWndInstance.Comp.SetSaoDangInfo(Times, SaoDangType.Type_DaLuoJinChi, 0);
            // Starts the configured sweep at once, as if its button had been pressed.
            AllWndInstance.Instance.SaoDangWndInstance.Comp.SaoDangYiBtnOnClick(null);
        }
        else if(this.mCurrentType == 3)
        {
            AllWndInstance.Instance.SaoDangWndInstance.Comp.SetTitleName(UICommon.GetTextName(90310040));
            AllWndInstance.Instance.SaoDangWndInstance.Comp.SetSaoDangInfo(Times, SaoDangType.Type_LingShouGu, 0);
            AllWndInstance.Instance.SaoDangWndInstance.Comp.SaoDangYiBtnOnClick(null);
        }
        this.gameObject.SetActive(false);
    }
}
