/*
 * Shows a one-line tip naming a friend, plays a background effect and animates the label in and
 * out with iTween on timers. SetData stores the message and also publishes it on UIDataMgr's
 * SkyMonsterModel; enabling or disabling the object clears both.
 */
using UnityEngine;

public class MessageTimer : MonoBehaviour {
    private TipMessageData data = null;
    public UILabel info;
    public GameObject EffectBg;

    /// <summary>
    /// Times in seconds: time1 is the wait before the label grows in and time2 the wait before it
    /// shrinks away, while time4 and time3 are the grow and shrink durations.
    /// </summary>
    public float time1 = 0.1f;
    public float time2 = 3.1f;
    public float time3 = 0.1f;
    public float time4 = 0.1f;

    public void SetData(TipMessageData message)
    {
        data = message;
        UIDataMgr.Ins.SkyMonsterModel.data = message;
        if (info == null)
        {
            info = transform.GetComponentInChildren<UILabel>();
        }
        // FriendProperty must be set on the message before this call, since its name fills the
        // format string.
        info.text = string.Format(UICommon.GetTextName(90112830),data.FriendProperty.Info.Name);
        Play();
    }
    void Play()
    {
        // Turning the effect off and then on restarts it. Cancelling pending invokes first stops a
        // repeated SetData from firing the old show or hide.
        EffectBg.SetActive(false);
        EffectBg.SetActive(true);
        CancelInvoke("ShowLabel");
        Invoke("ShowLabel", time1);
        CancelInvoke("HideLabel");
        Invoke("HideLabel", time2);
    }
    void HideLabel()
    {
        iTween.ScaleTo(info.gameObject, Vector3.zero, time3);
    }
    void ShowLabel()
    {
        info.transform.localScale = Vector3.zero;
        iTween.ScaleTo(info.gameObject, Vector3.one, time4);
    }

    public void ClearData()
    {
        data = null;
        if (UIDataMgr.Ins != null && UIDataMgr.Ins.SkyMonsterModel != null)
        {
            UIDataMgr.Ins.SkyMonsterModel.data = null;
        }
        if (info != null)
        {
            info.transform.localScale = Vector3.zero;
        }
        if (EffectBg != null)
        {
            EffectBg.SetActive(false);
        }
    }

	// Use this for initialization
	void Start () {
        info.transform.localScale = Vector3.zero;
        EffectBg.SetActive(false);
	}

    void OnEnable()
    {
        ClearData();
    }

    void OnDisable()
    {
        ClearData();
    }

    void OnDestroy()
    {
    }
}
