/*
 * Builds the reward list for one festival-style activity, chosen by the numeric Type of the
 * FestivalData handed to Init. Init stores the data, and LoadData then sets the title sprite
 * (SetBackground) and fills ListRS (SetList). SetList picks a data builder (GetSevenData,
 * GetLevelData, GetDiamonData, GetSelfUpData or GetWeiXinShareInfoList) and a row callback that
 * binds each row GameObject. Row callbacks record which data sits behind each receive button in
 * ButtonManager, DiamondManager, SelfUpManager or UIBindData, and the click handlers read that
 * back to send a reward request. Three callbacks attached in AddReference rebuild the list through
 * SetList whenever the player's received, self-state or share lists change.
 */
using System;
using System.Collections.Generic;
using static CommonResourceName;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Row binding always calls Remove and then Add on the button dictionaries, so a row object can be
/// bound again without a duplicate-key exception.
/// </summary>
public class StaticRS : ActivityBase
{
    public UISprite teuPicture;
    public UIDragPanelOptimise ListRS;
    public UILabel lblTitleTips;
    public GameObject effectGo;
    public UISprite kuang;

	public GameObject crazyDiamondGo;

	public UIAtlas commonAtlas;	
	public UIAtlas activitySystemAtlas;

    public UISprite sp;

    public GameObject PromptContainer;
    public UILabel lblPrompt;
	
	/// <summary>
	/// Maps a receive button to the row data bound to it for types 1 and 2; OnGetRewardClick reads
	/// the step from here. Init empties it on every call.
	/// </summary>
	private Dictionary<GameObject, FestivalInfoStruct> ButtonManager = new Dictionary<GameObject, FestivalInfoStruct>();
    /// <summary>
    /// Maps a type 66 receive button to its FestivalSelf entry, which OnClickReceive reads.
    /// </summary>
    private Dictionary<GameObject, FestivalSelf> SelfUpManager = new Dictionary<GameObject, FestivalSelf>();
    /// <summary>
    /// Handles for the three list subscriptions: attached in AddReference, ended in
    /// RemoveReference.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> RewardCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViStreamInt32, ReceiveDataFestivalSelfStateProperty> ServantCallback = new ViAsynCallback<ViStreamInt32, ReceiveDataFestivalSelfStateProperty>();
    private ViAsynCallback<ViReceiveDataNode, object> ShareCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Maps a type 35 receive button to its CrazyDiamondData, which OnGetDiamondRewardClick reads.
    /// </summary>
    private Dictionary<GameObject, CrazyDiamondData> DiamondManager = new Dictionary<GameObject, CrazyDiamondData>();

	/// <summary>
	/// Set only by Init when it is given FestivalData. SetBackground and SetList return early while
	/// it is null.
	/// </summary>
	private FestivalData CurrentData;

    public override void AddReference()
    {
       // Each subscription routes a change in the local player's data to a handler that ends by
       // calling SetList, so the visible list follows the latest state.
       Player.LocalPlayer.Property.FestivalReceivedList.CallbackList.Attach(this.RewardCallback, this.OnFestivalReceivedCallback);
        Player.LocalPlayer.Property.FestivalSelfStateList.UpdateArrayCallbackList.Attach(this.ServantCallback, this.OnFestivalSelfState);
        Player.LocalPlayer.Property.SharePropertyList.CallbackList.Attach(this.ShareCallback, this.OnWeiXinShareState);
    }

    public override void RemoveReference()
    {
        // Counterpart of AddReference: ends each handle attached there so the handlers stop
        // rebuilding the list.
        RewardCallback.End();
        ServantCallback.End();
        ShareCallback.End();
    }

	/// <summary>
	/// Scratch reference reused by FilltItem for each item it creates.
	/// </summary>
	UIDragPanelOptimiseContent optimiseContentTemp;
	/// <summary>
	/// Holds the state record of the row being bound in OnDiamonCallBack and is overwritten for
	/// every row.
	/// </summary>
	ReceiveDataFestivalSelfStateProperty StatusData;

    GameObject itemTemplete;
        
	/// <summary>
	/// ButtonManager is cleared before the checks, so a null or non-FestivalData argument still
	/// empties it. Only FestivalData replaces CurrentData and triggers a reload. Any other object
	/// keeps the previous CurrentData.
	/// </summary>
	public override void Init(System.Object data)
	{
		ButtonManager.Clear();

        if (data==null)
        {
            return;
        }

        if (data is FestivalData)
        {
			CurrentData = (FestivalData)data;
            this.StopAllCoroutines();
            LoadData();
        }
	}

    private void LoadData()
    {
		// Order matters: SetBackground hides lblTitleTips, and for type 35 SetList shows it again
		// through SetDiamondText. Reversing the calls would leave the tip hidden.
		SetBackground();
		SetList();
    }

