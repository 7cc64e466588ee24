/*
 * Shows one mail in detail: title, sender, send time, and a body built from a mail template filled
 * with the mail's parameters, plus a scrolling list of reward items. The get and delete buttons
 * send DealMail requests and remember which operation is pending. The player's mail-list callback
 * then refreshes the stored mail and either greys the get button or closes the window.
 * AddReference must run before AddEventListener, and SetMailData needs the references AddReference
 * finds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMailDataComponent : BaseSubPanelComp
{
    /// <summary>
    /// Operation codes sent to DealMail and kept in _curDealMailType, so the mail callback knows
    /// which request it is answering.
    /// </summary>
    private const int MailOpAccept = 2;
    private const int MailOpDelete = 3;
    /// <summary>
    /// Reward items of this type show an amount of 1 and open the equipment click handler instead
    /// of the item info window.
    /// </summary>
    private const int SingleCountItemType = 106;

    private GameObject _backBtn;

    private MailProperty _mail;

    protected UIDragPanelOptimise _rewardPanel;

    private GameObject _getBtn;

    private GameObject _deleteBtn;

    private GameObject _tipPanel;

    private GameObject _tipConfirmBtn;

    private GameObject _tipCancelBtn;

    private GameObject _tipBackBtn;

    private GameObject _mShader;
    private GameObject _mTipShader;

    private ViAsynCallback<ViReceiveDataNode, object> _MailCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    private List<ConsumeItems> _rewardItems = new List<ConsumeItems>();
    private Dictionary<int, UIIconTemplete> _rewardItemIcons = new Dictionary<int, UIIconTemplete>();

    /// <summary>
    /// Holds MailOpAccept or MailOpDelete while a request is pending; it is 0 before the first
    /// request and -1 after the callback has handled one.
    /// </summary>
    private int _curDealMailType;

    public UIMailDataComponent()
    {

    }

    public override void Show()
    {
        base.Show();
        
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

       // Every path here must exist in the prefab, or the .gameObject or GetComponent access on
       // the missing child throws.
       _backBtn = transform.Find("AnchorCenter/BackBtn").gameObject;

       _rewardPanel = transform.Find("AnchorCenter/MailData/RewardPanel").GetComponent<UIDragPanelOptimise>();
       _rewardPanel.DragEffect = UIDragPanelOptimise.DragEffectType.ConstrainGC;
       _rewardPanel.transform.Find("gc").GetComponent<UIGridContainer>().PerCount = 1;
       _getBtn = transform.Find("AnchorCenter/GetBtn").gameObject;
       _deleteBtn = transform.Find("AnchorCenter/DeleteBtn").gameObject;
       _tipPanel = transform.Find("AnchorCenter/TipPanel").gameObject;
       _tipConfirmBtn = transform.Find("AnchorCenter/TipPanel/ConfirmBtn").gameObject;
       _tipCancelBtn=transform.Find("AnchorCenter/TipPanel/CancelBtn").gameObject;
       _tipBackBtn=transform.Find("AnchorCenter/TipPanel/BackBtn").gameObject;
       _mShader = transform.Find("Shader").gameObject;
       _mTipShader = transform.Find("AnchorCenter/TipPanel/Shader").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(_getBtn).onClick = _GetBtnOnClick;
        UIEventListener.Get(_deleteBtn).onClick = _DeleteBtnOnClick;
        UIEventListener.Get(_tipConfirmBtn).onClick = _TipConfirmBtnOnClick;
        UIEventListener.Get(_tipCancelBtn).onClick = _TipCancelBtnOnClick;
        UIEventListener.Get(_tipBackBtn).onClick = _TipCancelBtnOnClick;
        // Clicking the dimmed backgrounds acts like the matching back or cancel button.
        UIEventListener.Get(_mShader).onClick = _BackBtnOnClick;
        UIEventListener.Get(_mTipShader).onClick = _TipCancelBtnOnClick;

        // Listens to every change of the player's mail list, not only this mail;
        // RemoveEventListener ends the listener.
        Player.LocalPlayer.Property.MailList.CallbackList.Attach(_MailCallback, _OnMailCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        _MailCallback.End();
    }

    private void _BackBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1);
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MailData,true);
    }

    public void SetMailData(MailProperty mail)
    {
        _mail = mail;

        // The mail's Context holds its parameters separated by '|'; for example "A|500" gives {0}
        // = A and {1} = 500.
        string[] tmpArray = mail.Context.Split('|');
        // The title, sender and text templates are joined with '|' so the placeholders in all
        // three are filled in one pass.
        string str = MailDataManager.Instance.GetData((uint)mail.MailID).MailTitle + "|" + MailDataManager.Instance.GetData((uint)mail.MailID).Sender + "|" + MailDataManager.Instance.GetData((uint)mail.MailID).MailText;

        for (int i = 0; i < tmpArray.Length; i++)
        { 
            str = str.Replace("{"+i.ToString()+"}", tmpArray[i]); 
        }

        // The joined string is split back into title, sender and text, so the parts line up only
        // while none of them contains '|'.
        string[] strArray = str.Split('|');

        UILabel Title = transform.Find("AnchorCenter/MailData/Title").GetComponent<UILabel>();
        Title.text = strArray[0];

        UILabel Sender = transform.Find("AnchorCenter/MailData/Sender").GetComponent<UILabel>();
        // The sender label uses its own format text, with {0} replaced by the filled-in sender.
        Sender.text = _GetTextName(427);     
        Sender.text = Sender.text.Replace("{0}", strArray[1]);

        UILabel Time = transform.Find("AnchorCenter/MailData/Time").GetComponent<UILabel>();
        DateTime time = ViTickCount.Date((long)mail.SendTime);

        // Single-digit minutes are padded, so 5 becomes "05"; the other date fields go into format
        // text 431 unpadded.
        string str1= time.Minute.ToString();
        if (time.Minute / 10 == 0)
        { 
            str1="0"+str1; 
        }
        Time.text = string.Format(_GetTextName(431), time.Year, time.Month, time.Day, time.Hour, str1);

        UILabel Content = transform.Find("AnchorCenter/MailData/ContentPanel/Content").GetComponent<UILabel>();
        Content.text = strArray[2];
        // Sizes the content collider to the label and centres it half the width to the right and
        // half the height down from the label's origin.
        Content.GetComponent<BoxCollider>().size = new Vector3(Content.width, Content.height, 1);
        Content.GetComponent<BoxCollider>().center = new Vector3(Content.width / 2, -Content.height / 2, 0);

        _rewardItems.Clear();
        // RewardStr lists items separated by ';', each written as type,id,count; for example
        // "1,1001,5" gives type 1, id 1001 and count 5. Each entry needs three numeric fields, or
        // the Convert calls throw.
        if (mail.RewardStr != string.Empty)
        {
            string[] itemStr = mail.RewardStr.Split(';');
            for (int i = 0; i < itemStr.Length; i++)
            {
                string[] itemFields = itemStr[i].Split(',');
                ConsumeItems item = new ConsumeItems();
                item.ItemType = Convert.ToByte(itemFields[0]);

                int itemID = ItemStruct.GetItemIdByType(Convert.ToInt32(itemFields[1]),  item.ItemType);
                item.ItemID = Convert.ToUInt64(itemFields[1]);
                item.ItemCount = Convert.ToUInt32(itemFields[2]);
                _rewardItems.Add(item);
            }
        }
        else
        { 
            _getBtn.SetActive(false); 
        }

        // With no reward items, the reward label and get button hide and only the delete button
        // stays, at a fixed position.
        if (_rewardItems.Count == 0)
        {
            transform.Find("AnchorCenter/MailData/RewardLabel").gameObject.SetActive(false);
            _getBtn.SetActive(false);
            _deleteBtn.transform.localPosition = new Vector3(0, -201, 0);
        }
        else
        { 
            _rewardPanel.Begin(_rewardItems, _OnRefreshRewardItemCallback, 5); 
        }

        // ReadState 2 is the state in which the get button refuses and deletion is allowed, so the
        // button starts greyed.
        if (mail.ReadState == 2)
        {
            _SetGetBtnDisabled();
        }
    }

    /// <summary>
    /// Called by the reward panel for each cell it fills. It hides the cell's own Name, Icon, Frame
    /// and Amount children and builds a new item template under RewardBtn at 0.81 scale.
    /// </summary>
    protected void _OnRefreshRewardItemCallback(UIDragPanelOptimise _itemPanel, int index, GameObject go, object dataElement)
    {
        int type = ((ConsumeItems)dataElement).ItemType;
        go.transform.Find("RewardBtn/Name").gameObject.SetActive(false);
        go.transform.Find("RewardBtn/Icon").gameObject.SetActive(false);
        go.transform.Find("RewardBtn/Frame").gameObject.SetActive(false);
        go.transform.Find("RewardBtn/Amount").gameObject.SetActive(false);

        ConsumeItems itemData = (ConsumeItems)dataElement;

        Vector3 scale = Vector3.one * 0.81f;
        Vector3 pos = Vector3.zero;
        Transform parent = go.transform.Find("RewardBtn");
        int style = 0;
        int lvl = 0;
        bool isBind = false;
        string name = string.Empty;
        string iconName = string.Empty;
        string frameName = string.Empty;
        GameObject item;
        string text;

        if (type == SingleCountItemType)
        {
            text = "1";
        }
        else
        {
            ConsumeItems tempItem = (ConsumeItems)dataElement;
            text = tempItem.ItemCount.ToString();
        }

        item = UIItemTempleteFactory.CreateItemTemplete(itemData, scale, pos, parent, style,lvl, 
                                                                   isBind, name, iconName, frameName, text, null);

        if (type == SingleCountItemType)
        {
            UIEventListener.Get(item).onClick = _EquipInfoOnClick;
        }
        else
        {
            UIEventListener.Get(item).onClick = _ItemInfoOnClick;
        }

        // Cancelling first keeps at most one _ResetPosition pending, however many cells refresh
        // before it runs.
        CancelInvoke("_ResetPosition");
        Invoke("_ResetPosition", 0);
    }

    private void _ResetPosition()
    {
    }

    private void _EquipInfoOnClick(GameObject go)
    {
    }

    private void _ItemInfoOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemData);

        // Reads UIItemTempleteData from the clicked template and passes it, with the template's
        // transform, to the item info window.
        UIItemTempleteData itemData = go.GetComponent<UIItemTempleteData>();

        AllWndInstance.Instance.ItemDataWndInstance.SetData(itemData, go.transform);
    }

    private void _GetBtnOnClick(GameObject go)
    {
        // In ReadState 2 no request is sent, and notice text 462 is shown instead.
        if (_mail.ReadState == 2)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(462));
            return;
        }

        List<long> tmpList = new List<long>();
        tmpList.Add(_mail.MailIndex);
        // Set before sending, so the mail-list callback treats the next change as the accept
        // reply.
        _curDealMailType = MailOpAccept;
        PlayerClientCellInvoker.DealMail(Player.LocalPlayer, MailOpAccept, tmpList);
    }

    private void _DeleteBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1);
        // Delete only opens the confirm panel; the request is sent from the confirm button.
        _tipPanel.SetActive(true);
    }

    private void _TipConfirmBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Click, 150, 1);
        // A mail that still has rewards and is not in ReadState 2 cannot be deleted; notice 434 is
        // shown and the panel stays open.
        if (_mail.ReadState != 2 && _mail.RewardStr != string.Empty)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(434));
            return;
        }

        List<long> tmpList = new List<long>();
        tmpList.Add(_mail.MailIndex);
        _curDealMailType = MailOpDelete;
        PlayerClientCellInvoker.DealMail(Player.LocalPlayer, MailOpDelete, tmpList);
    }

    private void _TipCancelBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1);
        _tipPanel.SetActive(false);
    }

    private void _OnMailCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // The stored mail is replaced by the fresh copy looked up by index; if the lookup returns
        // null, the old copy is kept.
        ReceiveDataMailProperty tmpMail = Player.LocalPlayer.GetMail(_mail.MailIndex);
        if (tmpMail != null)
        {
            _mail = (MailProperty)tmpMail;
        }
        
        if (_curDealMailType == MailOpAccept)
        {
            _SetGetBtnDisabled();
        }
        else if (_curDealMailType == MailOpDelete)
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_MailData, true);
        }

        CornerMaskManager.Instance.SetTargetActive(ECornerMark.eMail);
        // Resetting to -1 means later mail-list changes, such as other mails arriving, only
        // refresh the mail corner mark.
        _curDealMailType = -1;
    }

    private void _SetGetBtnDisabled()
    {
        // Swaps the normal background and label for the grey ones and sets the grey label to text
        // 461.
        _getBtn.transform.Find("Background").gameObject.SetActive(false);
        _getBtn.transform.Find("Label").gameObject.SetActive(false);
        _getBtn.transform.Find("HuiBg").gameObject.SetActive(true);
        UILabel label=_getBtn.transform.Find("HuiLabel").GetComponent<UILabel>();
        label.gameObject.SetActive(true);
        label.text = _GetTextName(461);
    }
}
