/*
 * Wraps the formation window's button bar and overlays: action buttons, power and lineup labels, a
 * timed notice bubble, a confirm panel and tutorial guide markers. Awake caches every widget from
 * fixed child paths and hides the notice, so the other methods depend on it having run. The owner
 * injects click handlers through the setter methods, and SetFightAndSaveButton reads the window's
 * formationType to decide which single action button is shown. Guide markers are parented under a
 * button or the anchor root and kept in fields until the matching Destroy method removes them.
 */
using UnityEngine;

public class UIFormationSubCom : MonoBehaviour
{
    private GameObject GOBack = null;
    private GameObject GOTransPostion = null;
    private GameObject GOFight = null;
    private GameObject GOSave = null;


    private UILabel lblTotalPower = null;
    private UILabel lblRoleInfo = null;


    //提示相关
    private GameObject tip;
    private GameObject _BGObject;
    private UILabel _descriptionLabel;
    private GameObject tipPanel;
    private GameObject tipPanelConfirmBtn;
    private GameObject tipPanelCancelBtn;
    private GameObject tipPanelBackBtn;
    private GameObject _fightGuideSign;
    private GameObject _transPositionGuideSign;
    private GameObject _coverGuideSign;

    private GameObject _readyBtn;
    private GameObject _infoItem;
    private GameObject _countGo;

    private void Awake()
    {
        GOBack = transform.Find("Anchors/Buttons/BackBtn").gameObject;
        GOTransPostion =
            transform.Find("Anchors/Buttons/RotateBtn").gameObject;
        GOFight = transform.Find("Anchors/Buttons/FightBtn").gameObject;
        GOSave = transform.Find("Anchors/Buttons/SaveBtn").gameObject;
        lblTotalPower =
            transform.Find("Anchors/AnchorCenter/CombatContainer/CombatLabel")
                .GetComponent<UILabel>();
        lblRoleInfo =
            transform.Find("Anchors/AnchorCenter/InGroupTip/Caption")
                .GetComponent<UILabel>();
        tip = transform.Find("Anchors/Tip").gameObject;
        tip.SetActive(false);
        _descriptionLabel = tip.transform.Find("Desc/Content").GetComponent<UILabel>();
        tipPanel = transform.Find("Anchors/TipPanel").gameObject;
        tipPanelConfirmBtn = tipPanel.transform.Find("ConfirmBtn").gameObject;
        tipPanelCancelBtn = tipPanel.transform.Find("CancelBtn").gameObject;
        tipPanelBackBtn = tipPanel.transform.Find("BackBtn").gameObject;
        _readyBtn = transform.Find("Anchors/Buttons/ReadyBtn").gameObject;
        _infoItem = transform.Find("Anchors/AnchorCenter/Info").gameObject;
        _countGo = transform.Find("Anchors/AnchorCenter/Count").gameObject;
    }

    public void ShowNotice(string content)
    {
        // Cancelling the pending hide first gives each new notice a full three seconds instead of
        // letting an earlier timer close it.
        CancelInvoke("ShowNoticeCd");
        // The brackets are NGUI color markup that renders the content in green.
        _descriptionLabel.text = string.Format("[00FF00]{0}[-]", content);
        tip.SetActive(true);
        SoundManager.Instance.PlayUISound(
            CommonResourceName.UISoundNames[4],
            150);
        // The tween is reused when present and added only for the first notice.
        TweenScale ts = tip.GetComponent<TweenScale>();
        if (ts == null)
        {
            ts = tip.AddComponent<TweenScale>();
        }
        ts.enabled = true;
        // The first leg grows the bubble from nothing to 1.25 over 0.2 seconds.
        ts.ResetToBeginning();
        ts.from = Vector3.zero;
        ts.to = new Vector3(1.25f, 1.25f, 1.25f);
        ts.duration = 0.2f;
        // The finish callback reconfigures the same tween for a second leg that settles from 1.25
        // back to 1 over 0.15 seconds.
        ts.AddOnFinished(() =>
                         {
                             ts.enabled = true;
                             ts.from = new Vector3(1.25f, 1.25f, 1.25f);
                             ts.to = Vector3.one;
                             ts.duration = 0.15f;
                         });
        // Invoke looks the method up by name, so renaming ShowNoticeCd without updating this
        // string and the one passed to CancelInvoke breaks the auto-hide.
        Invoke("ShowNoticeCd", 3);
    }

    private void ShowNoticeCd()
    {
        tip.SetActive(false);
    }

    public void Close()
    {
        // Only hides the notice; a pending ShowNoticeCd call still fires later and hides it again.
        if (tip.activeInHierarchy)
            tip.SetActive(false);
    }

    /// <summary>
    /// Write-only: the caller passes text already formatted for the power label.
    /// </summary>
    public string SetTotalPower
    {
        set { lblTotalPower.text = value; }
    }

    public string SetFormation
    {
        set
        {
            lblRoleInfo.text = value;
        }
    }

    /// <summary>
    /// These setters assign onClick with =, so each call replaces the previous handler for that
    /// button.
    /// </summary>
    public void SetBackClick(UIEventListener.VoidDelegate btnclick)
    {
        UIEventListener.Get(GOBack).onClick = btnclick;
    }

