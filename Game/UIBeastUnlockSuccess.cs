/*
 * Unlock-success popup. SetData shows the start effect and the message and disables the back
 * button for 0.5 seconds. Closing disables the button again, swaps to the end effect, and after
 * 0.5 seconds plays the fight effect and hides the popup.
 */
using UnityEngine;

/// <summary>
/// 天由解锁完成界面
/// </summary>
public class UIBeastUnlockSuccess:MonoBehaviour
{
    public GameObject goBack;
    public GameObject startEffect;
    public GameObject endEffect;
    public UILabel lab;

    void Awake()
    {
        transform.GetComponent<UIPanel>().depth = AllWndInstance.Instance.BeastController.UILogic.transform.parent.GetComponent<UIPanel>().depth + 10;
        // The label's panel sits at main depth plus 20, above this popup's plus 10, so the text
        // draws over the popup.
        lab.transform.parent.GetComponent<UIPanel>().depth = AllWndInstance.Instance.BeastController.UILogic.transform.parent.GetComponent<UIPanel>().depth + 20;
        UIEventListener.Get(goBack).onClick = OnClose;
    }

    void Start()
    {
    }
    void Update()
    {
    }

    public void SetData(string str)
    {
        startEffect.SetActive(true);
        lab.gameObject.SetActive(true);
        lab.text = str;
        //加个0.5秒的时间，防止吞掉功能引导点击
        goBack.GetComponent<UIEventListener>().enabled = false;
        Invoke("_SetEnable", 0.5f);
    }

    void _SetEnable()
    {
        goBack.GetComponent<UIEventListener>().enabled = true;
    }

    void OnClose(GameObject go)
    {
        //加个0.5秒的时间，防止吞掉功能引导点击
        goBack.GetComponent<UIEventListener>().enabled = false;
        startEffect.SetActive(false);
        endEffect.SetActive(true);
        lab.gameObject.SetActive(false);
        Invoke("_Close", 0.5f);
    }

    void _Close()
    {
        UICommon.ShowDominateFightEffect();
        gameObject.SetActive(false);
    }
}
