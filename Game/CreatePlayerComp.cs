/*
 * Drives the character-creation name panel. AddReference finds the name input and the two buttons,
 * asks AccountClientCellInvoker for a random name and fixes the job to 2. Show copies
 * CreateCharacterWndInstance.accountName into the input, and AddEventListener wires the random and
 * create buttons. Show and the create handler read _roleNameInput, so they rely on AddReference
 * having filled it. The create button passes a name to Account.Instance.CreateRole only after two
 * checks: a local length and character check, then the word filter.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreatePlayerComp : BaseSubPanelComp
{
    private GameObject _randomBtn;

    private GameObject _createRoleBtn;

    List<GameObject> _btnList = new List<GameObject>();
    private GameObject[] _selectedBtns = new GameObject[4];
    /// <summary>
    /// Job sent to CreateRole; set only in SetOccDestription, which AddReference calls with 2.
    /// </summary>
    private int _jobID;

    public override void Show()
    {
        base.Show();

        SetRandName();

        // 初始化英文单词检查
        UICommon.InitWordsForCheck();
    }

    public override void Hide()
    {
        base.Hide();
    }


    //初始化引用
    public override void AddReference()
    {
        base.AddReference();
        _roleNameInput = transform.FindChild("AnchorBottom/InputNameContainer").GetComponent<UIInput>();
        _randomBtn = transform.FindChild("AnchorBottom/BtnRandom").gameObject;
        _createRoleBtn = transform.FindChild("AnchorBottom/BtnOk").gameObject;
        // Requests a random name with model ID 1 while the panel is being set up.
        _RandomName();
        // Fixes the occupation to 2, so every role created from this panel gets job ID 2.
        SetOccDestription(2);
    }

    //绑定响应事件
    public override void AddEventListener()
    {
        base.AddEventListener();
		
		// 友盟统计上报
        cGameChiefDispatcher.Instance.SendStatisticData(eSendStatisticDataType.CreateNameUI);

        // Each click on the random button requests a new name; the create button runs the checks
        // in _CreateHandle.
        UIEventListener.Get(_randomBtn).onClick = _RandomHandle;
        UIEventListener.Get(_createRoleBtn).onClick = _CreateHandle;
    }

    void _RandomName()
    {
        // The model ID is always 1 for random-name requests from this panel.
        byte modelID = 1;
        AccountClientCellInvoker.RandomName(Account.Instance, modelID);
    }

    void _RandomHandle(GameObject go)
    {
        _RandomName();
        SoundManager.Instance.PlayButtonClickSound();

        SDKManager.Instance.CheckUmengState(UmengAssistEventType.ThrowDiceSelectRole);
    }

    void _CreateHandle(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        // A name that fails the local check brings up the resident touch-notice window, and the
        // message is then shown through its instance. No role is created.
        if (!CheckUserNameLegality())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, "用户名太长或者存在非法字符，请重新输入！");
        }
        else
        {
            //Test filter advanced input.
            if (WordsCheckInstance.Instance.IsFiltered(_roleNameInput.value))
            {
                // A name caught by the word filter shows message 90310090, and no role is created.
                UICommon.ShowMessage(90310090);
            }
            else
            {
                // Only a name that passed both the local check and the word filter reaches
                // CreateRole, together with the job from SetOccDestription.
                Account.Instance.CreateRole(_roleNameInput.value, _jobID);

                // 友盟统计上报
                cGameChiefDispatcher.Instance.SendStatisticData(eSendStatisticDataType.CreateNameButtonForEnterGame);
            }
        }
    }

    void _ShowEffect(int occ)
    {
        switch (occ)
        {
            case 1:
                break;
            case 2:
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// The lookups use fixed IDs (occupation 2, player config 10000004) whatever occ is. occ itself
    /// is only passed to _ShowEffect and stored as _jobID.
    /// </summary>
    private void SetOccDestription(int occ)
    {
        string title = string.Empty;
        string desc = string.Empty;

        title = ViSealedDB<OccupationStruct>.Data(2).Name.ToString();
        desc = CommonTextTools.ReplaceReturnTag(ViSealedDB<PlayerConfigStruct>.Data(10000004).Note);
        
        _ShowEffect(occ);
        _jobID = occ;
    }

    public void SetRandName()
    {
        _roleNameInput.value = AllWndInstance.Instance.CreateCharacterWndInstance.accountName;
    }

    /// <summary>
    /// Length is measured with UICommon.GetTextLength and must be between 1 and 12. After that,
    /// every char must pass char.IsLetterOrDigit. An empty name fails the length test; "abc_1"
    /// fails on the underscore. Letters from any script pass.
    /// </summary>
    private bool CheckUserNameLegality()
    {
        string userName = _roleNameInput.value;

        if (UICommon.GetTextLength(userName) < 1)
        {
            return false;
        }
        else if (UICommon.GetTextLength(userName) > 12)
        {
            return false;
        }

        for (int UserNameIterator = 0; UserNameIterator < userName.Length; UserNameIterator++)
        {
            if (char.IsLetterOrDigit(userName[UserNameIterator]) == false)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Callback for a bad-word check. If bad words were found it shows message 80074; otherwise it
    /// creates the role with the current input and _jobID.
    /// </summary>
    private void CheckInvalidWordsCallBack(string validString, bool bHasBadWords)
    {
        if (bHasBadWords)
        {
            UICommon.ShowMessage(80074);
        }
        else
        {
            Account.Instance.CreateRole(_roleNameInput.value, _jobID);
        }
    }


    /// <summary>
    /// Filled in AddReference; read by SetRandName, the legality check, the filter and CreateRole.
    /// </summary>
    private UIInput _roleNameInput;
}