    public void SetTransPostionClick(UIEventListener.VoidDelegate btnclick)
    {
        UIEventListener.Get(GOTransPostion).onClick = btnclick;
    }

    public void SetFightClick(UIEventListener.VoidDelegate btnclick)
    {
        UIEventListener.Get(GOFight).onClick = btnclick;
    }

    public void SetFightAndSaveButton(UIEventListener.VoidDelegate btnclick)
    {
        // Every optional control is hidden first, so switching modes never leaves two action
        // buttons visible.
        GOFight.SetActive(false);
        GOSave.SetActive(false);
        _readyBtn.SetActive(false);
        _countGo.SetActive(false);
        _infoItem.SetActive(false);
        // Arena defence, treasure elite and lingzhen defence show Save, duel shows Ready, and
        // every other mode shows Fight; the one handler passed in goes to whichever button is
        // shown.
        if (AllWndInstance.Instance.FormationWndInstance.formationType ==
            IntercationType.BATTLE_ARENA_DEFENCE ||
            AllWndInstance.Instance.FormationWndInstance.formationType ==
            IntercationType.TREASURE_ELITE ||
            AllWndInstance.Instance.FormationWndInstance.formationType ==
            IntercationType.LINGZHEN_DEFENCE)
        {
            GOSave.SetActive(true);
            UIEventListener.Get(GOSave).onClick = btnclick;
        }
        else if (AllWndInstance.Instance.FormationWndInstance.formationType ==
                 IntercationType.BATTLE_DUEL)
        {
            _readyBtn.SetActive(true);
            SetMineReadyStatue();
            UIEventListener.Get(_readyBtn).onClick = btnclick;
            FillDuelInfo();
        }
        else
        {
            GOFight.SetActive(true);
            UIEventListener.Get(GOFight).onClick = btnclick;
        }
    }

    private void FillDuelInfo()
    {
    }

    private void SetRemainTime()
    {
    }

    public void SetReadyStatue()
    {
    }

    public void SetMineReadyStatue()
    {
    }

    public void SetTipPanelConfirmBtn(UIEventListener.VoidDelegate btnclick)
    {
        UIEventListener.Get(tipPanelConfirmBtn).onClick = btnclick;
    }

    public void SetTipPanelCancelBtn(UIEventListener.VoidDelegate btnclick)
    {
        // Cancel and Back share one handler, so both trigger the same action.
        UIEventListener.Get(tipPanelCancelBtn).onClick = btnclick;
        UIEventListener.Get(tipPanelBackBtn).onClick = btnclick;
    }

    public void ShowTipPanel(string info1, string info2)
    {
        tipPanel.SetActive(true);
        // The labels are looked up on each call, so Info1 and Info2 must exist under the panel.
        tipPanel.transform.Find("Info1").GetComponent<UILabel>().text = info1;
        tipPanel.transform.Find("Info2").GetComponent<UILabel>().text = info2;
    }

    public void HideTipPanel()
    {
        tipPanel.SetActive(false);
    }


    public void SetFightGuideSign(GameObject go, UIEventListener.VoidDelegate btnclick)
    {
        _fightGuideSign = go;
        // Binding the guide handler replaces the normal Fight handler; the marker is then centered
        // on the button by parenting it there and zeroing its local position.
        UIEventListener.Get(GOFight).onClick = btnclick;
        go.transform.parent = GOFight.transform;
        go.transform.localPosition = Vector3.zero;
    }

    public void SetTransPostionGuideSign(GameObject go, UIEventListener.VoidDelegate btnclick)
    {
        _transPositionGuideSign = go;
        UIEventListener.Get(GOTransPostion).onClick = btnclick;
        go.transform.parent = GOTransPostion.transform;
        go.transform.localPosition = Vector3.zero;
    }

    public void SetCoverGuideSign(GameObject go, UIEventListener.VoidDelegate btnclick)
    {
        _coverGuideSign = go;
        // This marker rebinds the rotate button's handler, sits under Anchors rather than on a
        // button, and has its whole subtree moved to the UI layer.
        UIEventListener.Get(GOTransPostion).onClick = btnclick;
        go.transform.parent = transform.Find("Anchors");
        go.transform.localPosition = Vector3.zero;
        _SeLayerRecursively(go, LayerMask.NameToLayer("UI"));
    }


    public void DestroyFightGuideSign()
    {
        // The field is not cleared; Unity's null check reports a destroyed object as null, so
        // later calls skip it.
        if (_fightGuideSign != null)
        {
            GameObject.Destroy(_fightGuideSign);
        }
    }

    public void DestroyTransPostionGuideSign()
    {
        if (_transPositionGuideSign != null)
        {
            GameObject.Destroy(_transPositionGuideSign);
        }
    }

    public void DestroyCoverGuideSign()
    {
        if (_coverGuideSign != null)
        {
            GameObject.Destroy(_coverGuideSign);
        }
    }

    private void _SeLayerRecursively(GameObject obj, int value)
    {
        // Depth-first: the object itself, then each child and all of its descendants, get the same
        // layer.
        obj.layer = value;

        for (int i = 0; i < obj.transform.childCount; ++i)
        {
            Transform item = obj.transform.GetChild(i);
            _SeLayerRecursively(item.gameObject, value);
        }
    }
}
