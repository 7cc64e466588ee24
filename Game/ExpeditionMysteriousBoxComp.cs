/*
 * Popup for the mystery box picked by ExpeditionModel.mMysteryBoxID. Show caches the normal and
 * grey atlases from two box sprites, wires the buttons and calls Refresh. Refresh loads the box
 * model, starts the drop-in tween, highlights the current tier and sets the speech bubble. When
 * the tween finishes, its callback enables the buttons and, 0.2 seconds later, pops in the reward
 * item; mIsRunning blocks clicks until then. Opening sends a reward request for LastBoxID, while
 * giving up or Hide destroys the model and puts the cached atlases back on the sprites they came
 * from.
 */
using UnityEngine;
using System.Collections;


public class ExpeditionMysteriousBoxComp : MonoBehaviour
{
    /// <summary>
    /// Wood is 1 through gold at 4, the same order as the BoxSprites and LblBoxNames slots used by
    /// SetBoxesState.
    /// </summary>
    protected enum eBoxType
    {
        eNone = 0,
        eWood,
        eCopper,
        eSilver,
        eGold,
        eMax,
    }

    [HideInInspector]
    public GameObject BoxRewardUpEffect;

    public GameObject BoxRewardUpEffectContainer;
    public UIPanel Panel;
    public GameObject BoxInfoContainer;
    public UILabel LblPrompt;
    public GameObject ItemContainer;
    public UILabel LblDesc;
    public GameObject Mask;
    public GameObject ModelContainer;
    public UIButton BtnGiveUp;
    public UILabel LblBtnGiveUp;
    public UIButton BtnOpen;
    public UILabel LblBtnOpen;

    public UILabel LblCost;

    public GameObject QiPaoContainer;
    public UILabel LblQiPaoText;
    //第一种样式
    public GameObject StyleIContainer;
    public UILabel[] LblQiPaoTextIs;
    public UITableHorizontal QiPaoTextTableI;
    //第二种样式
    public GameObject StyleIIContainer;
    public UILabel[] LblQiPaoTextIIs;
    public UITableHorizontal QiPaoTextTableII;

    public TweenPosition ModelContainerTwPos;

    public GameObject BtnContainer;

    public GameObject Effect_ui_Expedition_Dust;
    public GameObject Effect_ui_Expedition_shine;
    public GameObject Effect_ui_Expedition_shine2;

    /// <summary>
    /// Four tier sprites in the order wood, copper, silver, gold. Their starting atlases are also
    /// the source of the cached normal and grey atlases.
    /// </summary>
    public UISprite[] BoxSprites;
    public UILabel[] LblBoxNames;
    /// <summary>
    /// Arrows before the current tier take the normal atlas, the rest the grey one.
    /// </summary>
    public UISprite[] ArrowSprites;//箭头
    public GameObject DownArrow;//向下箭头

    /// <summary>
    /// Taken from the current box row, or 0 when there is none. Checked against YuanBao before
    /// opening.
    /// </summary>
    int mCostValue;
    ExpeditionBoxData mBoxDataItem;

    GameObject mModelObj;
    Animator mModelObjAnimator;
    /// <summary>
    /// True while the drop-in tween runs. Give-up, open and mask clicks are ignored meanwhile.
    /// </summary>
    bool mIsRunning = false;
    /// <summary>
    /// Set once a reward request is sent so further open clicks do nothing. Show clears it.
    /// </summary>
    bool mIsOpen = false;

    /// <summary>
    /// Captured in Show from the prefab's sprites and written back in Hide, so the swaps made by
    /// SetBoxesState do not carry over into the next Show.
    /// </summary>
    UIAtlas mExpeditionNormalAtlas;
    UIAtlas mExpeditionGreyAtlas;

    /// <summary>
    /// Set in Show and used by the tween finish callback to play the upgrade effect once.
    /// </summary>
    bool mHasBoxEvolve;

    #region SetProperty
    /// <summary>
    /// 上一次打开的盒子ID
    /// </summary>
    public int LastBoxID { get; set; }
    #endregion

