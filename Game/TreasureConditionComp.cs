/*
 * Shows an unactivated item's unlock conditions, marks each one complete from a bit-flag state and
 * changes the activate button's look once all shown conditions are met. Clicking the button
 * attaches a listener to the item's data node and asks the server to activate it. When that node
 * changes, an unlock effect plays and a chain of timed steps follows. After 1.5 s the owner
 * panel's fade starts, and after another 0.5 s SwitchView refreshes the owner; the end of the fade
 * opens the success notice.
 */
using UnityEngine;

/// <summary>
/// 未激活状态时的组件
/// </summary>
public class TreasureConditionComp : MonoBehaviour
{
	/// <summary>
	/// 条件的提示标签
	/// </summary>
	public UILabel LblConditionPre;
	/// <summary>
    /// 标签描述数据
    /// </summary>
    public UILabel[] LblDescs;
    /// <summary>
    /// 完成的容器
    /// </summary>
    public GameObject[] CompleteContainers;
    /// <summary>
    /// 激活按钮
    /// </summary>
    public GameObject BtnActive;
    /// <summary>
    /// 激活按钮的图片
    /// </summary>
    public UISprite BtnActiveSprite;
    /// <summary>
    /// 激活按钮的标签
    /// </summary>
    public UILabel LblBtnActive;
    /// <summary>
    /// 激活按钮特效
    /// </summary>
    public GameObject BtnActiveEffect;
    /// <summary>
    /// 解锁动画
    /// </summary>
    public GameObject UnLockEffect;
    /// <summary>
    /// 渲染队列
    /// </summary>
    public UIRenderQueue[] RenderQueues;
    /// <summary>
    /// 自身的面板
    /// </summary>
    public UIPanel SelfPanel;
    /// <summary>
    /// Model里赋值
    /// </summary>
    [HideInInspector]
    public UIMasterTreasureComp OwnerComp;
    /// <summary>
    /// 服务端数据
    /// </summary>
    private ReceiveDataDominateLingQiProperty mData;
    /// <summary>
    /// 模板的ID
    /// </summary>
    private int mTemplateId;

    /// <summary>
    /// Attached only on an activate click and ended on Hide or on the next click.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _DataChangeCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    
    /// <summary>
    /// 显示和隐藏解锁特效
    /// </summary>
    /// <param name="value"></param>
    private void ShowUnlockEffect(bool value)
    {
        // An existing effect is just toggled; the prefab is loaded only when the effect is missing
        // and value is true. Asking to hide a missing effect does nothing.
        if (UnLockEffect!=null)
        {
            UnLockEffect.SetActive(value);
        }
        else
        {
            if (UnLockEffect == null && value==true)
            {
                UnLockEffect = ResourceMoudle.LoadGameObject("Effect_UI_LingQiUnlockStone",ResType.T_DynamicUIPrefab);
                if (UnLockEffect != null)
                {
                    UnLockEffect.transform.parent = gameObject.transform;
                    UnLockEffect.transform.localPosition = new Vector3(-335, 30, 0);
                    UnLockEffect.transform.localScale = Vector3.one;
                    // Uses the same queue value, 30, that SetRenderQueue gives the panel's other
                    // renderers.
                    UICommon.SetPrefabEffectRenderQueue(UnLockEffect,SelfPanel,30);
                    NGUITools.SetLayer(UnLockEffect, LayerMask.NameToLayer("NGUILayer"));
                    UnLockEffect.SetActive(value);
                }
            }
        }
       
    }

