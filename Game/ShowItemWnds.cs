/*
 * Shows one stone's details in a reusable popup (name, exp against the level cap, one or two
 * attributes, item icon) and wires a single action button to remove, install or put in the stone.
 * Init must be called after Awake and before any click, because the handlers read the fields it
 * stores. Each button and close click hides the panel, whatever the action's result.
 */
using UnityEngine;

public class ShowItemWnds : MonoBehaviour {
    public MasterStoneWnd ControlCenter;
    public GameObject mBtn;
    public Transform show1;
    public Transform show2;
    public Transform mName;
    public Transform mShow1Content;
    public Transform mShow2Content;
    public UILabel mTelvarelYanText;
    public Transform mItem;
    public UISprite mTelvarelYanBg;
    public Transform mTelvarelYanIcon;
    DominateStoneProperty strs;

    bool IsInstall;

    bool Isdelegate;

    int Solts;
    
    Transform mShader;
    Transform mBackBtn;
    /// <summary>
    /// Both the Shader and BackBtn children close the panel; a missing child gives a null reference
    /// here.
    /// </summary>
    void Awake() {
        mShader = transform.FindChild("Shader");
        mBackBtn = transform.FindChild("BackBtn");
        UIEventListener.Get(mShader.gameObject).onClick = CloseClick;
        UIEventListener.Get(mBackBtn.gameObject).onClick = CloseClick;
    }
    /// <summary>
    /// Calling Init again on the reused panel replaces the button handler, since onClick is
    /// assigned rather than added to.
    /// </summary>
    public void Init(bool mIsInstall, DominateStoneProperty str, bool IsDelegate, int Solt) {
        strs = str;
        IsInstall = mIsInstall;
        Isdelegate = IsDelegate;
        Solts = Solt;
        InitContents();
    }
    void InitContents() {
        // Isdelegate wins over IsInstall; IsInstall only picks between install and put-in when
        // Isdelegate is false.
        if (Isdelegate) {
            mBtn.transform.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(15460);
            UIEventListener.Get(mBtn).onClick = DeleteClick;
        } else { 
            if (IsInstall) {
                mBtn.transform.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(90100711);
                UIEventListener.Get(mBtn).onClick = InstallClick;
            } else {
                mBtn.transform.Find("Label").GetComponent<UILabel>().text = UICommon.GetTextName(90100712);
                UIEventListener.Get(mBtn).onClick = PutInClick;
            }
        }
        DominateStoneLevelData tmp = UIDataMgr.Ins.UIMasterData.GetDominateStoneLevelDatasByTypeAndLevel(strs.Type, strs.Level);
        // Shows exp against the cap for this Type and Level, e.g. "40/100".
        mTelvarelYanText.text = strs.Exp + "/" +  tmp.MaxExp;
        PropertyIndex tProer1 = UICommon.GetPropertyIndexByAttriName(tmp.AttrType_1);
        show1.GetComponent<UILabel>().text = UICommon.GetAttriNameByPropertyIndex(tProer1);
        mShow1Content.GetComponent<UILabel>().text = tmp.AttrValue_1.ToString();
        // A second attribute value of 0 hides its row; both branches set the active state, so a
        // reused panel never keeps a row from a previous stone.
        if (tmp.AttrValue_2 == 0) {
            show2.gameObject.SetActive(false);
            mShow2Content.gameObject.SetActive(false);
        } else {
            show2.gameObject.SetActive(true);
            mShow2Content.gameObject.SetActive(true);
            PropertyIndex tProer2 = UICommon.GetPropertyIndexByAttriName(tmp.AttrType_2);
            show2.GetComponent<UILabel>().text = UICommon.GetAttriNameByPropertyIndex(tProer2);
            mShow2Content.GetComponent<UILabel>().text = tmp.AttrValue_2.ToString();
        }
        string tStoneTypeColor = UICommon.GetColorByStoneType(tmp.Tone_Type);
        
        // The "[-]" ends the colour tag that the prefix opens.
        mName.GetComponent<UILabel>().text = tStoneTypeColor + UICommon.GetTextName(tmp.Stone_Name) + "[-]";
        Transform mItemIcon = mItem.Find("P_UIRoleItemIcon");
        mItemIcon = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(tmp.ID, 108, 0, string.Empty), Vector3.one * 0.88f
            , Vector3.zero, this.mItem, 0, 0, false, string.Empty, string.Empty, string.Empty, string.Empty, mItemIcon == null ? null : mItemIcon.gameObject, false).transform;
        // The icon's collider is turned off so the icon ignores clicks.
        mItemIcon.GetComponent<BoxCollider>().enabled = false;
        // Must run after the exp text is set, because the layout uses the label's width.
        DealwithExpBg();
    }
    void DealwithExpBg() {
        
        // Background is 30 wider than the text. For a width of 70 it becomes 100, and the icon's x
        // is -100/2 - 6 = -56.
        mTelvarelYanBg.SetDimensions(mTelvarelYanText.width + 30, 30);
        mTelvarelYanIcon.localPosition = new Vector3(-(mTelvarelYanText.width + 30)/2 - 6, -2, 0);
    }
    void InstallClick(GameObject go) {
        SoundManager.Instance.PlayBtnScrollOpenSound();
        // A false return shows a message, but the panel still closes below.
        if (!UIDataMgr.Ins.StoneListManager.SendMeesageToSerrverInstallStone(strs)) {
            UICommon.ShowMessage(UICommon.GetTextName(90100714));
      
        }
        gameObject.SetActive(false);
    }
    void DeleteClick(GameObject go) {
        SoundManager.Instance.PlayButtonClickSound();
        // false asks ControlCenter for removal; the slot from Init goes with it.
        ControlCenter.ShowTonePutInResult(strs, false, Solts);
        gameObject.SetActive(false);
    }
    void PutInClick(GameObject go) {
        // If the stone can't be added, only a message is shown and ControlCenter is not called.
        if (!UIDataMgr.Ins.StoneListManager.ControlCanAddStoneToTheToneList(strs)) {
            SoundManager.Instance.PlayButtonClickSound();
            UICommon.ShowMessage(UICommon.GetTextName(90100715));
            
        } else {
            SoundManager.Instance.PlayBtnScrollOpenSound();
            ControlCenter.ShowTonePutInResult(strs, true, Solts);
        }
        
        gameObject.SetActive(false);
    }

    
    void CloseClick(GameObject go) {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        gameObject.SetActive(false);
    }
}