    public void Show()
    {
        // The object is activated first because Refresh starts a coroutine, which Unity refuses on
        // an inactive object.
        this.gameObject.SetActive(true);

        // The buttons stay hidden until the drop-in tween finishes.
        BtnContainer.SetActive(false);
        mIsOpen = false;

        AddEventListeners();

        //记录图集
        if (mExpeditionNormalAtlas == null)
        {
            // Captured only when the cache is empty. Hide empties it after restoring, so each Show
            // reads the sprites' own atlases rather than ones swapped in by SetBoxesState.
            mExpeditionNormalAtlas = BoxSprites[UICommon.ONE].atlas;
        }
        if (mExpeditionGreyAtlas == null)
        {
            mExpeditionGreyAtlas = BoxSprites[UICommon.FIRST_INDEX].atlas;//灰色图集
        }

        // All three effects start off. The dust replays after the drop-in, and the shine is
        // re-enabled in InitModel.
        Effect_ui_Expedition_Dust.SetActive(false);
        Effect_ui_Expedition_shine.SetActive(false);
        Effect_ui_Expedition_shine2.SetActive(false);

        Refresh();

        // A reward-up effect left from an earlier showing stays hidden until it is replayed.
        if (BoxRewardUpEffect != null)
        {
            BoxRewardUpEffect.SetActive(false);
        }

        //是否有盒子使用后进化了
        mHasBoxEvolve = (LastBoxID != UICommon.INT_NEGATIVE_1) && (UIDataMgr.Ins.ExpeditionModel.mMysteryBoxID > LastBoxID);
        LastBoxID = UIDataMgr.Ins.ExpeditionModel.mMysteryBoxID;
    }

    public void Hide()
    {
        // DeleteModel runs with its default flag, so the shine effect is moved back to
        // ModelContainer before the model is destroyed.
        this.gameObject.SetActive(false);
        RemoveEventListeners();
        DeleteModel();

        //还原图集
        if (mExpeditionNormalAtlas != null)
        {
            // Each sprite gets back the atlas it had when Show captured it: the copper slot the
            // normal one, the wood slot the grey one.
            BoxSprites[UICommon.ONE].atlas = mExpeditionNormalAtlas;
            mExpeditionNormalAtlas = null;
        }
        if (mExpeditionGreyAtlas != null)
        {
            BoxSprites[UICommon.FIRST_INDEX].atlas = mExpeditionGreyAtlas;//灰色图集
            mExpeditionGreyAtlas = null;
        }

        // With this null, ShowBoxDropInfo logs and shows no item.
        mBoxDataItem = null;
    }

    void PlayBoxRewardUpEffect()
    {
        // The sound plays even if the effect prefab then fails to load.
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Quest_Finish);
        if (BoxRewardUpEffect == null)
        {
            BoxRewardUpEffect = ResourceMoudle.LoadGameObject("Effect_ui_Expedition_RewardUp", ResType.T_DynamicUIPrefab);
            if (BoxRewardUpEffect == null)
            {
                return;
            }

            // Parenting, layer and render queue are set only when the effect is created. Later
            // plays reuse the configured object.
            BoxRewardUpEffect.transform.parent = BoxRewardUpEffectContainer.transform;
            BoxRewardUpEffect.transform.localScale = Vector3.one;
            BoxRewardUpEffect.transform.localPosition = Vector3.zero;
            //设置层级和阴影渡值
            NGUITools.SetLayer(BoxRewardUpEffect, LayerMask.NameToLayer("NGUILayer"));
            UICommon.SetPrefabEffectRenderQueue(BoxRewardUpEffect, Panel, 7);
        }

