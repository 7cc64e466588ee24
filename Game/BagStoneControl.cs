/*
 * Drives the bag panel of the stone window: it fills a scrolling list with stones of given types
 * and handles two buttons, one-click install and buy. State comes from
 * UIDataMgr.Ins.StoneListManager, whose stone-page flag decides which path each button takes. On
 * the stone page one-click install fills the three slots and asks CenterControl to redraw; off it
 * the manager's show() does the work. Buying opens the shared buy window with a stone type taken
 * from the current equip, beast or stone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BagStoneControl : MonoBehaviour
{

    public MasterStoneWnd CenterControl;
    public GameObject mClickToInstall;
    public GameObject mBoughtToneBtn;
    //包的容器
    public UIDragPanelOptimise mBagPanelOptise;
    public GameObject mKong;
    //保存现在能显示的种类列表
    private List<DominateStoneProperty> mShowStoneList = new List<DominateStoneProperty>();
    /// <summary>
    /// Button handlers are wired once per component lifetime, when it wakes.
    /// </summary>
    void Awake()
    {
        UIEventListener.Get(this.mClickToInstall).onClick = ClickToInstallBtn;
        UIEventListener.Get(this.mBoughtToneBtn).onClick = mBoughtToneBtnClick;
    }

    /// <summary>
    /// Replaces mShowStoneList with the manager's filtered list. The panel shows only when at least
    /// one entry has a non-zero ID, so an empty list, or one holding only empty slots, shows the
    /// mKong placeholder instead.
    /// </summary>
    public void ShowBagItemContentsShow(List<int> NeedTypeList, List<int> str, bool IsStonePage)
    {
        this.mShowStoneList.Clear();
        this.mShowStoneList = UIDataMgr.Ins.StoneListManager.GetStoneListByTypeList(NeedTypeList, str,IsStonePage);
        bool IsKongTrue = true;
        for (int i = 0; i < mShowStoneList.Count;++i )
        {
            if (mShowStoneList[i].ID != 0)
            {
                IsKongTrue = false;
                break;
            }
        }
        if (IsKongTrue)
        {
            mKong.SetActive(true);
            mBagPanelOptise.gameObject.SetActive(false);
        }
        else
        {
            mKong.SetActive(false);
            mBagPanelOptise.gameObject.SetActive(true);
            // Each visible row is filled through _OnRefreshBagViewCallback with its list element
            // and index.
            this.mBagPanelOptise.Begin<DominateStoneProperty>(this.mShowStoneList, this._OnRefreshBagViewCallback, 4, 0, 0f, null, null, null, true);
        }
        
    }

    protected void _OnRefreshBagViewCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        DominateStoneProperty data = (DominateStoneProperty)dataElement;
        go.GetComponent<BagItem>().InitContent(data,index);
    }

    /// <summary>
    /// The resident buy window is opened before it is given the stone type and the store-buy state.
    /// </summary>
    public void ShowBoughtScreen(int type)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BuyItem);
        AllWndInstance.Instance.BuyItemWndInstance.Comp.SetStoneData(type, ViCG.WindowState.STORE_BUY);
    }


    void ClickToInstallBtn(GameObject go)
    {
        if (!UIDataMgr.Ins.StoneListManager.GetCurretnIsStonePage())
        {
            // show() returns a code: 0 and 1 each show their own message, and any other value
            // means the install was done, so only the scroll sound plays.
            int IsCanDo = UIDataMgr.Ins.StoneListManager.show();
            if (IsCanDo == 0)
            {
                //不可进行一键镶嵌
                SoundManager.Instance.PlayButtonClickSound();
                UICommon.ShowMessage(UICommon.GetTextName(90100717));
            }
            else if (IsCanDo == 1)
            {
                //无可镶嵌物品
                SoundManager.Instance.PlayButtonClickSound();
                UICommon.ShowMessage(UICommon.GetTextName(90100718));
            }
            else
            {
                //进行了一键镶嵌
                SoundManager.Instance.PlayBtnScrollOpenSound();
            }
        }
        else
        {//显示界面
            // Stone page: candidate stones from NewYiJianFangRu go into the three slots, and an
            // empty candidate list stops with a message.
            CenterControl.InitTeXiao();
            List<DominateStoneProperty> NeedDatas = UIDataMgr.Ins.StoneListManager.NewYiJianFangRu();
            if (NeedDatas.Count < 1)
            {
                SoundManager.Instance.PlayButtonClickSound();
                UICommon.ShowMessage(UICommon.GetTextName(90100719));
                return;
            }
            // When CanYiJianFangRu holds, nothing is placed. Instead the experience of the first
            // three non-empty candidates (Exp × Count) is compared with what the current stone
            // still needs, which picks one of two messages. Example: MaxExp 500 and stone Exp 200
            // leave 300; candidates 50×4 and 30×5 give 350, and 350 ≥ 300 selects the first
            // message.
            if (UIDataMgr.Ins.StoneListManager.CanYiJianFangRu(NeedDatas))
            {
                int CanDatas = 0;
                for (int i = 0; i < NeedDatas.Count; ++i)
                {
                    if (i < 3)
                    {
                        if (NeedDatas[i].ID != 0)
                        {
                            CanDatas = CanDatas + NeedDatas[i].Exp * NeedDatas[i].Count;
                        }
                    }
                }
                DominateStoneProperty CureentStone = UIDataMgr.Ins.StoneListManager.GetStonePropertys(UIDataMgr.Ins.StoneListManager.GetmCureentStoneBaseDataID());
                DominateStoneLevelData LevelData = UIDataMgr.Ins.UIMasterData.GetDominateStoneLevelDatasByTypeAndLevel(CureentStone.Type, CureentStone.Level);

                int ResDatas = LevelData.MaxExp - CureentStone.Exp;
                if (CanDatas >= ResDatas)
                {
                    SoundManager.Instance.PlayButtonClickSound();
                    UICommon.ShowMessage(UICommon.GetTextName(90100720));
                }
                else
                {
                    SoundManager.Instance.PlayButtonClickSound();
                    UICommon.ShowMessage(UICommon.GetTextName(90100715));
                }
                return;
            }
            // Exactly three slots are written, so every slot is overwritten. Candidates beyond the
            // third are dropped, and missing ones are padded with ID 0, Count 0 entries.
            for (int i = 0; i < 3; ++i)
            {
                if (i < NeedDatas.Count)
                {
                    //赋值
                    UIDataMgr.Ins.StoneListManager.NewSetStoneItemList(i, NeedDatas[i]);
                }
                else
                {
                    DominateStoneProperty addword = new DominateStoneProperty();
                    addword.ID = 0;
                    addword.Count = 0;
                    UIDataMgr.Ins.StoneListManager.NewSetStoneItemList(i, addword);
                }

            }
            SoundManager.Instance.PlayButtonClickSound();
            // Redraws the slots and the bag from the updated manager state.
            CenterControl.ShowToneConetents();
        }
    }

    void mBoughtToneBtnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // On the equip page off the stone page, the type to buy is the equip's first hole type
        // from its unlock data. On the stone page of either page type it is the current stone's
        // type.
        if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.Equip)
        {
            if (!UIDataMgr.Ins.StoneListManager.GetCurretnIsStonePage())
            {
                DominateEquip datas = UIDataMgr.Ins.StoneListManager.GetmCurrentDominateEquip();
                DominateEquipStoneUnlockData unlockDate = UIDataMgr.Ins.UIMasterData.GetDominateEquipStoneUnlockDataByEquipType(datas.Type);
                ShowBoughtScreen(unlockDate.Hole_Type_1);
            }
            else
            {
                DominateStoneProperty datas = UIDataMgr.Ins.StoneListManager.GetStonePropertys(UIDataMgr.Ins.StoneListManager.GetmCureentStoneBaseDataID());
                ShowBoughtScreen(datas.Type);
            }
        }
        else if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.AnimalUp)
        {
            if (!UIDataMgr.Ins.StoneListManager.GetCurretnIsStonePage())
            {
                // Beast page: the same message appears when GetEquipBeastStoneItemList is true or
                // when no empty slot type is found (-1); otherwise that type is bought. Page types
                // other than Equip and AnimalUp only play the click sound.
                if (UIDataMgr.Ins.StoneListManager.GetEquipBeastStoneItemList())
                {
                    UICommon.ShowMessage(UICommon.GetTextName(90100721));
                }
                else
                {
                    int type = UIDataMgr.Ins.StoneListManager.GetEquipBeastStoneItemListFirstKongType();
                    if (type == -1)
                    {
                        //满了，或者是点选的人化神兽是空的
                        UICommon.ShowMessage(UICommon.GetTextName(90100721));
                    }
                    else
                    {
                        ShowBoughtScreen(type);
                    }
                }
            }
            else
            {
                DominateStoneProperty datas = UIDataMgr.Ins.StoneListManager.GetStonePropertys(UIDataMgr.Ins.StoneListManager.GetmCureentStoneBaseDataID());
                ShowBoughtScreen(datas.Type);
            }
        }
    }

    /// <summary>
    /// true sets the stone-page labels and hides the red point. false sets the other labels and
    /// shows the point only when OnClickInstallShowRedPoint says so.
    /// </summary>
    public void SetBoughtText(bool IsTrue)
    {
        if (IsTrue)
        {
            mClickToInstall.transform.Find("Point").gameObject.SetActive(false);
            mClickToInstall.transform.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(90100722);
            mClickToInstall.transform.Find("Point").gameObject.SetActive(false);
            this.transform.Find("BagBg/TextShow").GetComponent<UILabel>().text = UICommon.GetTextName(90100723);
        }
        else
        {
            mClickToInstall.transform.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(90100724);
            this.transform.Find("BagBg/TextShow").GetComponent<UILabel>().text = UICommon.GetTextName(90100725);
            if (UIDataMgr.Ins.StoneListManager.OnClickInstallShowRedPoint())
            {
                mClickToInstall.transform.Find("Point").gameObject.SetActive(true);
            }
            else
            {
                mClickToInstall.transform.Find("Point").gameObject.SetActive(false);
            }
        }
    }
}