    /// <summary>
    /// 初始化显示
    /// </summary>
    /// <param name="type_item"></param>
    /// <param name="data"></param>
    public void Show(DominateLingQiType type_item, ReceiveDataDominateLingQiProperty data)
    {
        mData = data;
        this.gameObject.SetActive(true);
        LblConditionPre.text = UICommon.GetTextName(90040018);//"达成以下条件可激活"
        LblBtnActive.text = UICommon.GetTextName(90040021);//"领取激活"
        mTemplateId = data.TemplateID.Value;
        UIEventListener.Get(BtnActive).onClick = OnBtnActiveClick;
        int currentState = data.UnlockState.Value;
        // Five condition slots; all row parents are hidden first and only slots holding a
        // condition are shown again.
        int maxCount =5;//最大值，view容器
        int unlockCount = 0;//已经解锁的数量
        for (int i = 0; i < maxCount; i++)
        {
            if (i < CompleteContainers.Length)
            {
                CompleteContainers[i].transform.parent.gameObject.SetActive(false);
            }
        }
        //仅仅的显示已经解锁的条件
        int dex = 0;
        int unlockState;//条件Eunm的类型value
        string typeCondition;
        int need; 
        // dex counts the condition columns read so far and picks the next column; an empty column
        // is skipped without advancing dex. An empty Condition_Type1 keeps dex at 0 for all five
        // passes, so nothing is shown.
        for (int i = 0; i < maxCount; i++)
        {
            if (dex == 0)
            {
                if (string.IsNullOrEmpty(type_item.Condition_Type1))
                {
                    continue;
                }
                unlockState = (int)System.Enum.Parse(typeof(eLingQiConditionType), type_item.Condition_Type1);
                typeCondition = type_item.Condition_Type1;
                // Only the first comma-separated part of the requirement is used, e.g. "30,1"
                // gives 30.
                need = System.Convert.ToInt32(type_item.Condition_Require1.Split(',')[0]);
                dex++;
            }
            else if (dex == 1)
            {
                if (string.IsNullOrEmpty(type_item.Condition_Type2))
                {
                    continue;
                }
                unlockState = (int)System.Enum.Parse(typeof(eLingQiConditionType), type_item.Condition_Type2);
                typeCondition = type_item.Condition_Type2;
                need = System.Convert.ToInt32(type_item.Condition_Require2.Split(',')[0]);
                dex++;
            }
            else if (dex == 2)
            {
                if (string.IsNullOrEmpty(type_item.Condition_Type3))
                {
                    continue;
                }
                unlockState = (int)System.Enum.Parse(typeof(eLingQiConditionType), type_item.Condition_Type3);
                typeCondition = type_item.Condition_Type3;
                need = System.Convert.ToInt32(type_item.Condition_Require3.Split(',')[0]);
                dex++;
            }
            else if (dex == 3)
            {
                if (string.IsNullOrEmpty(type_item.Condition_Type4))
                {
                    continue;
                }
                unlockState = (int)System.Enum.Parse(typeof(eLingQiConditionType), type_item.Condition_Type4);
                typeCondition = type_item.Condition_Type4;
                need = System.Convert.ToInt32(type_item.Condition_Require4.Split(',')[0]);
                dex++;
            }
            else if (dex == 4)
            {
                if (string.IsNullOrEmpty(type_item.Condition_Type5))
                {
                    continue;
                }
                unlockState = (int)System.Enum.Parse(typeof(eLingQiConditionType), type_item.Condition_Type5);
                typeCondition = type_item.Condition_Type5;
                need = System.Convert.ToInt32(type_item.Condition_Require5.Split(',')[0]);
                dex++;
            }
            else
            {
                continue;
            }
            // The row is chosen by i while its marks and text use dex-1; the two match while no
            // column has been skipped.
            CompleteContainers[i].transform.parent.gameObject.SetActive(true);
            // Each condition type is a bit in UnlockState. Value 2 gives mask 4, and a state of 6
            // (binary 110) has that bit set, so the condition counts as complete.
            int currState = 1 << unlockState;
            if ((currentState & currState) != 0)
            {
                CompleteContainers[dex-1].transform.GetChild(0).gameObject.SetActive(false);//未完成标记
                CompleteContainers[dex-1].transform.GetChild(1).gameObject.SetActive(true);//已完成标记
                unlockCount++;
            }
            else
            {
                //未解锁状态
                CompleteContainers[dex-1].transform.GetChild(0).gameObject.SetActive(true);//未完成标记
                CompleteContainers[dex-1].transform.GetChild(1).gameObject.SetActive(false);//已完成标记
            }
            string desc = UIDataMgr.Ins.MasterTreasureModel.GetConditionDesc(typeCondition);
            // The level condition is filled with the previous type's name and the needed value;
            // with no previous type the text is left empty.
            if (typeCondition == eLingQiConditionType.LingQiLevel.ToString())
            {
                DominateLingQiType type = UIDataMgr.Ins.MasterTreasureModel.PreTypeItem(type_item.ID);
                if (type != null)
                {
                     desc = string.Format(desc, UICommon.GetTextName(type.Note), need);
                }
                else
                {
                    desc = string.Empty;
                }
            }
            else
            {
                desc = string.Format(desc, need);
            }
            LblDescs[dex-1].text = desc;
        }
        // The button gets its active look when every shown condition is complete; with dex 3 and
        // unlockCount 3 it lights up.
        if (dex <= unlockCount)
        {
             if (BtnActiveEffect != null)
             {
                 BtnActiveEffect.SetActive(true);
             }
             BtnActiveSprite.spriteName = "LingQuAnNiu";
             UICommon.SetLabEffectByType(LblBtnActive, LabType.Button);
        }
        else
        {
            if (BtnActiveEffect != null)
            {
                BtnActiveEffect.SetActive(false);
            }
            BtnActiveSprite.spriteName = "AnNiuHui";
            UICommon.SetLabEffectByType(LblBtnActive, LabType.GreyButton);
        }
        ShowUnlockEffect(false);//隐藏解锁特效
        SetRenderQueue();
    }

    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void Hide()
    {
        this.gameObject.SetActive(false);
        // Ending the callback stops an activation response from starting the unlock chain on a
        // hidden panel.
        _DataChangeCallBack.End();//清空侦听事件
        mData = null;
    }
    /// <summary>
    /// 设置渲染队列
    /// </summary>
    private void SetRenderQueue()
    {
        // Points each render queue at this panel with queue 30; null entries are skipped.
        for (int i = 0; i < RenderQueues.Length; i++)
        {
            UIRenderQueue uiRenderQueue = RenderQueues[i];
            if (uiRenderQueue != null)
            {
                uiRenderQueue.RenderRoot = SelfPanel;
                uiRenderQueue.renderQueue = 30;
            }
        }
    }
    #region 按钮事件
    private void OnBtnActiveClick(GameObject go)
    {
        // The listener is attached before the request is sent, so the data change that answers it
        // reaches _OnDataChangeCallBack.
        _DataChangeCallBack.End();//清空侦听事件
        mData.CallbackList.Attach(_DataChangeCallBack, _OnDataChangeCallBack);
        //告诉服务器 点击激活
        PlayerClientCellInvoker.DominateLingQiActive(Player.LocalPlayer, mTemplateId);
    }
    #endregion
    private void ShowNoticeMessage(string str_content)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, str_content);
    }
    /// <summary>
    /// 检查可用性
    /// </summary>
    /// <returns></returns>
    protected bool CheckEnable()
    {
        return this != null && this.gameObject != null && this.gameObject.activeSelf;
    }

    #region 解锁动画播放流程
    /// <summary>
    /// 播放解锁动画
    /// </summary>
    private void PlayUnlockEffect()
    {
        // Hiding then showing restarts the effect, and the earlier cancel keeps repeated changes
        // from queuing more than one completion.
        ShowUnlockEffect(false);
        ShowUnlockEffect(true);
        CancelInvoke("OnUnLockEffectComplete");
        Invoke("OnUnLockEffectComplete", 1.5f);
    }
    /// <summary>
    /// 绚烂特效播放完成的回调
    /// </summary>
    private void OnUnLockEffectComplete()
    {
        // Needs OwnerComp to be assigned; the fade starts from white at its first frame.
        OwnerComp.TwAlpha.gameObject.SetActive(true);
        OwnerComp.TwAlpha.ResetToBeginning();
        OwnerComp.TwAlphaWidget.color = Color.white;
        OwnerComp.TwAlpha.enabled = true;//自动播放
        OwnerComp.TwAlpha.AddOnFinished(OnTwAlphaFinished);//添加完成模式
        //切换界面
        CancelInvoke("SwitchView");
        // SwitchView runs 0.5 s after the fade starts, independently of its end.
        Invoke("SwitchView", 0.5f);
    }
    /// <summary>
    /// 冲入和退出效果播放完成
    /// </summary>
    private void OnTwAlphaFinished()
    {
        //提示界面
        ShowNoticeMessage(UICommon.GetTextName(90040048));//"激活成功"
        OwnerComp.TwAlpha.gameObject.SetActive(false);
    }
    /// <summary>
    /// 交换视图
    /// </summary>
    private void SwitchView()
    {
        // Toggling ActiveEffect restarts it before the owner redraws with RefreshView(false); the
        // red-point update runs even without an owner.
        if (OwnerComp != null)
        {
            if (OwnerComp.ActiveEffect != null)
            {
                OwnerComp.ActiveEffect.SetActive(false);
                OwnerComp.ActiveEffect.SetActive(true);
            }
            OwnerComp.RefreshView(false);
            //弹出战斗力提升的界面效果
            UICommon.ShowDominateFightEffect();
        }
        //是否出现红点
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eZhuZaiTreasure);
    }
    #endregion
    #region 侦听数据变化
    /// <summary>
    /// 数据变化回调
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="node"></param>
    /// <param name="oldObject"></param>
    private void _OnDataChangeCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Any change on the data node while the panel is active starts the unlock sequence.
        if (CheckEnable())
        {
            //在这里播放解锁动画
            PlayUnlockEffect();
        }
    }
    #endregion
}