    public override void ReSetData(object data)
    {
        
    }

		
	/// <summary>
	/// Picks the title sprite from CurrentData.Type. sp is shown only for type 1 and hidden for the
	/// other listed types. An unlisted type leaves spriteName empty, so the atlas is cleared and sp
	/// keeps whatever state it had.
	/// </summary>
	private void SetBackground()
	{
		string spriteName = string.Empty;

		lblTitleTips.gameObject.SetActive(false);

        if (CurrentData == null)
			return;

		switch (CurrentData.Type)
		{
			case 1:
				spriteName = "QiRiQianDao";
				   this.sp.gameObject.SetActive(true);
                   // GameIPFlag equal to 1 selects the first sprite name; any other value selects
                   // the variant ending in _1.
                   this.sp.spriteName = ConstValue.GameIPFlag.Value == 1 ? "LiuTelvarelShanZi" : "LiuTelvarelShanZi_1";
				break;
			case 2:
				spriteName = "DengJiJiangLi";
				   this.sp.gameObject.SetActive(false);
				break;
            case 35:
               spriteName = "ZuanShiKuangSongBg";
                this.sp.gameObject.SetActive(false);
                break;
            case 66:
                spriteName = "ZiWoXiuXing";
                this.sp.gameObject.SetActive(false);
                break;
            case 36:
                spriteName = "WeiXinShareBg";
                this.sp.gameObject.SetActive(false);
                break;
		}

		if (!string.IsNullOrEmpty(spriteName))
		{
			// The atlas comes from a Lua function keyed by the sprite name. It is assigned before
			// spriteName so the name is looked up in the right atlas.
			teuPicture.atlas = activitySystemView.csComp.CallLuaFunction<UIAtlas>("GetAtlasBySpriteName", spriteName);
			teuPicture.spriteName = spriteName;

		}else
		{
            teuPicture.atlas = null;
		}
	}

    /// <summary>
    /// Adds up the Num of every reward slot whose Type is 2, over all entries whose receive status
    /// is 0 or 1. For example, an entry with status 0, Type1=2 Num1=100 and Type3=2 Num3=50 adds
    /// 150, while an entry with status 2 adds nothing. The total is formatted into text 90330090
    /// and shown at a fixed position.
    /// </summary>
    private void SetDiamondText()
    {
        int curCrazyNum = 0;
        // Reads every table entry, unlike GetDiamonData, which keeps at most five.
        List<CrazyDiamondData> dateData = ViSealedXMLDB<CrazyDiamondDatas>.GetData(0).DataList;
        for (int i = 0; i < dateData.Count; i++)
        {
            int status = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(dateData[i].ID);
            if (status == 0 || status == 1)
            {
                if (dateData[i].Type1 == 2)
                {
                    curCrazyNum += dateData[i].Num1;
                }
                if (dateData[i].Type2 == 2)
                {
                    curCrazyNum += dateData[i].Num2;
                }

                if (dateData[i].Type3 == 2)
                {
                    curCrazyNum += dateData[i].Num3;
                }
            }
        }
        lblTitleTips.text = string.Format(UICommon.GetTextName(90330090), curCrazyNum);
        lblTitleTips.transform.localPosition = new Vector3(-300, 113, 0);
        lblTitleTips.gameObject.SetActive(true);
    }

	/// <summary>
	/// Rebuilds the list for the current type. It runs on every load and every data-change
	/// callback, so it first restores the default visibility: prompt hidden, list active.
	/// </summary>
	private void SetList()
	{

		if (CurrentData == null )
			return;

        if (PromptContainer != null)
        {
            PromptContainer.SetActive(false);
        }

        if (!ListRS.gameObject.activeSelf)
        {
            ListRS.gameObject.SetActive(true);
        }

		switch (CurrentData.Type)
		{
			case 1:
                    // Rect detection is switched off for every type except 35, which needs it for
                    // the item effects.
                    ListRS.mRectDetect = false;
                    ListRS.onRectDetect = null;
                    ListRS.Begin(GetSevenData(), OnSevenDayCallBack);
                    ListRS.ForceScroll(0);
				break;
			case 2:
                    ListRS.mRectDetect = false;
                    ListRS.onRectDetect = null;
                    ListRS.Begin(GetLevelData(), OnLevRewardCallback);
                    ListRS.ForceScroll(0);
				break;
            case 35:
                SetDiamondText();
                // For type 35, OnRectDetect shows or hides each row's Effects while the rows
                // scroll, so the soft clip rect is set before Begin fills the list.
                ListRS.mRectDetect = true;
                ListRS.onRectDetect = OnRectDetect;
                ListRS.SetSoftClipRect();
                ListRS.Begin(GetDiamonData(), OnDiamonCallBack);
                ListRS.ForceScroll(0);
                break;
            case 66:
                ListRS.mRectDetect = false;
                ListRS.onRectDetect = null;
                ListRS.Begin(GetSelfUpData(), OnSelfUpCallback);
                ListRS.ForceScroll(0);
                break;
            case 36:
                ListRS.mRectDetect = false;
                ListRS.onRectDetect = null;
                // Filled by GetWeiXinShareInfoList. When every share entry counts as finished, the
                // list is hidden and the prompt with text 90330100 is shown instead.
                bool is_finish_all = false;
                List<WeiXinShareInfo> info_list = GetWeiXinShareInfoList(ref is_finish_all);
                if (is_finish_all)
                {
                    ListRS.gameObject.SetActive(false);
                    if (PromptContainer != null)
                    {
                        PromptContainer.SetActive(true);
                        lblPrompt.text = UICommon.GetTextName(90330100);
                    }
                }
                else
                {
                    ListRS.Begin(info_list, OnWeiXinShareCallback, 3, CurrentData.Type);
                    ListRS.ForceScroll(0);
                }
                break;
			default:
					// An unlisted type leaves ListRS active with whatever it showed before.
					HayUtil.Debug.Log("没有找到对应类型！！");
				break;
		}
	}


