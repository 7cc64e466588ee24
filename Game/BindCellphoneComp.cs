/*
 * Lets the player bind a name and cellphone number for a reward. The get-code button posts user
 * ID, full name and phone to one address and, on status "1", starts a per-second countdown on that
 * button. The submit button posts the same fields plus the code to a second address and, on status
 * "1", calls PlayerClientCellInvoker.GainMobilePhonBindReward. Both requests run as coroutines
 * with busy flags and a 28-second real-time timeout. A callback attached to the player's
 * MobilePhoneBindInfo.RewardState shows a success message and, once that value is non-zero, turns
 * both buttons into a prompt.
 */
using HayUtil;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class BindCellphoneComp : ActivityBase
{
    public UITable NameInputLabelTable;
    public UILabel LblXingPostfix;
    public UIInput NameInput;
    public UIInput CellPhoneInput;
    public UIInput CodeInput;
    public GameObject BtnSubmit;
    public UILabel LblBtnSubmit;
    public UISprite BtnSubmitSprite;
    public GameObject BtnGetCode;
    public UILabel LblBtnGetCode;
    public UISprite BtnGetCodeSprite;

    /// <summary>
    /// Countdown for the get-code button in seconds: set from the response's "expired" field, then
    /// lowered by one on each CheckGetCodeCd tick.
    /// </summary>
    private int mRemainSeconds;
    /// <summary>
    /// Used as a String.Format pattern with mRemainSeconds as argument 0, so the text-table entry
    /// decides where the number appears.
    /// </summary>
    private string mSecondStr;
    /// <summary>
    /// True from OnGetCodeCallback until the countdown reaches zero; while set, get-code clicks are
    /// ignored.
    /// </summary>
    private bool mIsGetCodeCdRunning;
    /// <summary>
    /// True while a get-code request is in flight; cleared by the error, timeout and response
    /// handlers.
    /// </summary>
    private bool mIsAsynGetCodeRunning;
    /// <summary>
    /// Same role for the submit request; cleared by the submit error, timeout and response
    /// handlers.
    /// </summary>
    private bool mIsAsynSubmitRunning;
    /// <summary>
    /// Appended to the typed name to build the name that is sent, and shown beside the input;
    /// CheckNameAndPhone treats a name equal to this postfix alone as empty.
    /// </summary>
    private string mNamePostfix = string.Empty;

    /// <summary>
    /// Attached to RewardState's callback list in AddReference and ended in RemoveReference, which
    /// stops the calls into this component.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _MobilePhoneBindInfoCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// Compared against Time.realtimeSinceStartup, so time scale does not affect it; a request
    /// started at 100.0 s times out once the clock passes 128.0 s.
    /// </summary>
    private float mMaxConnectionTimeOut = 28f;


    /// <summary>
    /// Runs from Awake. It resets the labels, handlers, countdown and flags to the unbound look,
    /// attaches the reward callback, then calls SetBindedState last so an already-bound player gets
    /// the prompt handlers instead.
    /// </summary>
    public override void AddReference()
    {
        mNamePostfix = UICommon.GetTextName(90350101); //只能输入百家姓
        mSecondStr = UICommon.GetTextName(15052); //秒
        NameInput.label.text = string.Empty;
        LblXingPostfix.text = mNamePostfix;
        CellPhoneInput.label.text = UICommon.GetTextName(90350102); //只作为领取奖励，还原角色及客服验证的身份信息
        // OnBtnSubmitClick compares the code label against this same text and treats a match as no
        // code entered.
        CodeInput.label.text = UICommon.GetTextName(90350103); //请输入验证码
        UIEventListener.Get(BtnGetCode).onClick = OnBtnGetCodeClick;
        UIEventListener.Get(BtnSubmit).onClick = OnBtnSubmitClick;
        LblBtnSubmit.text = UICommon.GetTextName(90350104); //领取奖励
        LblBtnGetCode.text = UICommon.GetTextName(90350105); //获取验证码
        BtnGetCodeSprite.spriteName = "GotoAnNiu";
        BtnSubmitSprite.spriteName = "LingQuAnNiu";

        // A countdown still scheduled from an earlier use would otherwise keep changing the
        // get-code label.
        if (IsInvoking("CheckGetCodeCd"))
            CancelInvoke("CheckGetCodeCd");

        // Each edit makes NameInputLabelTable re-lay out its children as the name's length
        // changes.
        EventDelegate.Add(NameInput.onChange, OnNameInputChange);
        mIsAsynGetCodeRunning = false;
        mIsAsynSubmitRunning = false;
        mIsGetCodeCdRunning = false;
        StopCoroutine(AsynGetCode());
        StopCoroutine(AsynSubmit());

        Player.LocalPlayer.Property.MobilePhoneBindInfo.RewardState.CallbackList.Attach(_MobilePhoneBindInfoCallBack, _OnMobilePhoneBindInfoCallBack);
        SetBindedState();
    }
    /// <summary>
    /// Called through RewardState's callback list. It shows the success message and re-applies the
    /// bound look.
    /// </summary>
    private void _OnMobilePhoneBindInfoCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        UICommon.ShowMessage(UICommon.GetTextName(90350109)); //恭喜您领取成功，请注意查看游戏邮件
        SetBindedState();
    }

    /// <summary>
    /// Zero in RewardState means the reward has not been taken; any other value counts as bound.
    /// </summary>
    private bool CheckBinded()
    {
        return Player.LocalPlayer.Property.MobilePhoneBindInfo.RewardState.Value != 0;
    }
    /// <summary>
    /// Only acts when bound. In the unbound case the buttons stay as they are, so this never
    /// restores the unbound look.
    /// </summary>
    private void SetBindedState()
    {
        if (CheckBinded())
        {
            if (IsInvoking("CheckGetCodeCd"))
                CancelInvoke("CheckGetCodeCd");
            // Both buttons now only show the prompt, so no further requests can start from this
            // panel.
            UIEventListener.Get(BtnGetCode).onClick = OnBindedPromptClick;
            UIEventListener.Get(BtnSubmit).onClick = OnBindedPromptClick;
            LblBtnSubmit.text = UICommon.GetTextName(90350110);
            LblBtnGetCode.text = UICommon.GetTextName(90350105); //获取验证码
            BtnGetCodeSprite.spriteName = "AnNiuHui";
            BtnSubmitSprite.spriteName = "AnNiuHui";
        }
    }
    private void OnBindedPromptClick(GameObject go)
    {
        UICommon.ShowMessage(UICommon.GetTextName(90350110)); //您已经绑定过手机
    }

    private void OnNameInputChange()
    {
        NameInputLabelTable.repositionNow = true;
    }
    public override void RemoveReference()
    {
        _MobilePhoneBindInfoCallBack.End();
    }
    /// <summary>
    /// Requests start only after name and phone pass validation, and never while a countdown or
    /// another get-code request is running.
    /// </summary>
    private void OnBtnGetCodeClick(GameObject go)
    {
        if (!CheckNameAndPhone())
            return;
        if (mIsGetCodeCdRunning || mIsAsynGetCodeRunning)
            return;
        StopCoroutine(AsynGetCode());
        StartCoroutine(AsynGetCode());
    }

    /// <summary>
    /// Builds the form, posts it, polls each frame until the request completes or 28 s pass, then
    /// hands off to the error, timeout or response handler.
    /// </summary>
    IEnumerator AsynGetCode()
    {
        string str_user_id = Player.LocalPlayer.Property.AccountName.Value;
        // For example, a typed "Li" with postfix "X" is sent as "LiX".
        string str_name = NameInput.label.text + mNamePostfix;
        string str_phone = CellPhoneInput.label.text;
        WWWForm data_form = new WWWForm();
        data_form.AddField("userId", str_user_id);
        data_form.AddField("name", str_name);
        data_form.AddField("phone", str_phone);
        HayUtil.Debug.Log("str_user_id:" + str_user_id + " str_name:" + str_name + " str_phone:" + str_phone);

        mIsAsynGetCodeRunning = true;
        float connectionStartTime = Time.realtimeSinceStartup;
        string str_address = VersionChecker.instance.mGetCodeBindCellphoneAddress;
        HayUtil.Debug.Log("str_address:" + str_address);
        WWW www = new WWW(str_address, data_form);
        // Catches a failure reported as soon as the request is created, before any polling.
        if (!string.IsNullOrEmpty(www.error))
        {
            OnAsynGetCodeWwwError(www.error);
            yield break;
        }
        bool bIsTimeOut = false;
        while (!www.isDone && !bIsTimeOut)
        {
            bIsTimeOut = Time.realtimeSinceStartup - connectionStartTime > mMaxConnectionTimeOut;
            yield return null;
        }
        // An error reported at completion is handled before the timeout check, so a request that
        // failed is never treated as timed out.
        if (!string.IsNullOrEmpty(www.error))
        {
            OnAsynGetCodeWwwError(www.error);
            yield break;
        }
        if (!bIsTimeOut)
        {
            ExeGetCodeCallbackWWW(www);
        }
        else
        {
            OnAsynGetCodeWwwTimeOut();
            yield break;
        }
        mIsAsynGetCodeRunning = false;
        www.Dispose();
        yield return new AsyncOperation();
    }
    private void OnAsynGetCodeWwwError(string wwwError)
    {
        HayUtil.Debug.Log("BindCellphoneComp OnAsynGetCodeWwwError,wwwError:" + wwwError);
        mIsAsynGetCodeRunning = false;
    }

    private void OnAsynGetCodeWwwTimeOut()
    {
        HayUtil.Debug.Log("BindCellphoneComp OnAsynGetCodeWwwTimeOut");
        mIsAsynGetCodeRunning = false;
    }

    /// <summary>
    /// Clears the busy flag first, then parses the body as JSON. A body that cannot be parsed is
    /// logged and dropped. Status "1" starts the countdown; any other status shows the server's Msg
    /// if one is present.
    /// </summary>
    private void ExeGetCodeCallbackWWW(WWW www)
    {
        HayUtil.Debug.Log("BindCellphoneComp ExeGetCodeCallbackWWW,text:" + www.text);
        mIsAsynGetCodeRunning = false;
        string s = Encoding.UTF8.GetString(www.bytes);
        HayUtil.Debug.Log(s);
        Dictionary<string, object> dic = null;
        try
        {
            dic = JsonMapper.ToObject<Dictionary<string, object>>(s);
        }
        catch 
        {
            UnityEngine.Debug.LogError("ExeGetCodeCallbackWWW,catchcatch");  
        }
        if (dic == null)
            return;

        // Status is compared through ToString, so both the number 1 and the string "1" count as
        // success.
        if (dic.ContainsKey("status") && dic["status"].ToString() == "1")
        {
            // For example, "expired": 60 gives a 60-second countdown.
            mRemainSeconds = System.Convert.ToInt32(dic["expired"].ToString());
            OnGetCodeCallback();
        }
        else if (dic.ContainsKey("Msg"))
            UICommon.ShowMessage(dic["Msg"].ToString());

    }

    /// <summary>
    /// Same flow as AsynGetCode, but it adds the entered code and posts to the submit address.
    /// </summary>
    IEnumerator AsynSubmit()
    {
        string str_user_id = Player.LocalPlayer.Property.AccountName.Value;
        string str_name = NameInput.label.text + mNamePostfix;
        string str_phone = CellPhoneInput.label.text;
        string str_code = CodeInput.label.text;
        WWWForm data_form = new WWWForm();
        data_form.AddField("userId", str_user_id);
        data_form.AddField("name", str_name);
        data_form.AddField("phone", str_phone);
        data_form.AddField("code", str_code);
        HayUtil.Debug.Log("str_user_id:" + str_user_id + " str_name:" + str_name + " str_phone:" + str_phone);

        mIsAsynSubmitRunning = true;
        float connectionStartTime = Time.realtimeSinceStartup;
        string str_address = VersionChecker.instance.mSubmitBindCellphoneAddress;
        HayUtil.Debug.Log("str_address:" + str_address);
        WWW www = new WWW(str_address,data_form);
        if(!string.IsNullOrEmpty(www.error))
        {
            OnAsynSubmitWwwError(www.error);
            yield break;
        }
        bool bIsTimeOut = false;
        while(!www.isDone && !bIsTimeOut)
        {
            bIsTimeOut = Time.realtimeSinceStartup - connectionStartTime > mMaxConnectionTimeOut;
            yield return null;
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            OnAsynSubmitWwwError(www.error);
            yield break;
        }
        if(!bIsTimeOut)
        {
            ExeSubmitCallbackWWW(www);
        }
        else
        {
            OnAsynSubmitWwwTimeOut();
            yield break;
        }
        mIsAsynSubmitRunning = false;
        www.Dispose();
        yield return new AsyncOperation();
    }

    private void OnAsynSubmitWwwError(string wwwError)
    {
        HayUtil.Debug.Log("BindCellphoneComp OnAsynSubmitWwwError,wwwError:" + wwwError);
        mIsAsynSubmitRunning = false;
    }

    private void OnAsynSubmitWwwTimeOut()
    {
        HayUtil.Debug.Log("BindCellphoneComp OnAsynSubmitWwwTimeOut");
        mIsAsynSubmitRunning = false;
    }

    /// <summary>
    /// On status "1" it asks the server for the reward, using the phone echoed in the response
    /// rather than the input field. The success message comes from _OnMobilePhoneBindInfoCallBack,
    /// not from here.
    /// </summary>
    private void ExeSubmitCallbackWWW(WWW www)
    {
        string s = Encoding.UTF8.GetString(www.bytes);
        HayUtil.Debug.Log(s);
        Dictionary<string, object> dic = null;
        try
        {
            dic = JsonMapper.ToObject<Dictionary<string, object>>(s);
        }
        catch 
        {
            UnityEngine.Debug.LogError("ExeSubmitCallbackWWW,catchcatch");
        }
        if (dic == null)
        {
            // The flag is cleared on a parse failure as well, so the submit button keeps working.
            mIsAsynSubmitRunning = false;
            return;
        }
        if (dic.ContainsKey("status") && dic["status"].ToString() == "1")
        {
            string str_name = NameInput.label.text + mNamePostfix;
            string str_phone = dic["phone"].ToString();
            HayUtil.Debug.Log("BindCellphoneComp ExeSubmitCallbackWWW,text:" + www.text + " str_name:" + str_name + " str_phone:" + str_phone);
            PlayerClientCellInvoker.GainMobilePhonBindReward(Player.LocalPlayer, str_name, str_phone);
        }
        else if (dic.ContainsKey("Msg"))
            UICommon.ShowMessage(dic["Msg"].ToString());
        mIsAsynSubmitRunning = false;
    }

    /// <summary>
    /// A second success while the countdown runs is ignored. Any pending tick is cancelled before
    /// scheduling, so only one chain of one-second ticks exists.
    /// </summary>
    private void OnGetCodeCallback()
    {
        if (mIsGetCodeCdRunning)
            return;
        mIsGetCodeCdRunning = true;
        LblBtnGetCode.text = System.String.Format(mSecondStr, mRemainSeconds);
        BtnGetCodeSprite.spriteName = "AnNiuHui";
        if (IsInvoking("CheckGetCodeCd"))
            CancelInvoke("CheckGetCodeCd");
        Invoke("CheckGetCodeCd", 1.0f);
    }
    /// <summary>
    /// Each tick lowers the count and shows it. At zero or below it restores the label, sprite and
    /// flag; otherwise it schedules the next tick. With "expired" 3 the label shows 3, 2, 1, then
    /// the get-code text.
    /// </summary>
    private void CheckGetCodeCd()
    {
        mRemainSeconds -= 1;
        LblBtnGetCode.text = System.String.Format(mSecondStr, mRemainSeconds);
        if(mRemainSeconds <= 0)
        {
            LblBtnGetCode.text = UICommon.GetTextName(90350105);
            mIsGetCodeCdRunning = false;
            BtnGetCodeSprite.spriteName = "GotoAnNiu";
        }
        else
            Invoke("CheckGetCodeCd", 1.0f);
    }

    /// <summary>
    /// Needs a non-empty typed name and a phone entry of at least 11 characters whose first
    /// character is "1". Only length and first character are checked: a 10-character entry fails,
    /// and an 11-character entry starting with 1 passes.
    /// </summary>
    private bool CheckNameAndPhone()
    {
        string str = string.Empty;
        string xing = NameInput.label.text;
        str = xing + mNamePostfix;
        // The IsNullOrEmpty branch is true only when both the typed text and the postfix are
        // empty; the postfix comparison catches an empty typed name.
        if (string.IsNullOrEmpty(str) || str == mNamePostfix)
        {
            UICommon.ShowMessage(UICommon.GetTextName(90350106));
            return false;
        }
        str = CellPhoneInput.label.text;
        int numLen = str.Length;
        if (numLen == 0)
        {
            UICommon.ShowMessage(UICommon.GetTextName(90350102));
            return false;
        }
        if (numLen < 11)
        {
            UICommon.ShowMessage(UICommon.GetTextName(90350107));
            return false;
        }
        if (str[0].ToString() != "1")
        {
            UICommon.ShowMessage(UICommon.GetTextName(90350107));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Requires valid name and phone, a code that is neither empty nor the prompt text, and no
    /// submit already in flight.
    /// </summary>
    private void OnBtnSubmitClick(GameObject go)
    {
        if (!CheckNameAndPhone())
            return;
        string str = string.Empty;
        str = CodeInput.label.text;
        if (string.IsNullOrEmpty(str) || str == UICommon.GetTextName(90350103))
        {
            UICommon.ShowMessage(UICommon.GetTextName(90350108));
            return;
        }
        if (mIsAsynSubmitRunning)
            return;
        StopCoroutine(AsynSubmit());
        StartCoroutine(AsynSubmit());
    }

    /// <summary>
    /// Init and ReSetData do nothing here; all setup happens in AddReference.
    /// </summary>
    public override void Init(object data)
    {
    }

    public override void ReSetData(object data)
    {
    }
}
