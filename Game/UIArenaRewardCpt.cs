/*
 * Fills the arena reward panel when its references are added. Init sets the title and close
 * handlers. FillOther writes the player's rank, the rule text, the best rank and the reward for
 * the current rank. The FillItems coroutine then clones one row per entry of the arena reward
 * list. Every value is read from UIDataMgr's arena data at that moment, so nothing refreshes while
 * the panel stays open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIArenaRewardCpt : BaseWinPanel
{
    /// <summary>
    /// Vertical spacing between reward rows; row i sits at y = -50 * i.
    /// </summary>
    private const float _gapY = 50f;
    
    #region 继承父类
    public override void Show()
    {
        base.Show();
        cWndManager.Instance.OpenScaleWnd(this.gameObject);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        Init();
        FillContent();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    #endregion


    #region 初始化
    private void Init()
    {
        UILabel labelTitle = GetElement<UILabel>(this.gameObject, "Background/LabelTitle");
        labelTitle.text = _GetTextName(15031);
        UICommon.SetLabEffectByType(labelTitle, LabType.FirstTittle);

        GameObject colseBtn = GetGo(this.gameObject, "Sprite");
        // The "Sprite" close target is optional, while "Background/ExitBtn" is used without a
        // check.
        if (colseBtn != null)
        {
            UIEventListener.Get(colseBtn).onClick = OnClickClose;
        }

        GameObject closeBtn2 = GetGo(this.gameObject, "Background/ExitBtn");
        UIEventListener.Get(closeBtn2).onClick = OnClickClose;
    }

    private void FillContent()
    {

        FillOther();
        // FillOther runs at once; the row list runs as a coroutine so a long reward list is spread
        // over frames.
        StartCoroutine(FillItems()); 
    }

    private void FillOther()
    {
        //我的奖励
        int rank = UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.Rank;
        GameObject otherPanel = GetGo(this.gameObject, "Center/Panel/Other");
        UILabel myLab = GetElement<UILabel>(otherPanel, "MineLab");

        // A rank of zero or below counts as not ranked.
        if (rank <= 0)
        {
            myLab.text = _GetTextName(15042); //"我的排名：未上榜！"
        }
        else
        {
            myLab.text = string.Format(_GetTextName(15021), rank);
        }
        UICommon.SetLabEffectByType(myLab, LabType.ThirdContent);

        UILabel rule = GetGo(this.gameObject, "Center/Panel/Rule").GetComponent<UILabel>();
        rule.text = _GetTextName(50001);
        // The text entry holds literal backslash-n pairs, which are turned into real line breaks
        // here.
        rule.text = rule.text.Replace("\\n", "\n");

        GameObject itemGo;
        ArenaRewardStruct reward;
        
        UILabel _historyLabel = GetGo(this.gameObject, "Center/Panel/HisRank/Num").GetComponent<UILabel>();

        if (UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.TopRank <= 0)
        {
            _historyLabel.text = _GetTextName(15043);
        }
        else
        {
            _historyLabel.text = UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.TopRank.ToString();
        }

        // Unranked players get the info text, with the reward item and the best-rank block hidden;
        // ranked players get the item filled from MyShowReward instead.
        if (rank <= 0)
        {
            myLab = GetElement<UILabel>(otherPanel, "Info");
            myLab.gameObject.SetActive(true);
            myLab.text = _GetTextName(15043);

            itemGo = GetGo(otherPanel, "Item");
            itemGo.SetActive(false);

            _historyLabel.transform.parent.gameObject.SetActive(false);
        }
        else
        {

            GetGo(otherPanel, "Info").SetActive(false);
            itemGo = GetGo(otherPanel, "Item");
            itemGo.SetActive(true);
            reward = UIDataMgr.Ins.ArenaDataNew.MyShowReward;

            myLab = GetElement<UILabel>(itemGo, "RankNum");
            myLab.text = string.Format(_GetTextName(15281), rank);

            myLab = GetElement<UILabel>(itemGo, "JinBi/Num");
            myLab.text = reward.Coin.ToString();
            UICommon.SetLabEffectByType(myLab, LabType.JinBi);


            myLab = GetElement<UILabel>(itemGo, "YuanBao/Num");
            myLab.text = reward.ZuanShi.ToString();
            UICommon.SetLabEffectByType(myLab, LabType.ZuanShi);


            myLab = GetElement<UILabel>(itemGo, "DaQianBi/Num");
            myLab.text = reward.DqBi.ToString();
            UICommon.SetLabEffectByType(myLab, LabType.DaQianBi);
            
        }
            
    }

    IEnumerator FillItems()
    {
        GameObject item = GetGo(this.gameObject, "Center/Panel/Item");
        GameObject goParent = GetGo(this.gameObject, "Center/Panel/Items");
        // The template row stays inactive and only serves as the clone source.
        item.SetActive(false);

        if (null == UIDataMgr.Ins.ArenaDataNew.RewardList)
        {
            yield return null;
        }

        GameObject go;
        for (int i = 0; i < UIDataMgr.Ins.ArenaDataNew.RewardList.Count; i++)
        {
            go = GameObject.Instantiate(item) as GameObject;
            go.name = i.ToString();
            go.transform.parent = goParent.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(0, -_gapY * i, 0);
            go.SetActive(true);
            FillItem(go, UIDataMgr.Ins.ArenaDataNew.RewardList[i]);

            // Pauses 0.05 seconds when i reaches 50, 100 and so on. The first batch therefore
            // holds rows 0 to 50 (51 rows), and each later batch holds 50.
            if ((i % 50 == 0) && (i != 0)) //每50个执行完毕后
            {
                yield return new WaitForSeconds(0.05f);//每次间隔时间
            }
        }
    }

    /// <summary>
    /// Writes one reward's tip text and three currency amounts into the row's labels, styling each
    /// for its currency.
    /// </summary>
    private void FillItem(GameObject go, ArenaRewardStruct reward)
    {
        UILabel label = GetElement<UILabel>(go, "RankNum");
        label.text = reward.Tip;

        label = GetElement<UILabel>(go, "JinBi/Num");
        label.text = reward.Coin.ToString();
        UICommon.SetLabEffectByType(label, LabType.JinBi);


        label = GetElement<UILabel>(go, "YuanBao/Num");
        label.text = reward.ZuanShi.ToString();
        UICommon.SetLabEffectByType(label, LabType.ZuanShi);

        label = GetElement<UILabel>(go, "DaQianBi/Num");
        label.text = reward.DqBi.ToString();
        UICommon.SetLabEffectByType(label, LabType.DaQianBi);

    }


    #endregion

    #region 点击响应
    private void OnClickClose(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Two sounds play on close: the scroll close sound and a UI sound from the shared sound
        // list.
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[33], 150, 1);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ARENAREWARDNEW);
    }

    #endregion
}