		/// <summary>
		/// Status 1 means the step is above the player's login day, 2 means IsGet finds it already
		/// received, and 0 means it can be claimed. The sort orders by Status and then by Step.
		/// With LoginDay 3, steps 1 to 5 and step 2 received, the order is 1, 3 (status 0), 4, 5
		/// (status 1), then 2 (status 2).
		/// </summary>
		private List<FestivalInfoStruct> GetSevenData()
		{
			int day = (int)Player.LocalPlayer.Property.FestivalInfo.LoginDay.Value;

			List<FestivalInfoStruct> li = new List<FestivalInfoStruct>();

			for (int i = 0; i < CurrentData.Steps.Count; i++)
			{
				if (CurrentData.Steps[i].Step > day)
				{
                    li.Add(new FestivalInfoStruct { StepData = CurrentData.Steps[i], Status = 1 });//不可领取
				}
				else if (IsGet(CurrentData.ID, CurrentData.Steps[i].Step))
				{
                    li.Add(new FestivalInfoStruct { StepData = CurrentData.Steps[i], Status = 2 });//已领取
				}
				else
				{
                    li.Add(new FestivalInfoStruct { StepData = CurrentData.Steps[i], Status = 0 });//可领取
				}
			}
			li.Sort(
				delegate(FestivalInfoStruct a, FestivalInfoStruct b)
				{
					if (a.Status < b.Status)
					{
                        return -1;
					}
					else if (a.Status == b.Status)
					{
						if (a.StepData.Step < b.StepData.Step)
						{
                            return -1;
						}
						return 1;
					}
					return 1;

				});
			return li;

		}


		/// <summary>
		/// Binds one row: hides LblDesc, writes the step number in coloured markup into text 15900,
		/// fills the reward icons and sets the button by Status. Only status 0 gets a click
		/// handler. Status 1 shows a greyed button, and status 2 shows YiLing instead of the
		/// button.
		/// </summary>
		void OnSevenDayCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
		{
			Transform trans = go.transform.Find("LblDesc");
			if (trans != null)
			{
				trans.gameObject.SetActive(false);
			}
			FestivalInfoStruct f = (FestivalInfoStruct)dataElement;
			UILabel lbl = go.transform.Find("Name").GetComponent<UILabel>();
            lbl.text = string.Format(UICommon.GetTextName(15900), " [87f34b]" + f.StepData.Step + " [-]");

            UILabel lblProgress = go.transform.Find("lblProgress").GetComponent<UILabel>();
            lblProgress.text = string.Empty;

			FilltItem(UIDataMgr.Ins.PrefectSelf.GetRewardByRewardID(f.StepData.RewardID), go.transform.Find("Items").gameObject);

			GameObject btnReceive = go.transform.Find("GetBtn").gameObject;

            GameObject alreadyGet = go.transform.Find("YiLing").gameObject;

		    UISprite getBgImg = btnReceive.transform.Find("Background").GetComponent<UISprite>();
			UILabel getBtnLbl = btnReceive.transform.Find("Label").GetComponent<UILabel>();
			// The handler is cleared first so a row bound earlier as claimable does not keep
			// OnGetRewardClick.
			UIEventListener.Get(btnReceive).onClick  = null;
			if (f.Status == 0)
                {
                    btnReceive.SetActive(true);
                    alreadyGet.SetActive(false);
				UIEventListener.Get(btnReceive).onClick = OnGetRewardClick;
				getBgImg.spriteName = "LingQuAnNiu";
				getBtnLbl.text = UICommon.GetTextName(458);
                UICommon.SetLabelEffectNewVer(getBtnLbl, LabType.ButtonNoramlLabelGradient);
			}
			else if (f.Status == 1)
			{
                    btnReceive.SetActive(true);
                    alreadyGet.SetActive(false);
				getBgImg.spriteName = "AnNiuHui";
				getBtnLbl.text = UICommon.GetTextName(458);
                UICommon.SetLabelEffectNewVer(getBtnLbl, LabType.GreyLabelGradient);
			}
			else
			{
                    btnReceive.SetActive(false);
                    alreadyGet.SetActive(true);
			}
			ButtonManager.Remove(btnReceive);
			ButtonManager.Add(btnReceive, f);
		}



        /// <summary>
        /// Walks the table in its own order and keeps the first five entries whose status is not 2,
        /// and only then sorts them. Which five appear therefore depends on table order, not on the
        /// sort.
        /// </summary>
        private List<CrazyDiamondData> GetDiamonData()
        {
            List<CrazyDiamondData> data = ViSealedXMLDB<CrazyDiamondDatas>.GetData(0).DataList;
            List<CrazyDiamondData> dataList = new List<CrazyDiamondData>();
            for (int i = 0; i < data.Count; i++)
            {
                if (dataList.Count == 5)
                {
                    break;
                }
                if (UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(data[i].ID)!=2)
                {
                    dataList.Add(data[i]);
                }
            }
            dataList.Sort(SortDiamond);
            return dataList;
        }
        /// <summary>
        /// Remaps status 0 to 2 and status 2 to 3, while 1 stays 1, so claimable entries (1) come
        /// first, then 0, then received (2). Ties are broken by ascending ID. For example, x with
        /// status 0 (becomes 2) against y with status 1 gives 2 - 1 = 1, so y sorts first.
        /// </summary>
        int SortDiamond(CrazyDiamondData x, CrazyDiamondData y)
        {
            astatus = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(x.ID);
            bstatus = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(y.ID);
            if (astatus == 0)
            {
                astatus = 2;
            }
            else if (astatus == 2)
            {
                astatus = 3;
            }
            if (bstatus == 0)
            {
                bstatus = 2;
            }
            else if (bstatus == 2)
            {
                bstatus = 3;
            }
            if (astatus == bstatus)
            {
                return x.ID - y.ID;
            }
            return astatus - bstatus;
        }
        /// <summary>
        /// Scratch fields shared by SortDiamond and ListSort; each comparison overwrites both.
        /// </summary>
        private int astatus;
        private int bstatus;


