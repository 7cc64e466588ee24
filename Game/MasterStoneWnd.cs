/*
 * Top-level controller of the stone window: it owns the left equip/beast panel, the bag and the
 * detail panel, and routes between two views, the equip/beast list and the stone page, whose flag
 * lives in StoneListManager. Init sets up the equip view, and user actions switch views through
 * ChangeCurrentStonePageAndType and ShowToneScreenPage. Server updates to the stone list arrive in
 * _OnResDominateStoneListCallBack, which reloads manager data and redraws whichever view is
 * current, guided by the IsHeCheng and IsDown flags. Install requests go to the server through the
 * two _DominateStonePutOn methods.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MasterStoneWnd : ActivityBase
{
    private MasterType m_eType = MasterType.Type_Tone;
    /// <summary>
    /// Returns Type_Tone, since m_eType is private and never reassigned in this class.
    /// </summary>
    public MasterType Type
    {
        get
        {
            return m_eType;
        }
    }
    //放底框的地方
    public BagStoneControl mBagStoneControl;
    //左面的三个选择的类
    public StoneEquipBeastControl mStoneEquipBeastControl;
    //右面显示详细信息的界面
    public GameObject mItemShowScreen;

    //灰色的底框的地方
    private Shader myTransparentShader;
    //灰色字体的地方
    private Shader myGeytransparentShader;

    /// <summary>
    /// Looks the shader up once and caches it; RemoveReference clears the cache, so the next call
    /// looks it up again.
    /// </summary>
    public UnityEngine.Shader GetmyTransparentShader()
    {
        if (myTransparentShader == null)
        {
            myTransparentShader = Shader.Find("Unlit/Transparent Colored");
        }
        return myTransparentShader;
    }

    public UnityEngine.Shader GetmyGeytransparentShader()
    {
        if (myGeytransparentShader == null)
        {
            myGeytransparentShader = Shader.Find("Unlit/Transparent Greyed");
        }
        return myGeytransparentShader;
    }

    public UIPanel SelfPanel;

    /// <summary>
    /// The body runs only on the first call, because a repeat would add the offset again. Each
    /// child panel's depth is raised by the master window's parent panel depth, e.g. child 2 under
    /// parent 10 becomes 12. It also subscribes to stone-list changes.
    /// </summary>
    public override void AddReference()
    {
        if (_once)
        {
            _once = false;
            UIPanel BigBaseWndItem = AllWndInstance.Instance.MasterWndInstance.Comp.transform.parent.GetComponent<UIPanel>();
            UIPanel[] childPanel = this.transform.GetComponentsInChildren<UIPanel>();
            for (int i = 0; i < childPanel.Length; i++)
            {
                childPanel[i].depth += BigBaseWndItem.depth;
            }
            Player.LocalPlayer.Property.DominateStoneList.CallbackList.Attach(ResDominateStoneListChangeCallBack, _OnResDominateStoneListCallBack); 
        }
    }

    
    public override void RemoveReference()
    {
        // Ends the stone-list subscription made in AddReference and drops both cached shaders.
        ResDominateStoneListChangeCallBack.End();
        if (myGeytransparentShader != null)
        {
            myGeytransparentShader = null;
        }
        if (myTransparentShader != null)
        {
            myTransparentShader = null;
        }
    }

    public override void ReSetData(object data)
    {
    }
    private bool _once = true;
    private ViAsynCallback<ViReceiveDataNode, object> ResDominateStoneListChangeCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private bool IsStonePage = false;
    public void SetIsDown(bool istrue)
    {
        IsDown = istrue;
    }
    public bool GetIsDown()
    {
        return IsDown;
    }

    private bool IsHeCheng = false;
    private bool IsDown = false;

    public bool GetIsHeCheng()
    {
        return IsHeCheng;
    }

    public void SetIsHeCheng(bool IsTrue)
    {
        IsHeCheng = IsTrue;
    }

    /// <summary>
    /// On a normal switch (IsReturn false), choosing the page type that is already current returns
    /// false and changes nothing; otherwise the new type is stored. In every other case the view
    /// leaves the stone page. A switch reloads the page's contents, while a return only redraws
    /// them with the Dealwith methods. IsFresh also resets the left panel's frame index.
    /// </summary>
    public bool ChangeCurrentStonePageAndType(StonePageType types,bool IsFresh,bool IsReturn)
    {
        //到这里的方式有3种 ，一个是普通的切换界面，
        if (!IsReturn)
        {
            if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == types)
            {
                return false;
            }
            UIDataMgr.Ins.StoneListManager.CurrentPageType = types;
        }
        if (IsFresh)
        {
            SetStoneEquipBeastPreFrameIndex();
        }
        SetIsStonePage(false);
        if (!IsReturn)
        {
            if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.AnimalUp)
            {
                mStoneEquipBeastControl.GetAnimalContentsAndShow();
            }
            else if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.Equip)
            {
                mStoneEquipBeastControl.GetEquipContentsShow();
            }
            
        }
        else
        {
            if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.AnimalUp)
            {
                mStoneEquipBeastControl.DealwithDonimateAnimalShow();
            }
            else if (UIDataMgr.Ins.StoneListManager.GetCurrentType() == StonePageType.Equip)
            {
                mStoneEquipBeastControl.DealwithDonimateEquipShow();
            }
        }
        return true;
    }


    /// <summary>
    /// Keeps the manager's stone-page flag and the left panel in step by setting both together.
    /// </summary>
    public void SetIsStonePage(bool istrue)
    {
        UIDataMgr.Ins.StoneListManager.SetCurrentIsStonePage(istrue);
        mStoneEquipBeastControl.SetCurrentEquipAndBeaset(istrue);
    }

    public void SetStoneEquipBeastPreFrameIndex()
    {
        mStoneEquipBeastControl.SetPreFrameIndex();
    }

    /// <summary>
    /// Opens on the equip page, off the stone page: manager state and lists are set up first, then
    /// the left panel is drawn from them.
    /// </summary>
    public override void Init(object data)
    {
        //默认的时神器的界面
        UIDataMgr.Ins.StoneListManager.CurrentPageType = StonePageType.Equip;
        UIDataMgr.Ins.StoneListManager.SetCurrentIsStonePage(false);
        UIDataMgr.Ins.StoneListManager.InitStoneItemList();
        UIDataMgr.Ins.StoneListManager.InitStoneList();
        mStoneEquipBeastControl.InitBtnShow();
        mStoneEquipBeastControl.SetCurrentEquipAndBeaset(false);
        SetStoneEquipBeastPreFrameIndex();
        mStoneEquipBeastControl.GetEquipContentsShow();
    }

    /// <summary>
    /// 服务器相应
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="node"></param>
    /// <param name="oldObject"></param>

    void _OnResDominateStoneListCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // The stone list is reloaded from player data before any view is redrawn. After a merge,
        // the effect plays and the slot list is rebuilt. On the stone page a pending IsDown goes
        // back to the equip/beast view, otherwise the stone page redraws; off it, the current page
        // redraws in return mode.
        UIDataMgr.Ins.StoneListManager.InitStoneList();
        if (GetIsHeCheng())
        {
            mStoneEquipBeastControl.DealWithHeChengTeXiao();
            //改变界面的源数据再对界面初始化
            UIDataMgr.Ins.StoneListManager.InitStoneItemList();
            ShowToneConetents();
        }
        else if(UIDataMgr.Ins.StoneListManager.GetCurretnIsStonePage())
        {
          if (GetIsDown())
          {
            SetIsDown(false); 
            ChangeCurrentStonePageAndType(UIDataMgr.Ins.StoneListManager.GetCurrentType(), false,true);
          }
          else
          {
             ShowToneConetents();
          }
        }
        else
        {
           ChangeCurrentStonePageAndType(UIDataMgr.Ins.StoneListManager.GetCurrentType(), false, true);
        }
        mStoneEquipBeastControl.DealWithRedShow();
        UICommon.ShowDominateFightEffect();
        // The guide is notified only when its component exists.
        if (AllWndInstance.Instance.GuideControll.GuideComp == null)
        {
            return;
        }
        AllWndInstance.Instance.GuideControll.GuideComp.TrigerGuideBySeverMessage();
    }
    /// <summary>
    /// 显示镶嵌的界面
    /// </summary>
    /// <param name="IsInstall">true 为镶嵌 false为点选石头</param>
    /// <param name="intro">传入的类型</param>
    public void ShowItemShowScreen(bool IsInstall, DominateStoneProperty intro,bool IsDelegate,int Solt)
    {
        this.mItemShowScreen.SetActive(true);
        UIPanel childTransformScip = this.mItemShowScreen.transform.GetComponent<UIPanel>();
        // Lifts the detail panel above this window only once: child 5 under self 20 becomes 25,
        // and later calls see 25 > 20 and leave it.
        if (childTransformScip.depth <= this.SelfPanel.depth)
        {
            childTransformScip.depth = childTransformScip.depth + this.SelfPanel.depth;
        }
        this.mItemShowScreen.GetComponent<ShowItemWnds>().Init(IsInstall, intro,IsDelegate,Solt);
    }
    /// <summary>
    /// 替换石头界面
    /// </summary>
    /// <param name="Solt"></param>
    /// <param name="datas"></param>
    public void ShowToneScreenPage(int Solt, DominateStoneProperty datas)
    {
        // Enters the stone page and makes datas the current stone before redrawing, because
        // ShowToneConetents reads the current stone ID.
        SetIsStonePage(true);
        mStoneEquipBeastControl.DealWithHeChengTeXiao();
        UIDataMgr.Ins.StoneListManager.SetmCureentStoneBaseDataID(datas.ID);
        ShowToneConetents();
    }
    /// <summary>
    /// 合成按钮的特效
    /// </summary>
    public void InitTeXiao()
    {
        mStoneEquipBeastControl.InitHeChengTeXiao();
    }
    /// <summary>
    /// 显示购买显示界面 商店中的购买
    /// </summary>
    public void ShowBoghtScreen(int type)
    {   
        this.mBagStoneControl.ShowBoughtScreen(type);
    }
    /// <summary>
    /// 显示镶嵌石头界面显示
    /// </summary>
    public void ShowToneConetents()
    {
        // Redraws the slots, then fills the bag with stones of the current stone's type only and
        // sets the stone-page labels.
        mStoneEquipBeastControl.RefeshCurrentTonePutInScreen();
        DominateStoneProperty datas = UIDataMgr.Ins.StoneListManager.GetStonePropertys(UIDataMgr.Ins.StoneListManager.GetmCureentStoneBaseDataID());
        List<int> type = new List<int>();
        type.Add(datas.Type);
        mBagStoneControl.ShowBagItemContentsShow(type, UIDataMgr.Ins.StoneListManager.GetStoneList(), UIDataMgr.Ins.StoneListManager.GetCurretnIsStonePage());
        mBagStoneControl.SetBoughtText(true);
    }


    public void ShowTonePutInResult(DominateStoneProperty data,bool IsPut,int Solt)
    {
        mStoneEquipBeastControl.ShowToneList(data, IsPut, Solt);
    }


    public void _DominateStonePutOnEquip(int equipId, List<DominateStonePutOnInfo> StonePutOnList)
    {
        // Sends the request to the server; the window itself changes nothing here.
        PlayerClientCellInvoker.DominateStonePutOnEquip(Player.LocalPlayer, equipId, StonePutOnList);
    }

    public void _DominateStonePutOnBeast(int BeastId, List<DominateStonePutOnInfo> StonePutOnList)
    {
        PlayerClientCellInvoker.DominateStonePutOnBeast(Player.LocalPlayer, BeastId, StonePutOnList);
    }
}
