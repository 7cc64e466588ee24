/*
 * Shows a combat power gain as a short timed popup. SetData stores the base and added values and
 * plays a sound, and once Start has run the display is scheduled. After 0.25 s the labels appear
 * with the base value counting up by the added amount, after 1.85 s they hide, and at 4 s the
 * window is closed through cWndManager.
 */
using UnityEngine;
using System.Collections;

public class UIPowerUpComp : BaseSubPanelComp
{

    public UILabel addLabel;
    public UILabel upLabel;

    /// <summary>
    /// -1 marks that no data has arrived yet; Start schedules the display only when SetData came
    /// first.
    /// </summary>
    private int basePower = -1;
    private int addPower = 123;

    private bool isHasStart = false;

    void Start()
    {
        isHasStart = true;

        addLabel.gameObject.SetActive(false);
        upLabel.gameObject.SetActive(false);

        if (basePower != -1)
        {
            ShowPower();
        }
    }

    public void SetData(int basePower, int addPower)
    {
		SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_zhanlitisheng,150,1.0f);
        this.basePower = basePower;
        this.addPower = addPower;

        // Before Start the values are only stored, and Start picks them up.
        if (isHasStart)
        {
            ShowPower();
        }
		
    }


	private void ShowPower()
	{
		DelayedDelegate.RegisterNoArgs(0.25f,new DelayDelegateItem.DelayedDelegateCallbackNoArgs(DoPowerLabel));
		DelayedDelegate.RegisterNoArgs(1.85f,new DelayDelegateItem.DelayedDelegateCallbackNoArgs(EndPowerLabel));
		DelayedDelegate.RegisterNoArgs(4.0f,new DelayDelegateItem.DelayedDelegateCallbackNoArgs(FinishShow));
	}


    private void DoPowerLabel()
    {
        addLabel.gameObject.SetActive(true);
        upLabel.gameObject.SetActive(true);
        addLabel.text = UICommon.GetFightValueStr(basePower);
        upLabel.text = "+" + UICommon.GetFightValueStr(addPower);

        PlayRollEffect(addPower);
    }

    private void EndPowerLabel()
    {
        if (addLabel != null)
        {
            addLabel.gameObject.SetActive(false);
        }

        if (upLabel != null)
        {
            upLabel.gameObject.SetActive(false);
        }
    }

    //play other score up effect
    private void PlayRollEffect(float score)
    {
        // Stops and removes earlier tweens on this object, so a repeat call does not run two
        // counters on the same label.
        iTween.Stop(gameObject);
        RemoveItweenAll(gameObject);

        Hashtable args = new Hashtable();
        args["from"] = 0f;
        args["to"] = score;
        args["time"] = 1.0f;
        args["onupdate"] = "OnRollItweenUpdate";
        args["onupdatetarget"] = gameObject;
        args["easetype"] = iTween.EaseType.easeInOutCubic;
		iTween.ValueTo(gameObject, args);
    }

    /// <summary>
    /// iTween calls this with the tween value. Example: base 1000 and add 250 show about 1125
    /// halfway through, since easeInOutCubic is at half at mid-time, and end at 1250.
    /// </summary>
    void OnRollItweenUpdate(float value)
    {
        int val = (int)value;
		addLabel.text = UICommon.GetFightValueStr(basePower + val);
    }

    private void FinishShow()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_PowerUp);
    }


    private void RemoveItweenAll(GameObject target)
    {
        iTween[] tweenArray = target.transform.GetComponents<iTween>();
        foreach (iTween tween in tweenArray)
        {
            tween.enabled = false;
            GameObject.Destroy(tween);
        }
    }

    /// <summary>
    /// Walks up the parents until one has a UIPanel, returning null past the root.
    /// </summary>
    private UIPanel GetUIPanel(Transform tf)
    {
        if (tf == null)
        {
            return null;
        }

        UIPanel uiPanel = tf.GetComponent<UIPanel>();
        if (uiPanel != null)
        {
            return uiPanel;
        }

        return GetUIPanel(tf.parent);
    }
}