        /// <summary>
        /// Binds a type 35 row: shows Note, shows progress only when data.Progress is above 0, and
        /// builds the icons from the three reward slots. State 1 makes the button claimable, state
        /// 0 greys it with text 90300150, and any other state shows YiLing.
        /// </summary>
        void OnDiamonCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
        {
            Transform trans = go.transform.Find("LblDesc");
            if (trans != null)
            {
                trans.gameObject.SetActive(false);
            }

            CrazyDiamondData data = (CrazyDiamondData)dataElement;
            go.SetActive(true);
            UILabel lbl = go.transform.Find("Name").GetComponent<UILabel>();
            lbl.text = data.Note;
            StatusData = UIDataMgr.Ins.PrefectSelf.GetReceiveStatueData(data.ID);
            UILabel lblProgress = go.transform.Find("lblProgress").GetComponent<UILabel>();

            lblProgress.text = string.Empty;

            if (data.Progress > 0)
            {
                // Text 143 receives the current progress and the target. When State is 1, the
                // current value is wrapped in green markup. For example, current 4 with target 10
                // at State 0 passes "4" and 10 unchanged.
                lblProgress.text = string.Format(UICommon.GetTextName(143), (StatusData.State.Value == 1 ? UICommon.GreenStr + StatusData.Progress.Value + "[-]" : StatusData.Progress.Value + string.Empty), data.Progress);
            }

            // items is a shared list, so it is emptied before the three SetItem calls, and
            // FilltItem consumes it right away.
            this.items.Clear();

            SetItem(data.Item1, data.Type1, data.Num1);
            SetItem(data.Item2, data.Type2, data.Num2);
            SetItem(data.Item3, data.Type3, data.Num3);
           
            FilltItem(items, go.transform.Find("Items").gameObject);

            // Gives this row's Di content a fixed detection rect, which the rect detection turned
            // on for type 35 in SetList works with.
            go.transform.Find("Di").GetComponent<UIDragPanelOptimiseContent>().detectRect
                = new UnityEngine.Rect(-40f, 24f, 80f, 80f);

            GameObject btnReceive = go.transform.Find("GetBtn").gameObject;

            GameObject alreadyGet = go.transform.Find("YiLing").gameObject;

            UISprite getBgImg = btnReceive.transform.Find("Background").GetComponent<UISprite>();
            UILabel getBtnLbl = btnReceive.transform.Find("Label").GetComponent<UILabel>();
            UIEventListener.Get(btnReceive).onClick = null;

            if (StatusData.State.Value == 1)
            {
                btnReceive.SetActive(true);
                alreadyGet.SetActive(false);
                UIEventListener.Get(btnReceive).onClick = OnGetDiamondRewardClick;
                getBgImg.spriteName = "LingQuAnNiu";
                getBtnLbl.text = UICommon.GetTextName(458);
                UICommon.SetLabelEffectNewVer(getBtnLbl, LabType.ButtonNoramlLabelGradient);
            }
            else if (StatusData.State.Value == 0)
            {
                btnReceive.SetActive(true);
                alreadyGet.SetActive(false);
                getBgImg.spriteName = "AnNiuHui";
                getBtnLbl.text = UICommon.GetTextName(90300150);
                UICommon.SetLabelEffectNewVer(getBtnLbl, LabType.GreyLabelGradient);
            }
            else
            {
                btnReceive.SetActive(false);
                alreadyGet.SetActive(true);
            }
            // Remove before Add so rebinding a row replaces its entry instead of throwing.
            DiamondManager.Remove(btnReceive);
            DiamondManager.Add(btnReceive, data);
        }

        /// <summary>
        /// Slots with id 0 are skipped, so a reward with only two filled slots adds two entries to
        /// items.
        /// </summary>
        void SetItem(int id, int type, int num)
        {
            if (id != 0)
            {
                item.ID = id;
                item.Num = num;
                item.Type = type;
                items.Add(item);
            }
        }

        /// <summary>
        /// Same status rules and ordering as GetSevenData, except each step is compared with the
        /// player's Level instead of the login day.
        /// </summary>
        private List<FestivalInfoStruct> GetLevelData()
		{
			List<FestivalInfoStruct> li = new List<FestivalInfoStruct>();

			for (int i = 0; i < CurrentData.Steps.Count; i++)
			{
				if (CurrentData.Steps[i].Step > Player.LocalPlayer.Property.Level.Value)
				{
                    li.Add(new FestivalInfoStruct { StepData = CurrentData.Steps[i], Status = 1 });//不可领取
				}
				else if (IsGet(CurrentData.ID, CurrentData.Steps[i].Step))
				{
                    li.Add(new FestivalInfoStruct { StepData = CurrentData.Steps[i], Status = 2 });//已领取
				}
				else
				{
                    li.Add(new FestivalInfoStruct { StepData = CurrentData.Steps[i], Status = 0 });//可领取
				}
			}

			li.Sort(
				delegate(FestivalInfoStruct a, FestivalInfoStruct b)
				{
					if (a.Status < b.Status)
					{
                        return -1;
					}
					else if (a.Status == b.Status)
					{
						if (a.StepData.Step < b.StepData.Step)
						{
                            return -1;
						}
						return 1;
					}
					return 1;

				});
            return li;
		}

