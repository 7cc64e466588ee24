/*
 * Lists the trial's reward tiers, one pooled row per entry in RewardList, and lets the player
 * claim one tier or every claimable tier. AddReference sets the title and button handlers through
 * Init, then builds the rows through FillContent. Each row's look depends on the current
 * activity's XiTongType (1 or 3) and on GetReciveStatue for that row. Claims go through
 * TrialDataNew.RequestReward after RewardNum is set. While AddEventListener's subscription is
 * live, each change to the player's trial property list plays a sound and rebuilds the rows, until
 * RemoveEventListener ends it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrailRewardCpt : BaseSubPanelComp
{
	//标题
	public UILabel _titLab;	
	//模版
	public GameObject _templete;
	//父容器
	public GameObject _parent;
	//退出按钮
	public GameObject _exitBtn;
	//领取全部按钮
	public GameObject _reciveBtn;
	//两个图集
	private UIAtlas _normal;
	private UIAtlas _gray;
	//两个item的间隙
	private readonly int _gap = -152;
	/// <summary>
	/// Row pool kept across refreshes; rows are reused by index, and new ones are created only when
	/// the list grows.
	/// </summary>
	private List<GameObject> _itemList = new List<GameObject>(); 
	/// <summary>
	/// Handle for the trial property subscription; calling End in RemoveEventListener detaches it.
	/// </summary>
	private ViAsynCallback<ViReceiveDataNode , object> _ResValueCallback = new ViAsynCallback<ViReceiveDataNode , object>(); 

	public override void AddReference()
	{
		base.AddReference();
		
		Init();
		FillContent();
	}
	
	public override void AddEventListener()
	{
		base.AddEventListener();
		Player.LocalPlayer.Property.TrialPropertyList.CallbackList.Attach(_ResValueCallback, _OnResValueCallBack);
	}
	
	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
		_ResValueCallback.End();
	}
	
	public override void Show()
	{
		base.Show();
	}
	
	public override void Hide()
	{
		base.Hide();
	}	
	
	/// <summary>
	/// Fetched on first access and cached in _normal.
	/// </summary>
	private UIAtlas _normalAtlas
	{
		get
		{
			if(_normal == null)
			{
				_normal = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Common);
			}
			return _normal;
		}
	}
	
	private UIAtlas _grayAtlas
	{
		get
		{
			if(_gray == null)
			{
				_gray = AtlasResourceManager.Instance.GetGrayAtlas(AtlasEnum.Common);
			}
			return _gray;
		}
	}
	
	/// <summary>
	/// 将逻辑与Unity3d窗体相关联
	/// </summary>
	private void Init()
	{
		// Only types 1 and 3 set a title; any other value leaves the label text unchanged.
		switch (UIDataMgr.Ins.ActivityDataNew.CurActivity.XiTongType)
        {
            case 1:
		        _titLab.text = _GetTextName(15211);		
                break;
            case 3:
                 _titLab.text = _GetTextName(76043);		
                break;
        }

		UIEventListener.Get(_exitBtn).onClick = OnClickExit;
		UIEventListener.Get(_reciveBtn).onClick = OnClickReciveAll;
        // Clicking the dark background also closes the window.
        UIEventListener.Get(this.transform.Find("Background/Black").gameObject).onClick = OnClickExit;

		GetElement<UILabel>(_reciveBtn, "Label").text = _GetTextName(503);
	}
	
	/// <summary>
	/// 填充奖励列表
	/// </summary>
	private void FillContent()
	{
		_templete.SetActive(false);
		// Hides every pooled row first, so rows past the current list length stay hidden after the
		// list shrinks.
		for(int i = 0 ; i < _itemList.Count ; i++)
		{
			_itemList[i].SetActive(false);
		}
		//初始化UI列表
		GameObject rowObj;
		for(int i = 0 ; i < UIDataMgr.Ins.TrialDataNew.RewardList.Count ; i++)
		{
			if(i < _itemList.Count)
			{
				rowObj = _itemList[i];
			}
			else
			{
				rowObj = GameObject.Instantiate(_templete) as GameObject;
				_itemList.Add(rowObj);
			}
			
			// The row name is its index. OnClickReciveOne parses it back from the button's parent,
			// so the claim button must stay a direct child of the row and the name must not
			// change.
			rowObj.name = i + "";
			rowObj.transform.parent = _parent.transform;
			rowObj.transform.localScale = Vector3.one;
			rowObj.transform.localEulerAngles = Vector3.zero;
			rowObj.transform.localPosition = new Vector3(0 , _gap * i , 0);
			rowObj.SetActive(true);
			FillItem(rowObj , i);
		}
		UILabel btnlabel = GetElement<UILabel>(_reciveBtn , "Label");
		// When no boxes can be claimed, the claim-all button is greyed and its effect is hidden;
		// clicks still reach OnClickReciveAll, which then shows a notice.
		if(UIDataMgr.Ins.TrialDataNew.CanGetBoxNum == 0)
		{
			GetElement<UISprite>(_reciveBtn , "Background").spriteName = "AnNiuHui";
			UICommon.SetLabelEffectNewVer(btnlabel, LabType.GreyLabelGradient);
		}
		else
		{
			GetElement<UISprite>(_reciveBtn , "Background").spriteName = "LingQuAnNiu";
            UICommon.SetLabEffectByType(btnlabel, LabType.Button);
		}
		GetGo(_reciveBtn, "Effect_Anniu").SetActive(UIDataMgr.Ins.TrialDataNew.CanGetBoxNum == 0 ? false : true );
	}
	
	private void FillItem(GameObject go , int index)
	{
		TrialReward reward = UIDataMgr.Ins.TrialDataNew.RewardList[index];
		GameObject leftPart = GetGo(go , "DaLuoJinChi");
		GameObject rightPart = GetGo(go , "LingShouGu");
		switch (UIDataMgr.Ins.ActivityDataNew.CurActivity.XiTongType)
        {
            case 1:
		        leftPart.SetActive(true);
                rightPart.SetActive(false);
                int cur_id = UIDataMgr.Ins.ActivityDataNew.CurActivity.XiTongType;
                UILabel criticLabel = GetElement<UILabel>(leftPart , "CriticWord");
                criticLabel.text = _GetTextName(15212);

                criticLabel = GetElement<UILabel>(leftPart, "CriticNum");
                if (cur_id == 1)
                {
                    criticLabel.text = UICommon.GetFormateNumStr(reward.DamageNum);
                }
                else
                {
                    criticLabel.text = UICommon.GetFormateNumStr(reward.DamageNum);
                }
                	
                Transform tran = leftPart.transform.Find("Items/Item");
                // Type 1 shows a single item, consume id 900003, labelled with the tier's
                // RewardNum.
                GameObject item = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(900003, 1, 0, string.Empty),
                       Vector3.one * 0.73f, Vector3.zero, tran, 0, 0, false, string.Empty, string.Empty, string.Empty
                       , UICommon.GetFormateNumStr(reward.RewardNum), null, false);

                UIEventListener.Get(item).onClick = _ItemInfoOnClick;
                item.AddComponent<UIDragScrollView>().scrollView = this.transform.Find("Panel").GetComponent<UIScrollView>();
                break;
            case 3:
                leftPart.SetActive(false);
                rightPart.SetActive(true);
                criticLabel = GetElement<UILabel>(rightPart, "TimeWord");
                criticLabel.text = _GetTextName(76044);

                criticLabel = GetElement<UILabel>(rightPart, "TimeNum");
                criticLabel.text = string.Format(_GetTextName(15052), UICommon.GetFormateNumStr(reward.DamageNum));

                GameObject itemsObj = GetGo(rightPart, "Items");
                List<GameObject> itemList = UnityAssisstant.GetChildren(itemsObj, "Item");
                int curshowrewardid = UIDataMgr.Ins.TrialDataNew.CurTrial.ShowId;
                // Type 3 looks up the tier's RewardId in reward table 0 and places its j-th item
                // under the j-th Item child, so that row prefab needs at least as many Item
                // children as the reward has items.
                for (int i = 0; i < ViSealedXMLDB<RewardDatalist>.GetData(0).missionList.Count; i++)
                {
                    RewardData rdata = ViSealedXMLDB<RewardDatalist>.GetData(0).missionList[i];
                    if (rdata.ID == reward.RewardId)
                    {
                        for(int j = 0; j < rdata.Items.Count;j++)
                        {
                            GameObject itemgo = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(rdata.Items[j]),
                       Vector3.one * 0.73f, Vector3.zero, itemList[j].transform, 0, 0, false, string.Empty, string.Empty, string.Empty
                       , rdata.Items[j].Num.ToString(), null, false);
                            UIEventListener.Get(itemgo).onClick = _ItemInfoOnClick;
                            itemgo.AddComponent<UIDragScrollView>().scrollView = this.transform.Find("Panel").GetComponent<UIScrollView>();
                        }
                        break;
                    }
                }
                break;
        }
		
		//提取领取按钮
		GameObject btn = GetGo(go , "Button");
		UIEventListener.Get(btn).onClick = OnClickReciveOne;
		UILabel label = GetElement<UILabel>(btn , "Label");
		// State 1 shows a grey button and state 2 a claim button; any other state hides the button
		// and shows the HasGet mark.
		int state = UIDataMgr.Ins.TrialDataNew.GetReciveStatue(reward , index);
		UISprite btnSprite = GetElement<UISprite>(btn , "Background");
		if(state == 1)
		{
			btn.gameObject.SetActive(true);
			go.transform.Find("HasGet").gameObject.SetActive(false);
			label.text = _GetTextName(15210);
			btnSprite.spriteName = "AnNiuHui";
            UICommon.SetLabEffectByType(label, LabType.GreyButton);
		}
		else if(state == 2)
		{
			btn.gameObject.SetActive(true);
			go.transform.Find("HasGet").gameObject.SetActive(false);
			label.text = _GetTextName(458);
			btnSprite.spriteName = "LingQuAnNiu";
            UICommon.SetLabEffectByType(label, LabType.Button);
		}
		else
		{
			btn.gameObject.SetActive(false);
			go.transform.Find("HasGet").gameObject.SetActive(true);
		}
	}
	
	private void OnClickExit(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollCloseSound();
		cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TrailReward, true);
	}
	
	private void OnClickReciveAll(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollOpenSound();
		if(UIDataMgr.Ins.TrialDataNew.CanGetBoxNum == 0)
		{
			cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
			AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(357));
			return;
		}
		// RewardNum is set before the request, and -1 is passed in place of a row index for the
		// claim-all request.
		UIDataMgr.Ins.TrialDataNew.RewardNum = UIDataMgr.Ins.TrialDataNew.AllRewardNum;
		UIDataMgr.Ins.TrialDataNew.RequestReward(-1);
	}
	
	private void OnClickReciveOne(GameObject go)
	{
		SoundManager.Instance.PlayBtnScrollOpenSound();
		int Index = int.Parse(go.transform.parent.name);
		TrialReward reward = UIDataMgr.Ins.TrialDataNew.RewardList[Index];
		int state = UIDataMgr.Ins.TrialDataNew.GetReciveStatue(reward , Index);
		// States 1 and 3 do nothing; any other state, including 2, sends a claim for this row
		// using its own RewardNum.
		if(state == 1)
		{
			return;
		}
		else if(state == 3)
		{
			return;
		}
		UIDataMgr.Ins.TrialDataNew.RewardNum = reward.RewardNum;
		UIDataMgr.Ins.TrialDataNew.RequestReward(Index);
	}
	
	/// <summary>
	/// 回调
	/// </summary>
	private void _OnResValueCallBack(uint eventID , ViReceiveDataNode node, object oldObject)
	{
		//只有音效没有动画
		if (AudioClipManager.AudioClipManagerIsWaitReady)
		{
			// While the audio manager is waiting to be ready, the callback returns early, so
			// neither the sound nor the row refresh happens.
			return;
		}
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[40], 150, 1f);
		// Rebuilds all rows from the pool, so button states follow the new data.
		FillContent();
	}
	
	private void _ItemInfoOnClick(GameObject go)
	{
		SoundManager.Instance.PlayButtonClickSound();
		cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);
		// Passes the clicked item's own template data and transform to the item detail window.
		UIItemTempleteData itemData = go.GetComponent<UIItemTempleteData>();
		AllWndInstance.Instance.ItemDataWndInstance.SetData(itemData, go.transform);
	}
}
