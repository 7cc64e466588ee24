/*
 * Plays a two-stage pop effect on a label. Play shows the text and tweens its uniform scale from
 * FromValue down to 1 over Time seconds. OnFirstComplete then waits 0.2 seconds and fades alpha
 * from 1 to 0 over 0.3 seconds, and OnComplete clears the running flag. iTween reaches SetScale,
 * OnSetAlpha and the two completion methods by their string names on this object, so renaming any
 * of them breaks the chain.
 */
using UnityEngine;

public class BaoJiEffectForLabelComp : MonoBehaviour
{
    public UILabel Label;

    public float FromValue = 15f;

    public float Time = 0.1f;

    private bool mIsRunning;

    public bool IsRunning
    {
        get { return this.mIsRunning; }
    }

    public void Play(string str_content)
    {
        // A call made while the effect runs is dropped outright, not queued, so its text never
        // shows.
        if (this.mIsRunning || null == this.Label)
        {
            return;
        }

        this.mIsRunning = true;
        // Alpha is reset because the previous run's fade leaves it at 0.
        this.Label.alpha = 1f;
        this.Label.gameObject.SetActive(true);
        this.Label.text = str_content;
        iTween t = base.gameObject.GetComponent<iTween>();
        if (null != t)
        {
            t.enabled = false;
            Destroy(t);
        }
        iTween.ValueTo(this.Label.gameObject,
            iTween.Hash("from", this.FromValue, "to", 1f, "time", this.Time, "easetype", iTween.EaseType.linear,
                "onupdatetarget", base.gameObject, "onupdate", "SetScale", "ignoretimescale", false, "oncompletetarget",
                base.gameObject, "oncomplete", "OnFirstComplete"));
    }

    private void SetScale(float value)
    {
        this.Label.transform.localScale = new Vector3(value, value, value);
    }

    private void OnFirstComplete()
    {
        iTween.ValueTo(this.Label.gameObject,
            iTween.Hash("from", 1f, "to", 0f, "delay", 0.2f, "time", 0.3f, "easetype", iTween.EaseType.linear,
                "onupdatetarget", base.gameObject, "onupdate", "OnSetAlpha", "ignoretimescale", false,
                "oncompletetarget", base.gameObject, "oncomplete", "OnComplete"));
    }

    private void OnSetAlpha(float value)
    {
        this.Label.alpha = value;
    }

    private void OnComplete()
    {
        this.mIsRunning = false;
    }
}