        /// <summary>
        /// Matches OnSevenDayCallBack except for the name text (16900), the locked-step button text
        /// (90300150) and the default click handler.
        /// </summary>
        protected void OnLevRewardCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
        {
            FestivalInfoStruct f = (FestivalInfoStruct)dataElement;

            Transform trans = go.transform.Find("LblDesc");
            if (trans != null)
            {
                trans.gameObject.SetActive(false);
            }

            UILabel lbl = go.transform.Find("Name").GetComponent<UILabel>();

            lbl.text = string.Format(UICommon.GetTextName(16900), " [87f34b]" + f.StepData.Step + " [-]");
            UILabel lblProgress = go.transform.Find("lblProgress").GetComponent<UILabel>();
            lblProgress.text = string.Empty;

            FilltItem(UIDataMgr.Ins.PrefectSelf.GetRewardByRewardID(f.StepData.RewardID), go.transform.Find("Items").gameObject);

            GameObject btnReceive = go.transform.Find("GetBtn").gameObject;
            GameObject alreadyGet = go.transform.Find("YiLing").gameObject;

            UISprite getBgImg = btnReceive.transform.Find("Background").GetComponent<UISprite>();
            UILabel getBtnLbl = btnReceive.transform.Find("Label").GetComponent<UILabel>();
            // Every row first gets the sound-only handler, so a locked button still gives click
            // feedback. Status 0 then replaces it with OnGetRewardClick.
            UIEventListener.Get(btnReceive).onClick = OnGetNoRewardClick;
            if (f.Status == 0)
            {
                btnReceive.SetActive(true);
                alreadyGet.SetActive(false);
                UIEventListener.Get(btnReceive).onClick = OnGetRewardClick;
                getBgImg.spriteName = "LingQuAnNiu";
                getBtnLbl.text = UICommon.GetTextName(458);
                UICommon.SetLabelEffectNewVer(getBtnLbl, LabType.ButtonNoramlLabelGradient);
            }
            else if (f.Status == 1)
            {
                btnReceive.SetActive(true);
                alreadyGet.SetActive(false);
                getBgImg.spriteName = "AnNiuHui";
                getBtnLbl.text = UICommon.GetTextName(90300150);
                UICommon.SetLabelEffectNewVer(getBtnLbl, LabType.GreyLabelGradient);
            }
            else
            {
                btnReceive.SetActive(false);
                alreadyGet.SetActive(true);
            }
            ButtonManager.Remove(btnReceive);
            ButtonManager.Add(btnReceive, f);
        }

        /// <summary>
        /// The sort is applied to the list returned by Datas itself, not to a copy made here.
        /// </summary>
        private List<FestivalSelf> GetSelfUpData()
        {
            List<FestivalSelf> Data = ViSealedXMLHashDB<FestivalSelf, FestivalSelfDataCollect>.Datas;

            Data.Sort(this.ListSort);

            return Data;
        }

        /// <summary>
        /// Same ordering as SortDiamond: status 1 first, then 0, then 2, with ties by ascending ID.
        /// </summary>
        int ListSort(FestivalSelf x, FestivalSelf y)
        {

            astatus = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(x.ID);
            bstatus = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(y.ID);
            if (astatus == 0)
            {
                astatus = 2;
            }
            else if (astatus == 2)
            {
                astatus = 3;
            }
            if (bstatus == 0)
            {
                bstatus = 2;
            }
            else if (bstatus == 2)
            {
                bstatus = 3;
            }
            if (astatus == bstatus)
            {
                return x.ID - y.ID;
            }
            return astatus - bstatus;

        }

        /// <summary>
        /// Status 0 shows text 15396 greyed. Status 1 shows text 15396 on the normal sprite, with
        /// the label gradient zeroed before the effect is applied. Any other status shows text 461
        /// greyed.
        /// </summary>
        void SetButtonStatue(GameObject go, int statue)
        {
            UILabel lab = UnityAssisstant.GetChild(go, "Label").GetComponent<UILabel>();
            UISprite spr = UnityAssisstant.GetChild(go, "Background").GetComponent<UISprite>();

            if (statue == 0)
            {
                lab.text = UICommon.GetTextName(15396);
                UICommon.SetButtonSpr(go, ButtonType.Gray);
                spr.spriteName = "AnNiuHui";

                UICommon.SetLabelEffectNewVer(lab, LabType.GreyLabelGradient);
            }
            else if(statue==1)
            {
                lab.text = UICommon.GetTextName(15396);
                spr.spriteName = "LingQuAnNiu";
                lab.gradientTop = new Color(0,0,0,0);
                lab.gradientBottom = new Color(0, 0, 0, 0);
                UICommon.SetLabelEffectNewVer(lab, LabType.ButtonNoramlLabelGradient);
            }
            else
            {
                lab.text = UICommon.GetTextName(461);
                UICommon.SetButtonSpr(go, ButtonType.Gray);
            }

        }

