/*
 * Share panel that shows the reward for the current share step and offers two share buttons.
 * RefreshView stores the target id in the static TargetID, which both buttons later send. Without
 * an SDK or PHP login, the buttons claim the reward directly and close the panel.
 */
using UnityEngine;

public class UIWeiXinShareWndComp : BaseSubPanelComp
{
	public UITableHorizontal DescContainerTable;

	public UILabel LblDesc;

	public UISprite CostIcon;

	public GameObject WinXinFriendBtn;

	public GameObject WinXinFriendCircleBtn;

	public GameObject Mask;

	/// <summary>
	/// Static, so it holds the last id set by RefreshView across all instances.
	/// </summary>
	public static int TargetID = 0;

	public override void AddReference()
	{
		base.AddReference();
	}

	public void RefreshView(WeiXinShareInfo info)
	{
		if (LblDesc != null && info != null)
		{
			TargetID = (int)info.ReceiveData.TargetID.Value;
			// A missing step logs an error and leaves the label unchanged.
			ShareDataStep step = info.ShareDataItem.GetStep((int)info.ReceiveData.Step.Value);
			if (step != null)
			{
				LblDesc.text = string.Format("分享成功立即获得 {0}", step.RewardValue);
				DescContainerTable.repositionNow = true;
			}
			else
			{
				HayUtil.Debug.LogError("UIWeiXinShareWndComp,step == null,Step:" + info.ReceiveData.Step.Value + " ShareID:" + info.ShareDataItem.ShareID);
			}
		}
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
		UIEventListener.Get(this.Mask).onClick = new UIEventListener.VoidDelegate(this.OnMaskClick);
		UIEventListener.Get(this.WinXinFriendBtn).onClick = new UIEventListener.VoidDelegate(this.OnWinXinFriendBtnClick);
		UIEventListener.Get(this.WinXinFriendCircleBtn).onClick = new UIEventListener.VoidDelegate(this.OnWinXinFriendCircleBtnClick);
	}

	private void OnWinXinFriendCircleBtnClick(GameObject go)
	{
        // With an SDK or PHP login the share goes through ShareToWX, with 1 for this button and 0
        // for the friend button; otherwise the reward is requested at once and the window closed.
        if (SdkManagerNew.Instance.HasSdk() || SdkManagerNew.Instance.IsLoginByPhp())
		{
			SdkManagerNew.Instance.ShareToWX(1);
		}
		else
		{
			PlayerClientCellInvoker.GainShareReward(Player.LocalPlayer, TargetID);
			OnMaskClick(null);
		}
	}

	private void OnWinXinFriendBtnClick(GameObject go)
	{
        if (SdkManagerNew.Instance.HasSdk() || SdkManagerNew.Instance.IsLoginByPhp())
		{
			SdkManagerNew.Instance.ShareToWX(0);
		}
		else
		{
			PlayerClientCellInvoker.GainShareReward(Player.LocalPlayer, TargetID);
			OnMaskClick(null);
		}
	}

	/// <summary>
	/// Goes back through the parent controller, which closes this panel.
	/// </summary>
	private void OnMaskClick(GameObject go = null)
	{
		Controller.GetParent().Back();
	}
}