        // Switching it off and on restarts the effect when it is already active.
        BoxRewardUpEffect.SetActive(false);
        BoxRewardUpEffect.SetActive(true);
    }

    void AddEventListeners()
    {
        // Handlers are assigned with =, replacing earlier ones, so repeated Show calls do not
        // stack them.
        UIEventListener.Get(BtnGiveUp.gameObject).onClick = OnBtnGiveUpClick;

        UIEventListener event_listener = UIEventListener.Get(BtnOpen.gameObject);
        event_listener.onClick = OnBtnOpenClick;
        event_listener.onClickInterval = 1F;		//点击间隔
    }

    void RemoveEventListeners()
    {

    }

    void DeleteModel(bool is_delete_effect = false)
    {
        if (mModelObj != null)
        {
            // InitModel parents the shine effect under the model's bone. Without moving it back
            // first, Destroy on the model would take the effect with it. Passing true lets it go
            // with the model.
            if (!is_delete_effect)
            {
                Effect_ui_Expedition_shine.SetActive(false);
                Effect_ui_Expedition_shine.transform.parent = ModelContainer.transform;
            }

            Destroy(mModelObj);
            mModelObj = null;
            mModelObjAnimator = null;
        }
    }

    void OnBtnGiveUpClick(GameObject go)
    {
        if (mIsRunning)
        {
            return;
        }

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close);

        // Unlike a mask click, giving up also clears the model's box ID and last-reward flag. It
        // then lets the expedition window decide whether to play its pass-level effect.
        Hide();
        //方便下次使用
        UIDataMgr.Ins.ExpeditionModel.mMysteryBoxID = 0;
        UIDataMgr.Ins.ExpeditionModel.mIsLastReward = false;

        if (AllWndInstance.Instance.ExpeditionWnd.GetComp() != null)
        {
            AllWndInstance.Instance.ExpeditionWnd.GetComp().CheckPlayPassLevelEffect();
        }
    }

    void OnBtnOpenClick(GameObject go)
    {
        if (mIsRunning || mIsOpen)
        {
            return;
        }

        // Example: a cost of 50 with 40 YuanBao shows text 287 and sends nothing. mIsOpen stays
        // false, so the player can try again.
        if (mCostValue > Player.LocalPlayer.YuanBao)
        {
            UICommon.ShowMessage(UICommon.GetTextName(287));
            return;
        }
        // Set before the request so a second click during the wait is ignored.
        mIsOpen = true;

        //播放动画
        if (mModelObjAnimator != null)
        {
            mModelObjAnimator.Play("Skill01");
        }

        //发送请求
        UICommon.OpenWaitingWnd(30F);
        // The ID sent is LastBoxID, which Show set to the model's mMysteryBoxID. The waiting
        // window is given 30 seconds.
        PlayerClientCellInvoker.ReqExpeditionReward(Player.LocalPlayer, (sbyte)LastBoxID);
    }

    void OnMaskClick(GameObject go)
    {
        if (mIsRunning)
        {
            return;
        }

        // Closes without resetting mMysteryBoxID, so the model still holds the box afterwards.
        Hide();
    }

    void Refresh()
    {
        // Cleared here, but PlayDropOutEffect below sets it again straight away.
        mIsRunning = false;
        RefreshLabelsView();
        RefreshCostView();
        // mMysteryBoxID is cast straight to eBoxType, so 0 gives eNone.
        eBoxType box_type = (eBoxType)UIDataMgr.Ins.ExpeditionModel.mMysteryBoxID;
        // StartCoroutine runs InitModel up to its first yield at once, so the model and animator
        // exist before the lines below run.
        StartCoroutine(InitModel(box_type));

        PlayDropOutEffect();
        // Relies on the atlases cached by Show, which runs before Refresh.
        SetBoxesState(box_type);
        SetQiPaoText(box_type);
    }

    void RefreshLabelsView()
    {
        LblBtnGiveUp.text = UICommon.GetTextName(90021160);//"先不打开";
        LblBtnOpen.text = UICommon.GetTextName(90021170);//"打开(-%d)";
        LblDesc.text = UICommon.GetTextName(90021450);//"点击领取奖励";
    }

    void RefreshCostView()
    {
        // Reset first so a missing box row leaves the cost at 0 instead of a previous box's price.
        mCostValue = 0;

        mBoxDataItem = UIDataMgr.Ins.ExpeditionModel.GetExpeditionBoxDataWidthMysteryBoxID();
        if (mBoxDataItem != null)
        {
            mCostValue = mBoxDataItem.Cost;
        }

        LblCost.text = mCostValue.ToString();
    }

    IEnumerator InitModel(eBoxType box_type)
    {
        string model_name;
        Vector3 pos;
        // Wood, copper and silver share one shine offset. Every other value, including eNone and
        // eMax, falls through to the gold model and its own offset.
        if (box_type == eBoxType.eWood)
        {
            model_name = "NPC_Bone98_BoxWood";
            pos = new Vector3(-0.164F, -0.056F, 0.103F);
        }
        else if (box_type == eBoxType.eCopper)
        {
            model_name = "NPC_Bone98_BoxCopper";
            pos = new Vector3(-0.164F, -0.056F, 0.103F);
        }
        else if (box_type == eBoxType.eSilver)
        {
            model_name = "NPC_Bone98_BoxSliver";
            pos = new Vector3(-0.164F, -0.056F, 0.103F);
        }
        else
        {
            model_name = "NPC_Bone98_BoxGold";
            pos = new Vector3(-0.175F, -0.297F, 0.049F);
        }

        // If loading fails, nothing below runs and the shine stays off as Show left it.
        mModelObj = ResourceMoudle.LoadGameObject(model_name, ResType.T_NPC);
        if (mModelObj != null)
        {
            mModelObj.transform.parent = ModelContainer.transform;
            // The model is turned 180 degrees about Y, placed at a fixed local offset and scaled
            // by 200 inside the UI container.
            mModelObj.transform.localEulerAngles = new Vector3(0, 180, 0);
            mModelObj.transform.localPosition = new Vector3(125.6F, -219.9987F, -299.9999F);
            mModelObj.transform.localScale = new Vector3(200, 200, 200);

            // Every child gets the container's layer, so the whole model is rendered by the same
            // cameras as the container.
            SeLayerRecursively(mModelObj, ModelContainer.layer);
            mModelObj.gameObject.SetActive(true);

            mModelObjAnimator = mModelObj.GetComponent<Animator>();


            // The shine hangs on the Bone01 child, so it follows that bone when the box animates.
            Effect_ui_Expedition_shine.transform.parent = mModelObj.transform.FindChild("Bone01");
            Effect_ui_Expedition_shine.transform.localPosition = pos;
            // Switching it off and on restarts the effect at its new position.
            Effect_ui_Expedition_shine.SetActive(false);
            Effect_ui_Expedition_shine.SetActive(true);
        }
        // All setup happens before this single yield.
        yield return new AsyncOperation();
    }

    void SetQiPaoText(eBoxType box_type)
    {
        if (UIDataMgr.Ins.ExpeditionModel.mIsLastReward)
        {
            QiPaoContainer.SetActive(true);
            StyleIContainer.SetActive(true);
            StyleIIContainer.SetActive(false);

            string[] texts = UICommon.GetTextName(90021180).Split(':');
            LblQiPaoTextIs[UICommon.FIRST_INDEX].text = texts[UICommon.FIRST_INDEX];
            LblQiPaoTextIs[UICommon.ONE].text = texts[UICommon.ONE];
            LblQiPaoTextIs[UICommon.TWO].text = texts[UICommon.TWO];
            LblQiPaoTextIs[3].text = texts[3];
            // Flags the table to reposition for the new text.
            QiPaoTextTableI.repositionNow = true;
        }
        else
        {
            QiPaoContainer.SetActive(false);
        }
    }

    void SetBoxesState(eBoxType box_type)
    {
        // Labels follow the tier order wood, copper, silver, gold, matching BoxSprites.
        UILabel lblWood = LblBoxNames[UICommon.FIRST_INDEX];
        UILabel lblCopper = LblBoxNames[UICommon.ONE];
        UILabel lblSilver = LblBoxNames[UICommon.TWO];
        UILabel lblGold = LblBoxNames[3];
        lblWood.text = UICommon.GetTextName(90021350);//"木";
        lblCopper.text = UICommon.GetTextName(90021360);//"铜";
        lblSilver.text = UICommon.GetTextName(90021370);//"银";
        lblGold.text = UICommon.GetTextName(90021380);//"金";

        // The current tier gets the normal gradient and atlas, the others grey. eNone and eMax hit
        // default and leave all four as they were.
        switch (box_type)
        {
            case eBoxType.eWood:
                UICommon.SetLabelEffectNewVer(lblWood, LabType.LabelGradient);
                UICommon.SetLabelEffectNewVer(lblCopper, LabType.GreyLabelGradient);
                UICommon.SetLabelEffectNewVer(lblSilver, LabType.GreyLabelGradient);
                UICommon.SetLabelEffectNewVer(lblGold, LabType.GreyLabelGradient);

                BoxSprites[UICommon.FIRST_INDEX].atlas = mExpeditionNormalAtlas;
                BoxSprites[UICommon.ONE].atlas = mExpeditionGreyAtlas;
                BoxSprites[UICommon.TWO].atlas = mExpeditionGreyAtlas;
                BoxSprites[3].atlas = mExpeditionGreyAtlas;
                break;

            case eBoxType.eCopper:
                UICommon.SetLabelEffectNewVer(lblWood, LabType.GreyLabelGradient);
                UICommon.SetLabelEffectNewVer(lblCopper, LabType.LabelGradient);
                UICommon.SetLabelEffectNewVer(lblSilver, LabType.GreyLabelGradient);
                UICommon.SetLabelEffectNewVer(lblGold, LabType.GreyLabelGradient);

                BoxSprites[UICommon.FIRST_INDEX].atlas = mExpeditionGreyAtlas;
                BoxSprites[UICommon.ONE].atlas = mExpeditionNormalAtlas;
                BoxSprites[UICommon.TWO].atlas = mExpeditionGreyAtlas;
                BoxSprites[3].atlas = mExpeditionGreyAtlas;
                break;

            case eBoxType.eSilver:
                UICommon.SetLabelEffectNewVer(lblWood, LabType.GreyLabelGradient);
                UICommon.SetLabelEffectNewVer(lblCopper, LabType.GreyLabelGradient);
                UICommon.SetLabelEffectNewVer(lblSilver, LabType.LabelGradient);
                UICommon.SetLabelEffectNewVer(lblGold, LabType.GreyLabelGradient);

                BoxSprites[UICommon.FIRST_INDEX].atlas = mExpeditionGreyAtlas;
                BoxSprites[UICommon.ONE].atlas = mExpeditionGreyAtlas;
                BoxSprites[UICommon.TWO].atlas = mExpeditionNormalAtlas;
                BoxSprites[3].atlas = mExpeditionGreyAtlas;
                break;

            case eBoxType.eGold:
                UICommon.SetLabelEffectNewVer(lblWood, LabType.GreyLabelGradient);
                UICommon.SetLabelEffectNewVer(lblCopper, LabType.GreyLabelGradient);
                UICommon.SetLabelEffectNewVer(lblSilver, LabType.GreyLabelGradient);
                UICommon.SetLabelEffectNewVer(lblGold, LabType.LabelGradient);

                BoxSprites[UICommon.FIRST_INDEX].atlas = mExpeditionGreyAtlas;
                BoxSprites[UICommon.ONE].atlas = mExpeditionGreyAtlas;
                BoxSprites[UICommon.TWO].atlas = mExpeditionGreyAtlas;
                BoxSprites[3].atlas = mExpeditionNormalAtlas;
                break;

            default:
                break;
        }

        //箭头位置
        int current_idx = UIDataMgr.Ins.ExpeditionModel.mMysteryBoxID - UICommon.ONE;
        current_idx = Mathf.Max(current_idx, 0);
        // The arrow is reparented under that sprite's parent and placed 36.5 units above its
        // origin.
        DownArrow.transform.parent = BoxSprites[current_idx].transform.parent;
        DownArrow.transform.localPosition = new Vector3(0F, 36.5F, 0F);

        //设置图集
        for (int i = 0; i < ArrowSprites.Length; i++)
        {
            // Example: if current_idx is 2, arrows 0 and 1 take the normal atlas and every later
            // arrow the grey one.
            if (current_idx > i)
            {
                ArrowSprites[i].atlas = mExpeditionNormalAtlas;
            }
            else
            {
                ArrowSprites[i].atlas = mExpeditionGreyAtlas;
            }
        }
    }

    void PlayDropOutEffect()
    {
        mIsRunning = true;
        ModelContainerTwPos.enabled = true;
        // ResetToBeginning replays the tween from its start on every Show. The info panel stays
        // hidden until ShowBoxDropInfo.
        ModelContainerTwPos.ResetToBeginning();
        BoxInfoContainer.SetActive(false);
        // OnModelTwPosFinished ends the drop-in phase.
        EventDelegate.Add(ModelContainerTwPos.onFinished, OnModelTwPosFinished);
    }

    void OnModelTwPosFinished()
    {
        // The reward panel appears 0.2 seconds after the drop-in ends. Invoke finds the method by
        // name, so ShowBoxDropInfo must keep that name.
        Invoke("ShowBoxDropInfo", 0.2F);

        mIsRunning = false;
        BtnContainer.SetActive(true);
        Effect_ui_Expedition_Dust.SetActive(false);
        // Switching it off and on restarts the dust.
        Effect_ui_Expedition_Dust.SetActive(true);

        // Clearing the flag limits this effect to once per Show.
        if (mHasBoxEvolve)
        {
            PlayBoxRewardUpEffect();
            mHasBoxEvolve = false;
        }
    }

    void ShowBoxDropInfo()
    {
        BoxInfoContainer.SetActive(true);
        LblPrompt.text = UICommon.GetTextName(90021440);//"恭喜获得:";

        // The panel is already active here, so a missing box row leaves the prompt without an item
        // and without the pop-in animation.
        if (mBoxDataItem == null)
        {
            HayUtil.Debug.Log("ShowBoxDropInfo,mBoxDataItem == null");
            return;
        }
        //物品
        int item_id = mBoxDataItem.ItemIcon;
        ItemStruct item = ViSealedDB<ItemStruct>.Data(item_id);
        if (item != null)
        {
            // The icon from an earlier showing, found by name, is handed to the factory along with
            // the new item data.
            Transform old_tran = ItemContainer.transform.Find("P_UIRoleItemIcon");
            Transform item_tran = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(item.ID, 101, 0, string.Empty), new Vector3(0.5F, 0.5F, 1F), Vector3.zero, ItemContainer.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, old_tran == null ? null : old_tran.gameObject, false).transform;
            // Clicking the item opens its detail window.
            UIEventListener.Get(item_tran.gameObject).onClick = OnItemInfoOnClick;
        }
        else
        {
            HayUtil.Debug.Log("ExpeditionBoxEvolveComp,item_id:" + item_id + " item == null");
        }

        Hashtable hash = new Hashtable();
        hash["time"] = 0.35F;
        hash["easetype"] = iTween.EaseType.easeInExpo;
        hash["scale"] = Vector3.one;
        // Pop-in: the panel scales from zero to one and rises from y 106 to about 134 in local
        // space, both over 0.35 seconds with ease-in-expo.
        BoxInfoContainer.transform.localScale = Vector3.zero;
        iTween.ScaleTo(BoxInfoContainer, hash);

        Vector3 start_pos = new Vector3(42F, 106F, -500F);
        Vector3 end_pos = new Vector3(42F, 133.998F, -500F);
        hash = new Hashtable();
        hash["time"] = 0.35F;
        hash["easetype"] = iTween.EaseType.easeInExpo;
        hash["position"] = end_pos;
        hash["islocal"] = true;
        BoxInfoContainer.transform.localPosition = start_pos;
        iTween.MoveTo(BoxInfoContainer, hash);
    }

    void OnItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The item window is activated before SetData gets the clicked icon's template data and
        // transform.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);

        UIItemTempleteData data = go.GetComponent<UIItemTempleteData>();
        AllWndInstance.Instance.ItemDataWndInstance.SetData(data, go.transform);
    }

    /// <summary>
    /// Depth-first: each object sets its own layer, then recurses into every child.
    /// </summary>
    void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;

        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform tran = obj.transform.GetChild(i);

            SeLayerRecursively(tran.gameObject, value);
        }
    }

    void OnDestroy()
    {
        // Destroys the model if the component dies while shown, moving the shine back to
        // ModelContainer first.
        DeleteModel();
    }
}