        /// <summary>
        /// Binds a type 66 row, and null entries are skipped. OnClickReceive is attached in every
        /// state. Status 2 is handled by hiding the button and showing YiLing instead.
        /// </summary>
        void OnSelfUpCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
        {
            FestivalSelf info = (FestivalSelf)dataElement;
            if (info == null)
            {
                return;
            }
            Transform trans = go.transform.Find("LblDesc");
            if (trans != null)
            {
                trans.gameObject.SetActive(false);
            }
            GameObject tempGo;

            //名称
            UILabel name = UnityAssisstant.GetChild(go, "Name").GetComponent<UILabel>();
            name.text = info.Name;
            name.enabled = true;

            name = UnityAssisstant.GetChild(go, "lblProgress").GetComponent<UILabel>();
            name.text = info.Name1;
            name.enabled = true;
            name.gameObject.SetActive(true);
            UnityAssisstant.GetChild(go, "YiLing").GetComponent<UISprite>().enabled = true;

            //领取按钮
            tempGo = UnityAssisstant.GetChild(go, "GetBtn");

            // Remove before Add so a rebound button maps to its newest entry.
            SelfUpManager.Remove(tempGo);
            SelfUpManager.Add(tempGo, info);


            UIEventListener.Get(tempGo).onClick = OnClickReceive;

            int stateReceive = UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(info.ID);

            SetButtonStatue(tempGo, stateReceive);

            if (stateReceive == 2)
            {
                tempGo.SetActive(false);
                UnityAssisstant.GetChild(go, "YiLing").SetActive(true);
            }
            else
            {
                tempGo.SetActive(true);
                UnityAssisstant.GetChild(go, "YiLing").SetActive(false);
            }

            //物品
            tempGo = UnityAssisstant.GetChild(go, "Items");

            FilltItem(UIDataMgr.Ins.PrefectSelf.GetRewardByRewardID(info.RewardID), go.transform.Find("Items").gameObject);
            UnityAssisstant.GetChild(go, "Di").GetComponent<UISprite>().enabled = true;
        }

        /// <summary>
        /// Looks up the entry bound to this button and asks PrefectSelf to claim its reward. The
        /// indexer throws if the button was never bound.
        /// </summary>
        void OnClickReceive(GameObject go)
        {
            FestivalSelf info = SelfUpManager[go];
            UIDataMgr.Ins.PrefectSelf.GetPrefectSelfReward(info.ID);
        }

        /// <summary>
        /// For each share record of the player, finds the table rows with the same ShareID. If the
        /// row has the record's step, an entry is added and counted as finished when ReceiveState
        /// is 2. If the step is missing, the record is counted as finished and no entry is added.
        /// Example: three records with states 2, 1 and one with an unknown step give 2 finished of
        /// 3, so is_finish_all is false.
        /// </summary>
        private List<WeiXinShareInfo> GetWeiXinShareInfoList(ref bool is_finish_all)
        {
            List<ShareData> dataList = ViSealedXMLDB<ShareDatas>.GetData((int)FestivalType.ShareType).DataList;
            int data_num = dataList.Count;
            List<WeiXinShareInfo> info_list = new List<WeiXinShareInfo>();
            ShareData item;
            WeiXinShareInfo info;

            int total_num = Player.LocalPlayer.Property.SharePropertyList.Array.Count;
            int finished_num = 0;
            foreach (var it in Player.LocalPlayer.Property.SharePropertyList.Array)
            {
                for (int i = 0; i < data_num; ++i)
                {
                    item = dataList[i];
                    if ((long)it.Value.Property.TargetID.Value == item.ShareID)
                    {
                        if (item.IsExist((int)it.Value.Property.Step.Value))
                        {
                            info = new WeiXinShareInfo();
                            info.ShareDataItem = item;
                            info.ReceiveData = it.Value.Property;
                            info_list.Add(info);
                            if (it.Value.Property.ReceiveState.Value == 2)
                            {
                                finished_num ++;
                            }
                        }
                        else
                        {
                            finished_num ++;
                        }
                    }
                }
            }

            // A record with no matching table row is never counted, which keeps this false. With
            // no records at all, 0 == 0 makes it true.
            is_finish_all = total_num == finished_num;

            info_list.Sort(OnCompareWeiXinShare);

            return info_list;
        }

