/*
 * Drives the upgrade panel for an activated item, turning server data and level table rows into
 * labels, sliders, cost readouts and upgrade buttons. Show takes the player's current level and
 * exp as the baseline, draws the panel and attaches listeners for item-count and level changes.
 * The upgrade buttons send a level-up request for 1 or 10 levels, or open the purchase window when
 * materials are short. RefreshDataByChangeList works through the model's shared
 * mChangePropertyList one entry per call, 0.1 seconds apart. Each entry redraws the panel, plays
 * the crit popup for multipliers above 1 and floats the exp gained from pooled effect objects.
 * Hide detaches the listeners, cancels the pending queue playback and destroys the pooled effects.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// 激活状态下的组件(配置组件)
/// </summary>
public class TreasureActiveComp : MonoBehaviour
{
	/// <summary>
	/// 最大等级的容器
	/// </summary>
	public GameObject MaxLevelContainer;
    /// <summary>
    /// 提升的容器
    /// </summary>
    public GameObject UpLevelContainer;
    /// <summary>
    /// 最大等级时的显示内容
    /// </summary>
    public UILabel LblMaxLevelPrompt;
    /// <summary>
    /// 升级消耗的表格
    /// </summary>
    public UITableHorizontal UpgradeCostTable;
    /// <summary>
    /// 拥有的内容预头信息
    /// </summary>
    public UILabel LblOwnCostValuePre;
    /// <summary>
    /// 拥有的材料数量
    /// </summary>
    public UILabel LblOwnCostValue;
    /// <summary>
    /// 拥有的材料的图标
    /// </summary>
    public UISprite OwnCostIcon;
    /// <summary>
    /// 升级按钮
    /// </summary>
    public GameObject BtnUpgrade;
    /// <summary>
    /// 升级按钮的标签
    /// </summary>
    public UILabel LblBtnUpgrade;
    /// <summary>
    /// 升级的标签
    /// </summary>
    public UILabel LblUpgradeCost;
    /// <summary>
    /// 升级按钮的背景
    /// </summary>
    public UISprite BtnUpgradeBg;
    /// <summary>
    /// 升级按钮的价格Icon
    /// </summary>
    public UISprite BtnUpgradeCostIcon;
    /// <summary>
    /// 拥有容器表格
    /// </summary>
    public UITableHorizontal OwnContainerTable;
    /// <summary>
    /// 升级十级按钮
    /// </summary>
    public GameObject BtnUpgradeTen;
    /// <summary>
    /// 升级十级按钮标签
    /// </summary>
    public UILabel LblBtnUpgradeTen;
    /// <summary>
    /// 升级十级按钮背景
    /// </summary>
    public UISprite BtnUpgradeTenBg;
    /// <summary>
    /// 升级十级按钮特效
    /// </summary>
    public GameObject BtnUpgradeTenEffect;
	/// <summary>
	/// 自身控件
	/// </summary>
	public UIPanel SelfPanel;
    /// <summary>
    /// 属性的进度条
    /// </summary>
    public UISlider[] PropertySliders;
    /// <summary>
    /// 属性的值
    /// </summary>
    public UILabel[] LblPropertyValues;
    /// <summary>
    /// 当前的等级
    /// </summary>
    public UILabel LblLevel;
    /// <summary>
    /// 经验的进度条
    /// </summary>
    public UISlider ProcessBar;
    /// <summary>
    /// 经验数值
    /// </summary>
    public UILabel LblProcessBar;

    /// <summary>
    /// 暴击效果显示
    /// </summary>
    public GameObject BaoJiContainer;

    /// <summary>
    /// 暴击的特效显示
    /// </summary>
    public GameObject BaoJiEffectForLabelTemplate;

    public GameObject BaoJiEffectTemplate;

    /// <summary>
    /// 飘字的显示
    /// </summary>
    public ZhuJiExpUpEffectTemplateView ExpUpEffectTemplateView;

    public GameObject ExpUpEffectContainer;

    /// <summary>
    /// 经验的管子特效
    /// </summary>
    public GameObject ExpTubeEffect;
    /// <summary>
    /// 经验槽溢出的时候的特效
    /// </summary>
    public GameObject ExpTubeNodeEffect;
    /// <summary>
    /// Level table row currently on screen, replaced on every RefreshView; the click handlers and
    /// the item-count callback read its Item and ItemNum.
    /// </summary>
    private DominateLingQiLevel mLevelItem;
    private ReceiveDataDominateLingQiProperty mData;
    /// <summary>
    /// 玩家当前显示的派系数据
    /// </summary>
    private DominateLingQiType mTypeItem;

    /// <summary>
    /// Level and exp last shown, set by Show and advanced per queue entry; RefreshDataByChangeList
    /// measures the exp gain against them.
    /// </summary>
    private int mLastLevel;

    private int mLastExp;

    /// <summary>
    /// Pool of crit popups created under BaoJiContainer; entries are reused once IsRunning is false
    /// and destroyed by DeleteBaoJiEffect.
    /// </summary>
    private List<BaoJiEffectTemplateComp> mBaoJiCompList = new List<BaoJiEffectTemplateComp>();

    /// <summary>
    /// Pool of fly-word clones of ExpUpEffectTemplateView; an entry is free again once its position
    /// tween is disabled.
    /// </summary>
    private List<ZhuJiExpUpEffectTemplateView> mExpUpObjList = new List<ZhuJiExpUpEffectTemplateView>();

    #region  服务端数据变化
    /// <summary>
    /// 物品的改变事件(监听服务端人物的物品的数量改变)
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _ItemListCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// 数据等级变动
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _DataLevelCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    #endregion

    /// <summary>
    /// 初始化显示界面
    /// </summary>
    /// <param name="type_item">派系类型数据</param>
    /// <param name="data">玩家当前的派系数据</param>
    /// <param name="refresh">是否是刷新数据</param>
    public void Show(DominateLingQiType type_item , ReceiveDataDominateLingQiProperty data, bool refresh)
    {
        // When refresh is true the method returns at once, leaving the data, baseline and
        // listeners untouched.
        if(refresh)
        {
            return;
        }
        // Stops any pending queue playback and empties the shared change list before the new data
        // becomes the baseline, so old entries are not animated against it.
        CancelChangeEffect();
        mData = data;
        this.gameObject.SetActive(true);
        //数据的初始化
        DeleteBaoJiEffect();
        ClearEffect();
        mTypeItem = type_item;
        // Seeds the baseline from the server values, so the first queued entry's gain is measured
        // from what is shown now.
        mLastLevel = mData.Level.Value;
        mLastExp = mData.Exp.Value;
        RefreshView(mData.Level.Value, mData.Exp.Value);
        // Listeners are attached after RefreshView, because the level listener hangs off
        // mData.Level, which must already be assigned.
        AddEventListeners();
        InitFlyWord();
        
    }

    /// <summary>
    /// Hides both tube effects and destroys every pooled fly-word clone; the template itself is not
    /// in the pool and survives.
    /// </summary>
    private void ClearEffect()
    {
        ExpTubeEffect.SetActive(false);
        ExpTubeNodeEffect.SetActive(false);
        ClearExpUpChild();
    }

    /// <summary>
    /// Sets up the tweens on the template; clones made later by GetExpUpTemplateViewFromCache start
    /// from these settings. The word scales in over 0.4 s, then fades and rises 18 units (y from
    /// -57 to -39) over 0.6 s after a 0.4 s delay.
    /// </summary>
    private void InitFlyWord()
    {
        ExpUpEffectTemplateView.gameObject.SetActive(false);
        ExpUpEffectTemplateView.transform.localScale = Vector3.zero;
        TweenScale tweenScale = ExpUpEffectTemplateView.TwScale;
        tweenScale.from = Vector3.zero;
        tweenScale.to = Vector3.one;
        tweenScale.duration = 0.4f;
        tweenScale.enabled = false;
        TweenAlpha tweenAlpha = ExpUpEffectTemplateView.TwAlpha;
        tweenAlpha.from = 1;
        tweenAlpha.to = 0;
        tweenAlpha.duration = 0.6f;
        tweenAlpha.delay = 0.4f;
        tweenScale.enabled = false;
        TweenPosition tweenPos = ExpUpEffectTemplateView.TwPos;
        tweenPos.from = new Vector3(117, -57, 0);
        tweenPos.to = new Vector3(117, -39, 0);
        tweenPos.duration = 0.6f;
        tweenPos.delay = 0.4f;
        tweenPos.enabled = false; 
        // OnFinished is registered on the template's position tween, the last tween to end at 1.0
        // s.
        tweenPos.AddOnFinished(OnFinished);
    }

    /// <summary>
    /// Hides every active pooled fly-word whose position tween has stopped, so finished words
    /// disappear while running ones stay.
    /// </summary>
    private void OnFinished()
    {
        for (int i = 0; i < mExpUpObjList.Count; i++)
        {
            ZhuJiExpUpEffectTemplateView child = mExpUpObjList[i];
            if (child != null && child.gameObject.activeSelf && child.TwPos.enabled==false)
            {
                child.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Destroys all pooled crit popups and empties the pool; the next crit creates a fresh one.
    /// </summary>
    private void DeleteBaoJiEffect()
    {
        for (int i = 0; i < mBaoJiCompList.Count; i++)
        {
            BaoJiEffectTemplateComp tempComp = mBaoJiCompList[i];
            if (tempComp != null && tempComp.gameObject != null)
            {
                GameObject.Destroy(tempComp.gameObject);
            }
        }
        mBaoJiCompList.Clear();
    }

    private void ClearExpUpChild()
    {
        for (int i = 0; i < mExpUpObjList.Count; i++)
        {
            ZhuJiExpUpEffectTemplateView child = mExpUpObjList[i];
            if (child != null && child.gameObject != null)
            {
                GameObject.Destroy(child.gameObject);
            }
        }
        mExpUpObjList.Clear();
    }

    /// <summary>
    /// Returns the first pooled popup that is not running; only when all are busy does it add a new
    /// one under BaoJiContainer at 0.6 scale. Overlapping crits therefore each get their own popup.
    /// </summary>
    private BaoJiEffectTemplateComp GetBaoJiCompFromCache()
    {
        for (int i = 0; i < mBaoJiCompList.Count; i++)
        {
            BaoJiEffectTemplateComp tempComp = mBaoJiCompList[i];
            if (tempComp != null && tempComp.gameObject != null && !tempComp.IsRunning)
            {
                return tempComp;
            }
        }
        GameObject child = NGUITools.AddChild(BaoJiContainer, BaoJiEffectTemplate);
        child.transform.localScale = Vector3.one*0.6f;
        BaoJiEffectTemplateComp comp = child.GetComponent<BaoJiEffectTemplateComp>();
        mBaoJiCompList.Add(comp);
        return comp;
    }

    /// <summary>
    /// 取消播放动画(将数值直接更改即可)
    /// </summary>
    public void CancelChangeEffect()
    {
        // Cancels the pending self-invocation by method name, so it only works while
        // RefreshDataByChangeList keeps that exact name.
        CancelInvoke("RefreshDataByChangeList");
        //清空一下等级的显示
        UIDataMgr.Ins.MasterTreasureModel.mChangePropertyList.Clear();
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    /// <param name="level"></param>
    /// <param name="exp"></param>
    private void RefreshView(int level,int exp)
    {
        LblLevel.text = level.ToString();//当前的主宰系
        // Looks up the level row by level and type ID; if there is none, every widget keeps its
        // old values and mLevelItem becomes null.
        DominateLingQiLevel dLevel = UIDataMgr.Ins.MasterTreasureModel.GetDBLevelItem(level, mTypeItem.ID); 
        mLevelItem = dLevel;
        if (dLevel != null)
        {
            // Exp fill ratio clamped to 1: exp 150 against MaxExp 100 gives 1.5, shown as a full
            // bar, while the label still reads "150/100".
            float progressValue = 1.0f * exp / dLevel.MaxExp;
            progressValue = Mathf.Min(progressValue, 1);
            ProcessBar.value = progressValue;

            LblProcessBar.text = exp.ToString() + "/" + dLevel.MaxExp.ToString();
            RefreshPropertyView(mTypeItem, dLevel);
            LblOwnCostValuePre.text = UICommon.GetTextName(90040043);//"拥有:"
            // Owned material count, 0 when the player has no entry for the item; it drives the
            // own-count label, the cost colour and the ten-level effect.
            ReceiveDataItemProperty tempItemProperty = Player.LocalPlayer.GetItem(dLevel.Item);
            int stack_count = 0;//本地拥有的物品数量
            if (tempItemProperty != null)
            {
                stack_count = tempItemProperty.StackCount.Value;
                LblOwnCostValue.text = stack_count.ToString();//剩余数量
            }
            else
            {
                LblOwnCostValue.text = "0";
            }
            // The owned label's width may have changed, so the table is flagged to lay itself out
            // again.
            OwnContainerTable.repositionNow = true;
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.GetData(dLevel.Item);
            if (itemStruct != null)
            {
                OwnCostIcon.spriteName = itemStruct.m_Icon;
                BtnUpgradeCostIcon.spriteName = itemStruct.m_Icon;
            }
            // Must follow the assignment of mLevelItem above, since the cost view reads ItemNum
            // from it.
            RefreshUpgradeCostView(stack_count);
            //最大等级的控制
            int maxLevel = UIDataMgr.Ins.MasterTreasureModel.GetMaxLevel();//最大等级
            // At or above the table's max level the upgrade block is swapped for the max-level
            // block, and the progress label set earlier is overwritten.
            if (dLevel.Level >= maxLevel)
            {
                UpLevelContainer.SetActive(false);
                MaxLevelContainer.SetActive(true);
                LblMaxLevelPrompt.text =UICommon.GetTextName(77092) ;//"当前已满级" 
                LblProcessBar.text = UICommon.GetTextName(90080230);//"已满"
            }
            else
            {
                UpLevelContainer.SetActive(true);
                MaxLevelContainer.SetActive(false);
                LblBtnUpgrade.text = UICommon.GetTextName(90040044);//"升一级"
                // Handlers are reassigned on every refresh rather than added, so repeated
                // refreshes do not stack clicks; the 0.5 interval throttles repeat clicks.
                UIEventListener.Get(BtnUpgrade).onClick = OnBtnUpgradeClick;//点击升级
                UIEventListener.Get(BtnUpgrade).onClickInterval = 0.5f;
                LblBtnUpgradeTen.text = UICommon.GetTextName(90040045);//"升十级"
                UIEventListener.Get(BtnUpgradeTen).onClick = OnBtnUpgradeTenClick;//升十等级
                UIEventListener.Get(BtnUpgradeTen).onClickInterval = 0.5f;
                if (tempItemProperty != null)
                {
                    // The ten-level effect shows when the owned count covers one level's ItemNum,
                    // e.g. ItemNum 10 with 12 owned turns it on.
                    BtnUpgradeTenEffect.SetActive(dLevel.ItemNum <= tempItemProperty.StackCount.Value);
                }
                else
                {
                    BtnUpgradeTenEffect.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// 刷新升级的数量显示
    /// </summary>
    /// <param name="stack_count"></param>
    private void RefreshUpgradeCostView(int stack_count)
    {
        // Colours the required count with NGUI colour tags: red ff5050 when owned is below ItemNum
        // (e.g. 7 owned against 10), white otherwise.
        if (stack_count < mLevelItem.ItemNum)
        {
            LblUpgradeCost.text = "[ff5050]" + mLevelItem.ItemNum.ToString() + "[-]";
        }
        else
        {
            LblUpgradeCost.text = "[ffffff]" + mLevelItem.ItemNum.ToString() + "[-]";
        }
        UpgradeCostTable.repositionNow = true;
    }
    /// <summary>
    /// 检查最大等级阻挡
    /// </summary>
    /// <returns></returns>
    private bool CheckMaxLevel()
    {
        // Blocks upgrades when the highest level seen in the change queue has a table row and has
        // reached the table's max level. Clicking resets that value to 0, so it only blocks after
        // queue playback has raised it again.
        if (mTypeItem == null)
        {
            return false;
        }
        DominateLingQiLevel dLv = UIDataMgr.Ins.MasterTreasureModel.GetDBLevelItem(UIDataMgr.Ins.MasterTreasureModel.mChangePropertyListMaxLevel, mTypeItem.ID);
        if (dLv != null && UIDataMgr.Ins.MasterTreasureModel.mChangePropertyListMaxLevel >= UIDataMgr.Ins.MasterTreasureModel.GetMaxLevel())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 升级按钮点击
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnUpgradeClick(GameObject go)
    {
        // Without data or a level row there is nothing to price, so the click is ignored.
        if (mData == null || mLevelItem == null)
        {
            return;
        }
        if (CheckMaxLevel())
        {
            return;
        }
        // Affordability is checked on the client only to choose between sending the request and
        // opening the purchase window for the material.
        ReceiveDataItemProperty itemProperty = Player.LocalPlayer.GetItem(mLevelItem.Item);
        if (itemProperty != null)
        {
            if (mLevelItem.ItemNum <= itemProperty.StackCount.Value)
            {
                //防止点击过快先打开一个等待界面
                UICommon.OpenWaitingWnd(3, null, eWaitingWndStyleType.ShowIconWithWaitTime, string.Empty);
                // Reset so CheckMaxLevel stops blocking until the server's answer is played back
                // through RefreshDataByChangeList.
                UIDataMgr.Ins.MasterTreasureModel.mChangePropertyListMaxLevel = 0;//清空临时的数据

                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_Pickup_Coins_01, 150, 1);
                //向服务端请求数据
                PlayerClientCellInvoker.DominateLingQiLevelUp(Player.LocalPlayer, mData.TemplateID.Value, 1);
            }
            else
            {
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1);
                //弹出购买界面
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BuyItem);
                AllWndInstance.Instance.BuyItemWndInstance.Comp.SetData(mLevelItem.Item);
            }
        }
        else
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1);
            //弹出购买界面
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BuyItem);
            AllWndInstance.Instance.BuyItemWndInstance.Comp.SetData(mLevelItem.Item);
        }
    }
    /// <summary>
    /// 十级升级
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnUpgradeTenClick(GameObject go)
    {
        // Same flow as the single-level click, except for the sound and the request count of 10;
        // the affordability check compares against one level's ItemNum.
        if (mData == null || mLevelItem == null)
        {
            return;
        }
        if (CheckMaxLevel())
        {
            return;
        }
        ReceiveDataItemProperty itemProperty = Player.LocalPlayer.GetItem(mLevelItem.Item);
        if (itemProperty != null)
        {
            if (mLevelItem.ItemNum <= itemProperty.StackCount.Value)
            {
                //防止点击过快先打开一个等待界面
                UICommon.OpenWaitingWnd(3, null, eWaitingWndStyleType.ShowIconWithWaitTime, string.Empty);
                UIDataMgr.Ins.MasterTreasureModel.mChangePropertyListMaxLevel = 0;//清空临时的数据
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_Pickup_Coins_08, 150, 1);
                //向服务端请求数据
                PlayerClientCellInvoker.DominateLingQiLevelUp(Player.LocalPlayer, mData.TemplateID.Value, 10);
            }
            else
            {
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1);
                //弹出购买界面
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BuyItem);
                AllWndInstance.Instance.BuyItemWndInstance.Comp.SetData(mLevelItem.Item);
            }
        }
        else
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1);
            //弹出购买界面
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_BuyItem);
            AllWndInstance.Instance.BuyItemWndInstance.Comp.SetData(mLevelItem.Item);
        }
    }
    /// <summary>
    /// 根据属性类型获取当前等级的属性值
    /// </summary>
    /// <param name="type"></param>
    /// <param name="level_item"></param>
    private int GetPropertyByProperType(eLingQiPropertyType type, DominateLingQiLevel level_item)
    {
        // Matches the enum name against the five attribute type columns and returns the value of
        // the first match. When no column matches it returns 0, which draws an empty slider.
        string tempStr = type.ToString();
        if (level_item.AttrType_1 == tempStr)
        {
            return level_item.AttrValue_1;
        }
        else if (level_item.AttrType_2 == tempStr)
        {
            return level_item.AttrValue_2;
        }
        else if (level_item.AttrType_3 == tempStr)
        {
            return level_item.AttrValue_3;
        }
        else if (level_item.AttrType_4 == tempStr)
        {
            return level_item.AttrValue_4;
        }
        else if (level_item.AttrType_5 == tempStr)
        {
            return level_item.AttrValue_5;
        }
        return 0;
    }
    /// <summary>
    /// Fills five fixed rows, index 0 to 4, as value/maximum with the slider clamped to 1; both
    /// arrays must hold at least five elements. Each row repeats the same steps with a different
    /// attribute and type maximum.
    /// </summary>
    private void RefreshPropertyView(DominateLingQiType type_item, DominateLingQiLevel level_item)
    {
        int i = 0;
        float temp;
        int currentProperty = GetPropertyByProperType(eLingQiPropertyType.MaxHP, level_item);
        LblPropertyValues[i].text = currentProperty.ToString() + "/" + type_item.MaxLife.ToString();
        // Float division so integer values give a fraction: 250 of a maximum of 1000 sets the
        // slider to 0.25.
        temp = 1.0f * currentProperty / type_item.MaxLife;
        temp = Mathf.Min(temp, 1);
        PropertySliders[i].value = temp;

        i = 1;
        currentProperty = GetPropertyByProperType(eLingQiPropertyType.PhyAttack, level_item);
        LblPropertyValues[i].text = currentProperty.ToString() + "/" + type_item.MaxPhyAttack.ToString();
        temp = 1.0f * currentProperty / type_item.MaxPhyAttack;
        temp = Mathf.Min(temp, 1);
        PropertySliders[i].value = temp;


        i = 2;
        currentProperty = GetPropertyByProperType(eLingQiPropertyType.MagAttack, level_item);
        LblPropertyValues[i].text = currentProperty.ToString() + "/" + type_item.MaxMagAttack.ToString();
        temp = 1.0f * currentProperty / type_item.MaxMagAttack;
        temp = Mathf.Min(temp, 1);
        PropertySliders[i].value = temp;


        i = 3;
        currentProperty = GetPropertyByProperType(eLingQiPropertyType.PhyDefence, level_item);
        LblPropertyValues[i].text = currentProperty.ToString() + "/" + type_item.MaxPhyDefence.ToString();
        temp = 1.0f * currentProperty / type_item.MaxPhyDefence;
        temp = Mathf.Min(temp, 1);
        PropertySliders[i].value = temp;


        i = 4;
        currentProperty = GetPropertyByProperType(eLingQiPropertyType.MagDefence, level_item);
        LblPropertyValues[i].text = currentProperty.ToString() + "/" + type_item.MaxMagDefence.ToString();
        temp = 1.0f * currentProperty / type_item.MaxMagDefence;
        temp = Mathf.Min(temp, 1);
        PropertySliders[i].value = temp;
    }
    public void Hide()
    {
        // The object is deactivated first, so any callback or queued invocation that arrives later
        // fails CheckEnable.
        this.gameObject.SetActive(false);
        RemoveEventListeners();
        mLevelItem = null;
        mData = null;
        mTypeItem = null;
        CancelChangeEffect();
        DeleteBaoJiEffect();
        ClearExpUpChild();
    }

    #region 侦听事件的管理

    /// <summary>
    /// Each callback is ended before it is attached again; Show can run many times on the same
    /// component, and Hide ends both through RemoveEventListeners.
    /// </summary>
    private void AddEventListeners()
    {
        _ItemListCallback.End();
        Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_ItemListCallback, _OnItemListCallbackCallback);
        _DataLevelCallBack.End();
        mData.Level.CallbackList.Attach(_DataLevelCallBack, _OnDataLevelCallBack);
    }

    private void RemoveEventListeners()
    {
        _ItemListCallback.End();
        _DataLevelCallBack.End();
    }

	#endregion
	
    /// <summary>
	/// 检查可用性
	/// </summary>
	/// <returns></returns>
	protected bool CheckEnable()
	{
		// The "this != null" check relies on Unity's overloaded equality, which reports a
		// destroyed component as null.
		return this != null && this.gameObject != null && this.gameObject.activeSelf;
	}

    #region 动画表现
    /// <summary>
    /// 刷新属性数据
    /// </summary>
    public void RefreshDataByChangeList()
    {
        // When the panel is gone or inactive the whole queue is dropped rather than played later.
        if (!CheckEnable())
        {
            //如果不存在了就直接清空list
            UIDataMgr.Ins.MasterTreasureModel.mChangePropertyList.Clear();
            return;
        }
        int tempCount = UIDataMgr.Ins.MasterTreasureModel.mChangePropertyList.Count;
        if (tempCount > 0)
        {
            //替换掉最大的等级
            for (int i = 0; i < tempCount; i++)
            {
                DominateLingQiLevelUpProperty tempItem = UIDataMgr.Ins.MasterTreasureModel.mChangePropertyList[i];
                if (tempItem.Level > UIDataMgr.Ins.MasterTreasureModel.mChangePropertyListMaxLevel)
                {
                    UIDataMgr.Ins.MasterTreasureModel.mChangePropertyListMaxLevel = tempItem.Level;
                }
            }

            DominateLingQiLevelUpProperty lingQiItem = UIDataMgr.Ins.MasterTreasureModel.mChangePropertyList[0];
            // Type above 1 is treated as a crit multiplier, e.g. Type 3 shows "x3".
            if (lingQiItem.Type > 1)//表示有暴击
            {
                PlayBaoJiEffect("x" + lingQiItem.Type);//暴击几倍
            }
            //如果直接刷新会导致等级比经验满
            DominateLingQiLevel lastLingQiLvItem = mLevelItem;//保留之前的属性,玩家当前显示的派系数据
            RefreshView(lingQiItem.Level, lingQiItem.Exp);//刷新当前的界面
            int incroase = 0;//增加的经验值
            if (mLastLevel != lingQiItem.Level)
            {
                mLastLevel = lingQiItem.Level;
                ExpTubeNodeEffect.SetActive(false);
                ExpTubeNodeEffect.SetActive(true);
                // On a level change the gain is the exp left in the old level plus the new exp.
                // Example: last exp 80 at MaxExp 100, new entry at exp 30 gives 20 + 30 = 50.
                incroase = lastLingQiLvItem.MaxExp - mLastExp;//升级由旧的最大值 减 当前的经验值
                incroase = Math.Max(incroase, 0);//取最大值得最大处理
                incroase += lingQiItem.Exp;//增加上升级后的经验值
            }
            else
            {
                // Within the same level the gain is the difference, e.g. 90 - 80 = 10; a drop is
                // clamped to 0 so no fly-word shows.
                incroase = lingQiItem.Exp - mLastExp;//当前的经验，减去上次的经验
                incroase = Math.Max(incroase, 0);
            }
            mLastExp = lingQiItem.Exp;
            // Toggling off then on restarts the tube effect for each entry.
            ExpTubeEffect.SetActive(false);
            ExpTubeEffect.SetActive(true);
            if (incroase > 0)
            {
                ZhuJiExpUpEffectTemplateView zhuJiComp = GetExpUpTemplateViewFromCache();
                if (zhuJiComp != null)
                {
                    zhuJiComp.gameObject.SetActive(true);
                    zhuJiComp.LblText.text = string.Format(UICommon.GetTextName(90080270), incroase);//"主宰系 +"
                    // Each tween is reset before it is enabled, so a reused clone replays from
                    // scale zero and full alpha.
                    zhuJiComp.TwScale.ResetToBeginning();
                    zhuJiComp.TwScale.enabled = true;
                    zhuJiComp.TwAlpha.ResetToBeginning();
                    zhuJiComp.TwAlpha.enabled = true;
                    zhuJiComp.TwPos.ResetToBeginning();
                    zhuJiComp.TwPos.enabled = true;
                }
            }
            // Removes only the entry just played; the rest stay for later calls.
            UIDataMgr.Ins.MasterTreasureModel.mChangePropertyList.RemoveAt(0);//移除掉最前面已经播放过的动画
        }
        // tempCount is the count before removal, so with 3 entries calls run at counts 3, 2 and 1.
        // Only the first two schedule a further call.
        if (tempCount > 1)
        {
            Invoke("RefreshDataByChangeList", 0.1f);//逐渐的进行播放
        }
        // Closes the waiting window opened by the upgrade click on every call, including one made
        // with an empty queue.
        UICommon.CloseWaitingWnd();
    }
    /// <summary>
    /// Returns the first clone whose position tween is disabled, otherwise clones the template into
    /// ExpUpEffectContainer. The clone's name gets the pool size as a suffix.
    /// </summary>
    private ZhuJiExpUpEffectTemplateView GetExpUpTemplateViewFromCache()
    {
        int tempCount = mExpUpObjList.Count;
        for (int i = 0; i < tempCount; i++)
        {
            ZhuJiExpUpEffectTemplateView tempComp = mExpUpObjList[i];
            if (tempComp != null && tempComp.TwPos.enabled == false)
            {
                return tempComp;
            }
        }
        GameObject child = NGUITools.AddChild(ExpUpEffectContainer, ExpUpEffectTemplateView.gameObject);
        child.name = child.name + "_" + tempCount;
        ZhuJiExpUpEffectTemplateView comp = child.GetComponent<ZhuJiExpUpEffectTemplateView>();
        mExpUpObjList.Add(comp);
        return comp;
    }
    /// <summary>
    /// 播放暴击效果
    /// </summary>
    /// <param name="str_content"></param>
    private void PlayBaoJiEffect(string str_content)
    {
        // Empty text is ignored, so no pooled popup is taken or created.
        if (string.IsNullOrEmpty(str_content))
        {
            return;
        }
        BaoJiEffectTemplateComp tempComp = GetBaoJiCompFromCache();
        tempComp.Play(str_content);
    }
    #endregion
    /// <summary>
    /// 物品列表数据的更新
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="node"></param>
    /// <param name="oldObject"></param>
    private void _OnItemListCallbackCallback(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Updates only the owned count and cost colour for item changes, without a full
        // RefreshView. The red-point update runs whenever the panel is active, even with no level
        // row.
        if (CheckEnable())
        {
            if (mLevelItem != null)
            {
                ReceiveDataItemProperty itemProperty = Player.LocalPlayer.GetItem(mLevelItem.Item);
                int stack_count = 0;//本地拥有的个数
                if (itemProperty != null)
                {
                    stack_count = itemProperty.StackCount.Value;
                }
                LblOwnCostValue.text = stack_count.ToString();//剩余数量
                OwnContainerTable.repositionNow = true;
                RefreshUpgradeCostView(stack_count);
            }
            //是否出现红点
            CornerMaskManager.Instance.SetTargetActive(ECornerMark.eZhuZaiTreasure);
        }       
    }

    /// <summary>
    /// 数据的等级变化事件
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="node"></param>
    /// <param name="oldObject"></param>
    private void _OnDataLevelCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Reacts to every change of the level node while the panel is active, whatever the new
        // value.
        if (CheckEnable())
        {
            //弹出战斗力提升的界面效果
            UICommon.ShowDominateFightEffect();
        }
    }
}
