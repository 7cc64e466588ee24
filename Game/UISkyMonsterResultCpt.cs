/*
 * Runs a loot-roll result panel. On AddReference it shows the contested reward item and fills one
 * slot per room member from the model's roll details. It also starts a one-second countdown that
 * rolls for the local player if they have not acted when it runs out. While no roll point is
 * known, Update shows a random two-digit number every frame. RefreshRollList is public and written
 * to run more than once: it reuses existing icons, plays reward effects for results 1 and 2, and
 * when State is 1 swaps the roll buttons for the back and buy buttons. Roll and buy requests go
 * out through PlayerClientCellInvoker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Setup hangs off the BaseSubPanelComp hooks: AddReference runs Init, and AddEventListener wires
/// the buttons.
/// </summary>
public class UISkyMonsterResultCpt : BaseSubPanelComp
{
    //////////public data define///////////
    //UI
    public GameObject m_BtnNeedRoll;
    public GameObject m_BtnGiveUp;
    public GameObject m_BtnGoBack;
    public GameObject m_BtnMsg;
    public GameObject m_BtnBuy;
    public GameObject m_OwnerTitle;
    public GameObject m_OwnerInfo;
    public GameObject m_OwnerName;
    public GameObject m_RewardItem;
    public UILabel m_RollValue;
    public UILabel m_RollAutoValue;
    public UILabel m_RollAutoTips;

    public UIGrid m_Grid;

    //------------高roll显示用------------
    public GameObject m_HighRollFlag;

    //------------粒子特效------------
    public GameObject m_EffectTril;


    //------------数据清算------------
    public GameObject m_IsKong;
    /// <summary>
    /// Rows used to list the properties of a nameplate reward. Only as many rows as there are
    /// nonzero properties are filled, and extra properties beyond the row count are dropped.
    /// </summary>
    public List<Transform> mDownList;

    //------------暴击特效------------
    public GameObject m_CritEffect;
    public UILabel m_CritValue;

    //------------开奖特效------------
    public GameObject m_EffectFireworks;
    //-----------------------------------

    public GameObject[] m_lstRoles;
    
    ////////////local values define//////////
    //变量
    private const int m_iAutoRollTime = 10;     //自动Roll时间
    /// <summary>
    /// Seconds left on the auto-roll countdown. Init resets it to m_iAutoRollTime, and each
    /// AutoRollCountDown call decrements it once.
    /// </summary>
    private int m_iTempRollTime = 10;
    /// <summary>
    /// Starts at CountDown. NeedRollOnClick and GiveUpOnClick only act while it is CountDown, so at
    /// most one roll or give-up request is sent per panel.
    /// </summary>
    private RollState m_bGiveUp = RollState.CountDown;  //放弃Roll，开始Roll，倒计时Roll
    private const float m_fRandomDuration = 0.06f;      //Roll点随机数的间隔时间
    private float m_fTempDuration;

    /// <summary>
    /// While true, Update overwrites the roll label with a random number every frame. It is cleared
    /// once the local player's roll point is at least 0, or when they give up.
    /// </summary>
    private bool m_bAutoRandom;

    //数据
    private SkyMonsterModel _skyMonsterModel = UIDataMgr.Ins.SkyMonsterModel;
    /// <summary>
    /// Colour components are written as n/255, giving values from 0 to 1. SelfColor marks the local
    /// player's name and OtherColor marks everyone else's.
    /// </summary>
    private Color SelfColor = new Color(255f/255f, 221f/255f, 35f/255f, 255f/255f);
    private Color OtherColor = new Color(255f / 255f, 232f / 255f, 202f / 255f, 255f / 255f);

    /// <summary>
    /// -1 means the local player's roll point is not yet known. Update only prints it once it is 0
    /// or above.
    /// </summary>
    private int m_iRollValue = -1;
    /// <summary>
    /// Set when the local player's result is 2. BuyItemOnClick then shows a notice instead of the
    /// purchase prompt.
    /// </summary>
    private bool bHadBuy = false;

    private GameObject m_EffectRoll;

    /// <summary>
    /// Ensures the high-roll flag is moved and tweened only once, even though RefreshRollList may
    /// run many times.
    /// </summary>
    private bool bHadDisplayFlag = false;

    /// <summary>
    /// Roll means a roll request was sent, GiveUP means the player passed, and CountDown means no
    /// choice has been made yet.
    /// </summary>
    private enum RollState
    {
        Roll = 0,
        GiveUP,
        CountDown,
    }

    /// <summary>
    /// Each read moves the trail effect and its direct children (not deeper descendants) onto the
    /// NGUI layer before returning it, so any later configuration sees the UI layer.
    /// </summary>
    private GameObject EffectTril
    {
        get
        {
            if (m_EffectTril != null)
            {
                m_EffectTril.layer = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);
                foreach (Transform child in m_EffectTril.transform)
                {
                    child.gameObject.layer = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);
                }
            }
            
            return m_EffectTril;
        }
    }

    /// <summary>
    /// Does the same layer fix for the fireworks template. The clones made in RefreshRollList
    /// therefore copy the NGUI layer from it.
    /// </summary>
    private GameObject EffectFireworks
    {
        get
        {
            if (m_EffectFireworks != null)
            {
                m_EffectFireworks.layer = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);
                foreach (Transform child in m_EffectFireworks.transform)
                {
                    child.gameObject.layer = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);
                }
            }
            
            return m_EffectFireworks;
        }
    }
    //碎片灰色底板图集
    private Shader mGreyedShader;

    /// <summary>
    /// Loads the grey atlas prefab on first access and keeps its component in greyAtlasCommon.
    /// OnDestroy destroys that loaded object.
    /// </summary>
    private UIAtlas mGreyAtlasCommon
    {
        get
        {
            if (greyAtlasCommon == null)
            {
                greyAtlasCommon = ResourceMoudle.LoadGameObject("UICommonGrayAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            }
            return greyAtlasCommon;
        } 
    }

    //public
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    #region override

    /// <summary>
    /// Init runs here, so the panel is built as soon as its references are added.
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();

        Init();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        // Only these four buttons get handlers. m_BtnMsg is only hidden by Init.
        UIEventListener.Get(m_BtnNeedRoll).onClick = NeedRollOnClick;
        UIEventListener.Get(m_BtnGiveUp).onClick = GiveUpOnClick;
        UIEventListener.Get(m_BtnGoBack).onClick = BackBtnOnClick;
        UIEventListener.Get(m_BtnBuy).onClick = BuyItemOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    private UIAtlas greyAtlasCommon;

    /// <summary>
    /// The grey atlas object was loaded by this component, so it is destroyed with it. The shader
    /// reference is only dropped.
    /// </summary>
    private void OnDestroy()
    {
        if (greyAtlasCommon != null)
        {
            DestroyImmediate(greyAtlasCommon.gameObject);
        }
        mGreyedShader = null;
    }

    /// <summary>
    /// Order matters. Labels and optional parts are reset first, then the reward and slots are
    /// built. After that the random seed and countdown are set, and m_EffectRoll is loaded last.
    /// RefreshRollList therefore runs here with m_EffectRoll null, so InstantiateEffectRoll does
    /// nothing on this first fill.
    /// </summary>
    private void Init()
    {
        m_CritEffect.SetActive(false);
        m_OwnerTitle.SetActive(false);
        m_OwnerName.SetActive(false);
        m_RollValue.text = string.Format("{0:D2}", 0);
        m_BtnGoBack.SetActive(false);
        m_BtnMsg.SetActive(false);

        DummyRewardItem();
        RefreshRollList();

        // The seed is whole seconds since startup: 12.7 s gives seed 12.
        Random.seed = (int)Time.realtimeSinceStartup;
        m_iTempRollTime = m_iAutoRollTime;

        // Cancelling first keeps a second Init from stacking two repeating countdowns.
        CancelInvoke("AutoRollCountDown");
        // First tick after 1 s, then one every 1 s.
        InvokeRepeating("AutoRollCountDown", 1f, 1f);
        m_bAutoRandom = true;
        m_RollAutoTips.text = UICommon.GetTextName(90021430);

        m_EffectRoll = ResourceMoudle.LoadAsset<GameObject>("Effect_ui_Expedition_upgrade", ResType.T_DynamicUIPrefab);
    }

    /// <summary>
    /// Builds the big reward icon under m_RewardItem. If a "P_UIRoleItemIcon" child already exists,
    /// it is handed back to the factory. Nameplates are parsed from AppendInfo and get property
    /// rows. Any other item shows its count and may play the crit effect.
    /// </summary>
    private void DummyRewardItem()
    {
        bool isNothing = true;
        int downCount = mDownList.Count;
        int itemDownCount = 0;

        // All property rows start hidden, so rows left over from a previous build do not show
        // stale values.
        for (int index = 0; index < mDownList.Count; index++)
        {
            mDownList[index].gameObject.SetActive(false);
        }
        if (_skyMonsterModel.RollDetailInfo.RebuyInfo.Info.ItemType == (int)ConsumeItemType.Nameplate)
        {
            InscriptionItemProperty inscriptionItem;
            // AppendInfo carries the nameplate's template and strength IDs. The base data supplies
            // the percent lookup below, and the intensify data supplies the icon and level text.
            ConsumeItemPropertyControl.Instance.InscriptionItemPropertyFormStr(_skyMonsterModel.RollDetailInfo.RebuyInfo.Info.AppendInfo, out inscriptionItem);
            BaseInfoData baseData = UIDataMgr.Ins.NameplateDataMng.GetBaseInfoDataByID(inscriptionItem.TemplateID);
            IntensifyData intensifyData = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByID(inscriptionItem.StrengthID);
            Transform tranObj = m_RewardItem.transform.Find("P_UIRoleItemIcon");
            //品质
            string itemInfo = UIDataMgr.Ins.NameplateDataMng.ShowItemInfo(intensifyData.Level, true);
            // The nameplate is shown through its intensify ID, at 0.63 scale, with the level-based
            // itemInfo as its text.
            tranObj = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(intensifyData.ID,(int)ConsumeItemType.Nameplate, -2, string.Empty), Vector3.one * 0.63f, Vector3.zero, m_RewardItem.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, itemInfo, tranObj == null ? null : tranObj.gameObject).transform;
            tranObj.gameObject.SetActive(true);
            UIEventListener.Get(tranObj.gameObject).onClick = ItemInfoOnClick;

            InscriptionItemProperty inscriptionNameplate;
            ConsumeItemPropertyControl.Instance.InscriptionItemPropertyFormStr(_skyMonsterModel.RollDetailInfo.RebuyInfo.Info.AppendInfo, out inscriptionNameplate);
            Dictionary<int, int[]> m_dicProperty;
            // Each dictionary value holds the property value at [0] and a rank at [1]. The rank
            // picks the text colour.
            UIDataMgr.Ins.NameplateDataMng.CalcSingleRandonProperty(inscriptionNameplate, out m_dicProperty);
            foreach (KeyValuePair<int, int[]> item in m_dicProperty)
            {

                int propertyValue = item.Value[0];
                // Zero-valued properties are skipped and do not use up a row.
                if (propertyValue == 0)
                {
                    continue;
                }

                //一个条目一个属性展示
                itemDownCount++;
                // itemDownCount counts nonzero properties only. With 3 rows and 5 nonzero
                // properties, the 4th and 5th are ignored.
                if (itemDownCount <= downCount)
                {
                    isNothing = false;
                    string attPropertyStr = UICommon.GetAttriNameByPropertyIndex((PropertyIndex)item.Key);

                    mDownList[itemDownCount - 1].gameObject.SetActive(false);
                    //属性名称
                    mDownList[itemDownCount - 1].Find("text").GetComponent<UILabel>().text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(item.Value[1], SystemType.item), attPropertyStr);
                    //属性值
                    float maxValue = ((float)item.Value[0]) * 100 / UIDataMgr.Ins.NameplateDataMng.GetPercentValueProperty(((PropertyIndex)item.Key).ToString(), item.Value[0], baseData.ID);
                    int percentProperty = (int)maxValue;
                    // Shows "+value (percent%)" in the rank colour. The trailing [-] closes the
                    // NGUI colour tag.
                    mDownList[itemDownCount - 1].Find("value").GetComponent<UILabel>().text = string.Format("{0}+{1} ({2}%)[-]", UICommon.GetNameColorByRank(item.Value[1], SystemType.item), item.Value[0], percentProperty);
                }
            }
        }
        else
        {
            Transform tranObj = m_RewardItem.transform.Find("P_UIRoleItemIcon");
            string itemInfo = _skyMonsterModel.RollDetailInfo.RebuyInfo.Info.ItemCount.ToString();
            // Non-nameplate rewards pass RebuyInfo.Info directly and show ItemCount as the icon
            // text.
            tranObj = UIItemTempleteFactory.CreateItemTemplete(_skyMonsterModel.RollDetailInfo.RebuyInfo.Info, Vector3.one * 0.63f, Vector3.zero, m_RewardItem.transform, 0, 0, false, string.Empty, string.Empty, string.Empty, itemInfo, tranObj == null ? null : tranObj.gameObject).transform;
            tranObj.gameObject.SetActive(true);
            UIEventListener.Get(tranObj.gameObject).onClick = ItemInfoOnClick;
            // Only this branch can show the crit multiplier.
            ShowCritEffect(tranObj);
        }
        
        if (isNothing == true)
        {
            m_IsKong.SetActive(false);
        }
        else
        {
            m_IsKong.SetActive(false);
        }
    }

    /// <summary>
    /// A ratio of 1 or less means no crit. Otherwise the icon's count label jumps from the pre-crit
    /// amount up to the final amount. For example, ratio 3 with a final count of 30 gives a base of
    /// 10.
    /// </summary>
    private void ShowCritEffect(Transform trans)
    {
        int critValue = _skyMonsterModel.RollDetailInfo.CriticalRatio;
        HayUtil.Debug.LogError("_skyMonsterModel.RollDetailInfo.CriticalRatio = " + critValue);

        if (critValue <= 1)
        {
            return;
        }

        int itemCount = (int)_skyMonsterModel.RollDetailInfo.RebuyInfo.Info.ItemCount;//最终物品数量
        int orgCount = itemCount / critValue;//服务器计算过的物品数量，能被critValue整除

        m_CritValue.text = string.Format("x{0}", critValue);
        m_CritEffect.SetActive(true);

        // The icon's lower-right label holds the count text that gets scaled and counted up.
        UILabel indexNum = UIItemTempleteFactory.GetRightDownLabel(trans.gameObject);
        AddITweenScale(indexNum);

        StartCoroutine(ShowNumToEffect(indexNum, itemCount, orgCount, 1.5f));
    }

    /// <summary>
    /// Grows the label to 2.5× over 0.1 s after a 1.4 s delay. It is fully grown at 1.5 s, which is
    /// exactly when ShowNumToEffect starts counting.
    /// </summary>
    private void AddITweenScale(UILabel lbl)
    {
        iTween.ScaleTo
            (
                lbl.gameObject,
                iTween.Hash
                (
                    "scale", new Vector3(2.5f, 2.5f, 1f),
                    "time", 0.1f,
                    "delay", 1.4f
                )
            );
    }

    /// <summary>
    /// Steps the label from orgNum toward targetNum every 0.04 s, then forces the exact target and
    /// scales the label back to 1.
    /// </summary>
    private IEnumerator ShowNumToEffect(UILabel lab, int targetNum, int orgNum, float delay = 0)
    {
        yield return new WaitForSeconds(delay);

        int count = orgNum;
        // The step is targetNum / 10, taken from m_iAutoRollTime, with a minimum of 1. A target of
        // 5 gives 0, which is clamped to 1.
        int gap = targetNum / m_iAutoRollTime;

        if (gap <= 0)
        {
            gap = 1;
        }
        

        // The loop can overshoot. With target 30, base 10 and step 3, it shows 13, 16 … 28, then
        // 31.
        while (count < targetNum)
        {
            yield return new WaitForSeconds(0.04f);
            count += gap;
            lab.text = count.ToString();
        }

        // Overwrites any overshoot with the exact target, for example 31 back to 30.
        lab.text = targetNum.ToString();

        // Undoes AddITweenScale's 2.5× after a 0.04 s delay.
        iTween.ScaleTo
        (
            lab.gameObject,
            iTween.Hash
            (
                "scale", new Vector3(1f, 1f, 1f),
                "time", 0.1f,
                "delay", 0.04f
            )
        );
    }

    /// <summary>
    /// Fills each role slot from RollDetailInfo.List, index for index, and hides slots with no
    /// entry. Icons, effects and the owner title are created only if absent, so repeated calls
    /// update labels and buttons without replaying one-time effects.
    /// </summary>
    public void RefreshRollList()
    {
        for (int index = 0; index < m_lstRoles.Length; ++index)
        {
            // Entries beyond m_lstRoles.Length are never shown.
            if (index < _skyMonsterModel.RollDetailInfo.List.Count)
            {
                RoomMemberClient room_member_cli = _skyMonsterModel.GetRoomMemberClientByPlayerID(_skyMonsterModel.RollDetailInfo.List[index].PlayerID);
                UILabel rollValueLabel = m_lstRoles[index].transform.FindChild("RollValue").GetComponent<UILabel>();

                // A RollPoint of -1 means the member has not rolled yet.
                if (_skyMonsterModel.RollDetailInfo.List[index].RollPoint == -1)
                {
                    rollValueLabel.text = "??";
                }
                else
                {
                    // A label still containing "?" means this refresh is the first to see a real
                    // point, so the roll effect plays once per slot.
                    if (rollValueLabel.text.Contains("?"))
                    {
                        InstantiateEffectRoll(m_lstRoles[index]);
                    }

                    // D2 pads single digits, so 7 shows as "07".
                    rollValueLabel.text = string.Format("{0:D2}", _skyMonsterModel.RollDetailInfo.List[index].RollPoint);
                }

                Transform trans = m_lstRoles[index].transform.Find("P_UIRoleItemIcon");
                // Records whether the hero icon is being created now. The offline greying below is
                // applied only in that case.
                bool isNew = trans == null;
                StarUp starUp;
                starUp = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(room_member_cli.HeroInfo.Star);

                //取海怪发布的最高星级的二星数据
                GateInfoData gateData = UIDataMgr.Ins.SkyMonsterModel.GetGateInfoDataByType(UIDataMgr.Ins.SkyMonsterModel.RoomDetailInfo.GroupType);
                // The rank shown comes from the gate data for the room's group type
                // (ViewHeroStar), and this value replaces the one looked up just above.
                starUp = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(gateData.ViewHeroStar);
                trans = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(room_member_cli.HeroInfo.TemplateId, 102), Vector3.one * 0.8f, Vector3.zero, m_lstRoles[index].transform, starUp.Rank, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, trans == null ? null : trans.gameObject).transform;
                // The hero icon ignores clicks. Only reward icons open item info.
                trans.GetComponent<BoxCollider>().enabled = false;
                trans.gameObject.SetActive(true);

                if (isNew)
                {
                    // Offline members get a greyed texture, frame and corners plus a "RollOffline"
                    // marker. Because this runs only at creation, later refreshes leave the grey
                    // state as it was.
                    if (UIDataMgr.Ins.SkyMonsterModel.IsOfflineByPlayerID(_skyMonsterModel.RollDetailInfo.List[index].PlayerID) == true)
                    {
                        UIItemTempleteFactory.GetTexture(trans).shader = GetGreyedShader();
                        UIItemTempleteFactory.SetFrameGrey(trans.gameObject);
                        List<GameObject> corners = UIItemTempleteFactory.GetCorners(trans.gameObject);
                        for (int cornerIndex = 0; cornerIndex < corners.Count; cornerIndex ++ )
                        {
                            corners[cornerIndex].GetComponent<UISprite>().atlas = mGreyAtlasCommon;
                        }

                        Transform trsffline = m_lstRoles[index].transform.Find("RollOffline");
                        trsffline.gameObject.SetActive(true);
                    }
                } 

                UILabel playerNameLabel = m_lstRoles[index].transform.FindChild("RoleName").GetComponent<UILabel>();
                playerNameLabel.text = room_member_cli.PlayerName;

                // Result 1 marks the winner. The owner title is filled only while still hidden
                // (Init hides it), so the first entry with Result 1 supplies the name.
                if (_skyMonsterModel.RollDetailInfo.List[index].Result == 1 && m_OwnerTitle.activeSelf == false)
                {
                    m_OwnerTitle.SetActive(true);
                    m_OwnerName.SetActive(true);
                    m_OwnerInfo.SetActive(false);

                    m_OwnerName.GetComponent<UILabel>().text = _skyMonsterModel.GetRoomMemberClientByPlayerID(_skyMonsterModel.RollDetailInfo.List[index].PlayerID).PlayerName;
                }

                Transform getRewardTitleTransform = m_lstRoles[index].transform.FindChild("RewardItemRoot/GetRewardTitle");
                // The reward title is shown only for results 1 and 2.
                getRewardTitleTransform.gameObject.SetActive(_skyMonsterModel.RollDetailInfo.List[index].Result >= 1 && _skyMonsterModel.RollDetailInfo.List[index].Result <= 2);
                Transform rewardItemTransform = m_lstRoles[index].transform.FindChild("RewardItemRoot/ItemRootObj");

                if (_skyMonsterModel.RollDetailInfo.List[index].Result >= 1)
                {
                    if (_skyMonsterModel.RollDetailInfo.List[index].Result <= 2)
                    {                      
                        trans = rewardItemTransform.Find("P_UIRoleItemIcon");
                        // The reward icon, flag, fireworks and trail are built only when the slot
                        // has no icon yet, so they play once per slot.
                        if (trans == null)
                        {
                         
                            if (_skyMonsterModel.RollDetailInfo.RebuyInfo.Info.ItemType == (int)ConsumeItemType.Nameplate)
                            {
                                InscriptionItemProperty inscriptionItem;
                                ConsumeItemPropertyControl.Instance.InscriptionItemPropertyFormStr(_skyMonsterModel.RollDetailInfo.RebuyInfo.Info.AppendInfo, out inscriptionItem);
                                BaseInfoData baseData = UIDataMgr.Ins.NameplateDataMng.GetBaseInfoDataByID(inscriptionItem.TemplateID);
                                IntensifyData intensifyData = UIDataMgr.Ins.NameplateDataMng.GetIntensifyDataByID(inscriptionItem.StrengthID);
                                //品质
                                string itemInfo = UIDataMgr.Ins.NameplateDataMng.ShowItemInfo(intensifyData.Level, true);
                                trans = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(intensifyData.ID, (int)ConsumeItemType.Nameplate, -2, string.Empty), Vector3.one * 0.7f, Vector3.zero, rewardItemTransform, 0, 0, false, string.Empty, string.Empty, string.Empty, itemInfo, trans == null ? null : trans.gameObject).transform;
                                trans.gameObject.SetActive(true);
                                UIEventListener.Get(trans.gameObject).onClick = ItemInfoOnClick;
                            }
                            else
                            {
                                string itemInfo = _skyMonsterModel.RollDetailInfo.RebuyInfo.Info.ItemCount.ToString();
                                trans = UIItemTempleteFactory.CreateItemTemplete(_skyMonsterModel.RollDetailInfo.RebuyInfo.Info, Vector3.one * 0.7f, Vector3.zero, rewardItemTransform, 0, 0, false, string.Empty, string.Empty, string.Empty, itemInfo, trans == null ? null : trans.gameObject).transform;
                                trans.gameObject.SetActive(true);
                                UIEventListener.Get(trans.gameObject).onClick = ItemInfoOnClick;  
                            }

                            // The winner's animation starts after 0.8 s, and a buyer's after 0.3
                            // s.
                            float itemAnimDelay = _skyMonsterModel.RollDetailInfo.List[index].Result == 1 ? 0.8f : 0.3f;
                        
                            if (rewardItemTransform.Find("FlagSprite") != null)
                            {
                                //购买or抢夺标记
                                UISprite sp = rewardItemTransform.Find("FlagSprite").GetComponent<UISprite>();

                                // Per the code's own tags, 2 is a purchase and 1 is a take.
                                if (_skyMonsterModel.RollDetailInfo.List[index].Result == 2)//购买
                                {
                                    sp.spriteName = "GouMai";
                                }
                                else if (_skyMonsterModel.RollDetailInfo.List[index].Result == 1)//抢夺
                                {
                                    sp.spriteName = "QiangDuo";
                                }

                                sp.transform.parent = rewardItemTransform;
                                sp.gameObject.SetActive(true);
                                sp.transform.localPosition = new Vector3(17.5f, 15.4f, 0);
                                sp.transform.localScale = new Vector3(0.7f, 0.7f, 1f);

                                //动画
                                iTween.ScaleTo(sp.gameObject, iTween.Hash(
                                    "scale", Vector3.one * 0.7f,
                                    "time", 0.3f,
                                    "delay", itemAnimDelay,
                                    "easetype", iTween.EaseType.spring));
                            }

                            iTween.ScaleTo(trans.gameObject, iTween.Hash(
                                "scale", Vector3.one * 0.7f,
                                "time", 0.3f,
                                "delay", itemAnimDelay,
                                "easetype", iTween.EaseType.spring));
                        
                            // Each rewarded slot gets its own fireworks clone at the reward root.
                            // DisplayEffect activates it later.
                            GameObject go = GameObject.Instantiate(EffectFireworks) as GameObject;
                            go.transform.parent = rewardItemTransform.transform;
                            go.transform.localPosition = Vector3.zero;
                            go.transform.localScale = Vector3.one;

                            // The winner's fireworks wait 0.5 s, and a buyer's show at once.
                            float displayDelay = _skyMonsterModel.RollDetailInfo.List[index].Result == 1 ? 0.5f : 0;
                            StartCoroutine(DisplayEffect(go, displayDelay));

                            // The trail flies only to the winner's slot or to the local player's
                            // own slot. It takes 0.7 s for the winner and 0.4 s otherwise.
                            if (_skyMonsterModel.RollDetailInfo.List[index].Result == 1 || _skyMonsterModel.RollDetailInfo.List[index].PlayerID == (long)Player.LocalPlayerID)
                            {
                                TweenPosition tp = EffectTril.GetComponent<TweenPosition>();
                                if (tp != null)
                                {
                                    float dur = _skyMonsterModel.RollDetailInfo.List[index].Result == 1 ? 0.7f : 0.4f;
                                    tp.ResetToBeginning();
                                    tp.worldSpace = true;
                                    // The start point must be placed before tp.from reads its
                                    // world position. worldSpace makes from and to world
                                    // coordinates.
                                    EffectTril.transform.localPosition = new Vector3(-70, 193, 0);
                                    tp.from = EffectTril.transform.position;
                                    tp.to = rewardItemTransform.transform.position;
                                    tp.duration = dur;
                                    EffectTril.SetActive(true);
                                    tp.PlayForward();
                                }
                            }
                  
                        }

                        // Moves the flag under the winner's slot and tweens it from local (4, 400)
                        // toward its configured end point, once per panel.
                        if (_skyMonsterModel.RollDetailInfo.List[index].Result == 1 && m_HighRollFlag != null && bHadDisplayFlag == false)
                        {
                            TweenPosition tp = m_HighRollFlag.GetComponent<TweenPosition>();
                            m_HighRollFlag.transform.parent = m_lstRoles[index].transform;
                            tp.transform.localPosition = new Vector3(4f, 400f, 0);
                            tp.from = tp.transform.localPosition;

                            bHadDisplayFlag = true;
                            tp.PlayForward();
                        }

                        // Any result of 1 or 2 ends the auto-roll countdown and hides its tip and
                        // number. This runs on every refresh, not only the first.
                        CancelInvoke("AutoRollCountDown");
                        m_RollAutoTips.gameObject.SetActive(false);
                        m_RollAutoValue.gameObject.SetActive(false);
                    }
                }
                // The name colour is reset on every refresh and overridden for the local player
                // just below.
                playerNameLabel.color = OtherColor;
                if (_skyMonsterModel.RollDetailInfo.List[index].PlayerID == (long)Player.LocalPlayerID)
                {
                    // State 0 is treated as the rolling phase, with no buy button. State 1 is
                    // treated as the results phase, with buy and back.
                    if (_skyMonsterModel.RollDetailInfo.State == 0)
                    {
                        // While the point is still -1, m_bAutoRandom stays true, so Update keeps
                        // replacing this text with random numbers.
                        m_RollValue.text = string.Format("{0:D2}", _skyMonsterModel.RollDetailInfo.List[index].RollPoint);
                        m_iRollValue = _skyMonsterModel.RollDetailInfo.List[index].RollPoint;

                        m_BtnBuy.SetActive(false);

                        if (m_iRollValue >= 0)
                        {
                            m_bAutoRandom = false;
                        }
                    }
                    else if (_skyMonsterModel.RollDetailInfo.State == 1)
                    {
                        m_RollValue.gameObject.SetActive(false);
                        // Every local result except 1 shows the buy button.
                        m_BtnBuy.SetActive(_skyMonsterModel.RollDetailInfo.List[index].Result != 1);

                        // Result 2 means the local player already bought. The button is greyed and
                        // relabelled, and bHadBuy turns later clicks into a notice.
                        if (_skyMonsterModel.RollDetailInfo.List[index].Result == 2)
                        {
                            bHadBuy = true;
                            m_BtnBuy.transform.FindChild("Background").GetComponent<UISprite>().spriteName = "AnNiuHui";
                            UICommon.SetButtonSpr(m_BtnBuy.GetComponent<UIButton>(), "AnNiuHui");
                            UILabel m_LabelBuy = m_BtnBuy.transform.FindChild("Label").GetComponent<UILabel>();
                            m_LabelBuy.text = UICommon.GetTextName(77028);
                            UICommon.SetLabelEffectNewVer(m_LabelBuy, LabType.GreyLabelGradient);
                        }
                    }
                    playerNameLabel.color = SelfColor;                 
                }
            } 
            else
            {
                m_lstRoles[index].SetActive(false);
            }
        }

        // Asks the grid to lay out its slots again after slots were shown or hidden.
        m_Grid.repositionNow = true;

        // Once State is 1, only the back button remains of the roll controls.
        m_BtnGoBack.SetActive(_skyMonsterModel.RollDetailInfo.State == 1);
        if (_skyMonsterModel.RollDetailInfo.State == 1)
        {
            m_BtnNeedRoll.SetActive(false);
            m_BtnGiveUp.SetActive(false);
        }
    }

    /// <summary>
    /// 显示特效
    /// </summary>
    /// <param name="obj">特效</param>
    /// <param name="delta">延迟时间</param>
    /// <returns></returns>
    private IEnumerator DisplayEffect(GameObject obj, float delta)
    {
        yield return new WaitForSeconds(delta);

        // Plays the reward sound once for each fireworks clone shown, so once per rewarded slot.
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonSound.RewardGet]);

        obj.SetActive(true); 
    }


    public void EffectOnFinish(GameObject go)
    {
        // A null argument is ignored.
        if (go != null)
            go.SetActive(false);
    }

    Shader GetGreyedShader()
    {
        // If the shader is not found, the lookup is repeated on the next call.
        if (mGreyedShader == null)
        {
            mGreyedShader = Shader.Find("Unlit/Transparent Greyed");
        }
        return mGreyedShader;
    }

    private void Update()
    {
        // Once a real or given-up value exists, Update prints it without padding each frame: 7
        // shows as "7".
        if (m_bAutoRandom == false)
        {
            if (m_RollValue.gameObject.activeSelf == true && m_iRollValue >= 0)
            {
                m_RollValue.text = m_iRollValue.ToString();
            }

            return;
        }

        // Unity's integer Random.Range excludes the maximum, so this shows 00 to 98.
        m_RollValue.text = string.Format("{0:D2}", Random.Range(0, 99));
    }

    private void AutoRollCountDown()
    {
        // Decrements before checking. From 10, ticks show 9 down to 0, and the 11th tick (at -1)
        // rolls automatically.
        m_iTempRollTime--;
        if (m_bGiveUp == RollState.CountDown)
        {
            if (m_iTempRollTime >= 0)
            {
                m_RollAutoValue.text = m_iTempRollTime.ToString();
            }
            else//倒计时完成之后，直接开始Roll点
            {
                CancelInvoke("AutoRollCountDown");

                // Passes null because the handler ignores its argument. The state is CountDown in
                // this branch, so the request is sent.
                NeedRollOnClick(null);
            }

        }
        else
        {
            // After a roll or give-up, the countdown keeps ticking with a different tip until
            // RefreshRollList cancels it.
            if (m_iTempRollTime >= 0)
            {
                m_RollAutoValue.text = m_iTempRollTime.ToString();
                m_RollAutoTips.text = UICommon.GetTextName(90021420);
            }
        }
    }

    #endregion

    #region onclick event

    /// <summary>
    /// 退出按钮
    /// </summary>
    public void BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();

        // Rebuilds the page stack (activity window on tab two, then this activity's main window)
        // before destroying this result window. It also clears the space reward and marks bIsOut.
        PageTurnMgr.CurPage.Clear();
        UIDataMgr.Ins.ActivityDataNew.CurTab = ActivityTab.tabTwo;
        PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
        PageTurnMgr.CurPage.Add(WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd);

        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_UISkyMonsterResultWnd);
        LocalPlayerControler.Instance.OnClickClearSpaceRewardBt();
        _skyMonsterModel.bIsOut = true;
    }

    /// <summary>
    /// 开始Roll点
    /// </summary>
    public void NeedRollOnClick(GameObject go)
    {
        // The sound plays even when the click is ignored.
        SoundManager.Instance.PlayBtnScrollOpenSound();

        // Only acts from CountDown, so a repeat click, or an auto-roll after giving up, sends
        // nothing.
        if (m_bGiveUp != RollState.GiveUP && m_bGiveUp != RollState.Roll)
        {
            m_bGiveUp = RollState.Roll;
            m_BtnNeedRoll.SetActive(false);
            m_BtnGiveUp.SetActive(false);

            //1为点击 roll
            PlayerClientCellInvoker.StartRoll(Player.LocalPlayer, 1);
        }
    }

    /// <summary>
    /// 放弃Roll点
    /// </summary>
    public void GiveUpOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        if (m_bGiveUp != RollState.GiveUP && m_bGiveUp != RollState.Roll)
        {
            m_bGiveUp = RollState.GiveUP;
            m_BtnNeedRoll.SetActive(false);
            m_BtnGiveUp.SetActive(false);
            // Stops the random display and stores 0, which Update then prints each frame.
            m_bAutoRandom = false;
            m_RollValue.text = string.Format("{0:D2}", 0);
            m_iRollValue = 0;
            //0为放弃 giveup
            PlayerClientCellInvoker.StartRoll(Player.LocalPlayer, 0);
        }
    }

    /// <summary>
    /// 点击信息
    /// </summary>
    public void MessageOnClick(GameObject go)
    {
        // Opens the touch notice with a fixed text entry.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);

        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(692));
    }

    /// <summary>
    /// Checks run in order: VIP permission first, then an earlier purchase, then a confirmation box
    /// showing the cost. The balance is checked only when the player confirms; cancelling does
    /// nothing.
    /// </summary>
    public void BuyItemOnClick(GameObject go)
    {
        // Reads the first VIP table entry's row for the local player's VIP level. SkyMonsterBuyVip
        // 0 blocks buying.
        VIPData vipData = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel(Player.LocalPlayer.Property.VIPLevel);

        if (vipData.SkyMonsterBuyVip == 0)
        {
            SoundManager.Instance.PlayButtonClickSound();

            UICommon.ShowMessage(string.Format(UICommon.GetTextName(90112340), UIDataMgr.Ins.SkyMonsterModel.VipBuyResultItem));
            return;
        }

        if (bHadBuy == true)
        {
            SoundManager.Instance.PlayButtonClickSound();

            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);

            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(77028));
            return;
        }

        // The cost is captured by the confirm delegate and compared with YuanBao at confirm time,
        // not when the box opens.
        int itemData = _skyMonsterModel.RollDetailInfo.RebuyInfo.Cost;
        string str = string.Format("是否花费[00FF00]{0}[-]钻石购买？",itemData);
        UICommon.ShowMessageBox(str, delegate()
        {
            if (Player.LocalPlayer.YuanBao >= itemData)
            {
                PlayerClientCellInvoker.BuyRoll(Player.LocalPlayer, 1);
            }
            else
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);

                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(287));
            }
        }, delegate()
        {

        },true);
  
    }

    public void ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);

        // Every reward icon gets this handler, so the clicked object is expected to carry
        // UIItemTempleteData.
        UIItemTempleteData item = go.GetComponent<UIItemTempleteData>();

        AllWndInstance.Instance.ItemDataWndInstance.SetData(item, go.transform);
    }
    #endregion

    private void InstantiateEffectRoll(GameObject parent)
    {
        // Does nothing until m_EffectRoll is loaded, which Init does after the first
        // RefreshRollList.
        if (m_EffectRoll == null || parent == null)
        {
            return;
        }

        GameObject go = GameObject.Instantiate(m_EffectRoll) as GameObject;
        go.transform.parent = parent.transform;
        // The effect sits 43 units below the slot's origin.
        go.transform.localPosition = new Vector3(0, -43, 0);
        go.transform.localScale = Vector3.one;

     
        UIRenderQueue[] renders = go.GetComponentsInChildren<UIRenderQueue>();
        for (int i = 0; i < renders.Length; i++)
        {
            // Each render queue is bound to the UIPanel on this component's parent transform, runs
            // once, and is moved to the NGUI layer.
            renders[i].RenderRoot = gameObject.transform.parent.GetComponent<UIPanel>();
            renders[i].renderQueue = m_iAutoRollTime;
            renders[i].runOnlyOnce = true;
            renders[i].gameObject.layer = UnityEngine.LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);
        }

        go.SetActive(true);
    }

    public void OnFinishHighRollFlag()
    {
      
    }
}