        /// <summary>
        /// State 1 sorts before everything else. When both are 1, or both are 0, the lower ShareID
        /// comes first. Every other pair, such as 0 against 2 or 2 against 2, returns 0 and counts
        /// as equal.
        /// </summary>
        private int OnCompareWeiXinShare(WeiXinShareInfo info1, WeiXinShareInfo info2)
        {
            if (info1.ReceiveData.ReceiveState.Value == 1 &&
                info2.ReceiveData.ReceiveState.Value != 1)
            {
                return -1;
            }
            else if (info2.ReceiveData.ReceiveState.Value == 1 &&
                     info1.ReceiveData.ReceiveState.Value != 1)
            {
                return 1;
            }
            else if (info1.ReceiveData.ReceiveState.Value == 1 &&
                     info2.ReceiveData.ReceiveState.Value == 1)
            {
                if (info1.ShareDataItem.ShareID < info2.ShareDataItem.ShareID)
                {
                    return -1;
                }
                else if (info1.ShareDataItem.ShareID > info2.ShareDataItem.ShareID)
                {
                    return 1;
                }
            }
            else if (info1.ReceiveData.ReceiveState.Value == 0 &&
                     info2.ReceiveData.ReceiveState.Value == 0)
            {
                if (info1.ShareDataItem.ShareID < info2.ShareDataItem.ShareID)
                {
                    return -1;
                }
                else if (info1.ShareDataItem.ShareID > info2.ShareDataItem.ShareID)
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Binds a share row through StaticRSTemplateView. When the record's step is found, the
        /// description and a single fixed reward item with step.RewardValue are shown. The button
        /// then follows ReceiveState: 0 is greyed with no handler, 1 is active with OnShareClick,
        /// and 2 hides it and shows State.
        /// </summary>
        void OnWeiXinShareCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, System.Object dataElement)
        {
            StaticRSTemplateView templateView = go.GetComponent<StaticRSTemplateView>();
            WeiXinShareInfo info = (WeiXinShareInfo) dataElement;
            templateView.LblName.text = "[ffe8ca]" + info.ShareDataItem.Name + "[-]";
            ShareDataStep step = info.ShareDataItem.GetStep((int)info.ReceiveData.Step.Value);
            if (step != null)
            {
                templateView.LblDesc.gameObject.SetActive(true);
                templateView.LblDesc.text = "[ffe8ca]" + step.Desc + "[-]";
                // reward
                this.items.Clear();
                SetItem(9010003, 2, step.RewardValue);
                FilltItem(items, templateView.ItemContainer);
            }
            else
            {
                templateView.LblDesc.text = string.Empty;
            }

            templateView.LblProgress.gameObject.SetActive(false);

            templateView.GetBtn.SetActive(true);
            switch (info.ReceiveData.ReceiveState.Value)
            {
                case 0:
                    templateView.State.gameObject.SetActive(false);
                    templateView.GetBtnSprite.spriteName = "AnNiuHui";
                    UICommon.SetLabelEffectNewVer(templateView.LblGetBtn, LabType.GreyLabelGradient);
                    templateView.LblGetBtn.text = "分享";
                    UIEventListener.Get(templateView.GetBtn).onClick = null;
                    // The info is bound to the button so OnShareClick can read it back with
                    // UIBindData.GetData.
                    UIBindData.AddData(templateView.GetBtn, info);
                    break;
                case 1:
                    templateView.State.gameObject.SetActive(false);
                    templateView.GetBtnSprite.spriteName = "LingQuAnNiu";
                    UICommon.SetLabelEffectNewVer(templateView.LblGetBtn, LabType.ButtonNoramlLabelGradient);
                    templateView.LblGetBtn.text = "分享";
                    UIEventListener.Get(templateView.GetBtn).onClick = OnShareClick;
                    UIBindData.AddData(templateView.GetBtn, info);
                    break;
                case 2:
                    templateView.State.gameObject.SetActive(true);
                    templateView.GetBtn.SetActive(false);
                    // Binding null clears info left from an earlier use of this row object.
                    UIBindData.AddData(templateView.GetBtn, null);
                    break;
            }
        }

        /// <summary>
        /// Reads the info bound to the button. If there is none, it logs and stops. Otherwise it
        /// switches the activity view to the share window and then refreshes that window with the
        /// info.
        /// </summary>
        void OnShareClick(GameObject go)
        {
			SoundManager.Instance.PlayUISound(UISoundNameIndicator.UISound_UI_Click);
            WeiXinShareInfo info = (WeiXinShareInfo) UIBindData.GetData(go);
            if (info == null)
            {
                HayUtil.Debug.LogError("OnShareClick, info == null");
                return;
            }
            this.activitySystemView.SwitchToChild((WndModuleDefine.WNDMODULE.WND_WeiXinShareWnd));
            AllWndInstance.Instance.WeiXinShareWnd.RefreshView(info);
        }

		/// <summary>
		/// A linear scan of the received list for a record with the same TargetID and Step. Each
		/// step of a list calls it once, so the work grows with steps times received records.
		/// </summary>
		private bool IsGet(int id, int step)
		{
		    foreach (var node in Player.LocalPlayer.Property.FestivalReceivedList.Array)
		    {
		        if((long)node.Property.TargetID.Value == id && step == node.Property.Step.Value)
                {
                    return true;
                }
		    }
			return false;
		}

		private void ClearChild(Transform tfParent)
		{
			for (int i = 0; i < tfParent.transform.childCount; i++)
			{
				Destroy(tfParent.transform.GetChild(i).gameObject);
			}
		}

		/// <summary>
		/// Detaches the current icons from the window, deactivates some of the trailing children
		/// when there are more children than items, and destroys every effect under the row's
		/// Effects sibling. It then creates one icon per item, 90 units apart at scale 0.7.
		/// goParent's parent must have an Effects child, or Find returns null and the access fails.
		/// </summary>
		private void FilltItem(List<Item> items, GameObject goParent)
		{
            for (int i = 0; i < goParent.transform.childCount; i++)
		    {
		        this.activitySystemView.RemoveItemFromWnd(goParent.transform.GetChild(i).gameObject);
		    }
			if (goParent.transform.childCount > items.Count)
			{
				for (int i = goParent.transform.childCount - items.Count; i < goParent.transform.childCount; i++)
				{
				    goParent.transform.GetChild(i).gameObject.SetActive(false);
				}
			}

		    GameObject effect = goParent.transform.parent.Find("Effects").gameObject;
            for (int i = 0; i < effect.transform.childCount; i++)
            {
                Destroy(effect.transform.GetChild(i).gameObject);
            }


			if (items != null)
			{
				for (int i = 0; i < items.Count; i++)
				{
                    // The icon at index i sits at x = 90 * i, so the third one (i = 2) is at 180.
                    // Type 106 items display "1" instead of their Num.
                    GameObject go = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(items[i]), Vector3.one * 0.7f, new Vector3(90 * i, 0, 0),
                        goParent.transform,0,0,false, string.Empty, string.Empty, string.Empty, items[i].Type == 106 ? "1" : items[i].Num.ToString());

				    optimiseContentTemp = go.GetComponent<UIDragPanelOptimiseContent>();

				    // Each icon gets a UIDragPanelOptimiseContent linked to ListRS, reusing one if
				    // the template already has it, so the icon belongs to the list's drag panel.
				    if (optimiseContentTemp != null)
				    {
                        optimiseContentTemp.uiDragPanelOptimise = this.ListRS;
                    }
				    else
				    {
				        UIDragPanelOptimiseContent content = go.AddComponent<UIDragPanelOptimiseContent>();
                        content.uiDragPanelOptimise = this.ListRS;
				    }

				    if (items[i].Type == 106)
				    {
                        UIEventListener.Get(go).onClick = _EquipInfoOnClick;
				    }
				    else
				    {
				        UIEventListener.Get(go).onClick = _ItemInfoOnClick;
				    }


                    // Highlight effects appear only for type 35 items whose Num reaches
                    // EffectAimNum, at the same x offset as the icon.
                    if (CurrentData.Type == 35 && items[i].Num >= ConstValue.EffectAimNum.Value)
                    {
                        GameObject effectTemp = Instantiate<GameObject>(effectGo);
                        effectTemp.transform.parent = effect.transform;
                        effectTemp.transform.localPosition = new Vector3(90 * i, 0, 0);
                        effectTemp.transform.localRotation = effectGo.transform.localRotation;
                        effectTemp.transform.localScale = Vector3.one;
                        effectTemp.SetActive(true);
                    }
				}
			}
		}

