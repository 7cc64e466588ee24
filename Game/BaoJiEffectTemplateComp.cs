/*
 * Restarts an Animator-driven effect by turning the object off and on, sets the value label, and
 * keeps IsRunning true for 0.58 seconds through a delayed Invoke.
 */
using UnityEngine;

public class BaoJiEffectTemplateComp : MonoBehaviour
{
    public Animator Anima;

    public UILabel LblBaoJiValue;

    private bool mIsRunning;

    public bool IsRunning
    {
        get { return this.mIsRunning; }
    }

    public void Play(string str_content)
    {
        this.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
        this.LblBaoJiValue.text = str_content;
        this.mIsRunning = true;
        // A pending callback is cancelled first, so repeated calls keep IsRunning true until 0.58
        // seconds after the last call.
        if (this.IsInvoking("OnFinishCallback"))
        {
            this.CancelInvoke("OnFinishCallback");
        }

        this.Invoke("OnFinishCallback", 0.58f);
    }

    private void OnFinishCallback()
    {
        this.mIsRunning = false;
    }
}