        /// <summary>
        /// Each of the three change handlers calls SetTargetActive and then rebuilds the list with
        /// SetList.
        /// </summary>
        private void OnWeiXinShareState(uint eventID, ViReceiveDataNode node, System.Object oldObject)
        {
            CornerMaskManager.Instance.SetTargetActive();
            this.SetList();
        }
        private void OnFestivalSelfState(uint eventID, ViStreamInt32 param0, ReceiveDataFestivalSelfStateProperty param1)
        {
            CornerMaskManager.Instance.SetTargetActive();
            this.SetList();
        }
        private void OnFestivalReceivedCallback(uint eventID, ViReceiveDataNode param0, System.Object param1)
        {
            CornerMaskManager.Instance.SetTargetActive();
            // Received-list changes also set the activity's festival receive state to 1 before the
            // rebuild.
            UIDataMgr.Ins.AcitivityBusiness.SetFestivalReceiveState(1);
            this.SetList();
        }

		/// <summary>
		/// Sends the festival ID and the step of the row bound to this button. The list updates
		/// when the change comes back through the FestivalReceivedList callback.
		/// </summary>
		private void OnGetRewardClick(GameObject go)
		{
            SoundManager.Instance.PlayButtonClickSound();
			PlayerClientCellInvoker.FestivalGetReward(Player.LocalPlayer, (uint)CurrentData.ID, (uint)ButtonManager[go].StepData.Step);
           
		}

		private void OnGetNoRewardClick(GameObject go)
		{
            SoundManager.Instance.PlayButtonClickSound();
		}

        /// <summary>
        /// Sends the ID of the CrazyDiamondData bound to this button.
        /// </summary>
        private void OnGetDiamondRewardClick(GameObject go)
        {
            SoundManager.Instance.PlayButtonClickSound();
            PlayerClientCellInvoker.FestivalSelfGetReward(Player.LocalPlayer, DiamondManager[go].ID);
        }

        void _EquipInfoOnClick(GameObject go)
        {
        }

        /// <summary>
        /// Opens the resident item data window and passes it the icon's template data and
        /// transform.
        /// </summary>
        void _ItemInfoOnClick(GameObject go)
        {
            SoundManager.Instance.PlayButtonClickSound();
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);

            UIItemTempleteData tempData = go.GetComponent<UIItemTempleteData>();
            AllWndInstance.Instance.ItemDataWndInstance.SetData(tempData, go.transform);
        }

        void DanChongClick(GameObject go)
        {
        }

        void DanChongBack(uint eventID, ViStreamInt32 param0, ReceiveDataCommonActivityProperty param1)
        {
            CornerMaskManager.Instance.SetTargetActive();
        }

        /// <summary>
        /// Shows the row's Effects only while the content overlaps the detection area, which keeps
        /// the type 35 highlight effects from showing outside it.
        /// </summary>
        public void OnRectDetect(UIDragPanelOptimiseContent content)
        {
            Transform trans = content.transform.parent.Find("Effects");
            if (trans != null)
            {
                trans.gameObject.SetActive(content.overlapping);
            }
        }
        /// <summary>
        /// Shared scratch list filled by SetItem and read by FilltItem. item is the one instance
        /// SetItem fills before each add.
        /// </summary>
        private List<Item> items = new List<Item>();
        private Item item = new Item();

}
