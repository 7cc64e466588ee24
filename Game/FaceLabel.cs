/*
 * Setting text pushes it to the UILabel and marks a fill as pending. The next LateUpdate then
 * calls onFillPost exactly once, so several sets within one frame give one callback. AwakeInit may
 * run from the setter before Awake, and it is idempotent.
 */
using UnityEngine;

/// <summary>
/// 聊天内容的文字标签: 文字交给同一对象上的UILabel显示, 排版完成(下一次LateUpdate)后回调onFillPost,
/// 调用方据此按实际宽度调整气泡
/// </summary>
public class FaceLabel : MonoBehaviour
{
    public delegate void OnFillPost(FaceLabel label);

    public OnFillPost onFillPost;

    /// <summary>
    /// 内容按链接文字处理(玩家发送的聊天内容)
    /// </summary>
    public bool IsUrlText = false;

    public UILabel labelText;

    string mText = string.Empty;
    bool mFillPending = false;

    /// <summary>
    /// 可能在Awake之前被调用, 找到(或加上)显示用的UILabel
    /// </summary>
    public void AwakeInit()
    {
        // A label that is already assigned, whether set in the Inspector or found earlier, is
        // kept.
        if (labelText != null)
        {
            return;
        }
        labelText = GetComponent<UILabel>();
        if (labelText == null)
        {
            labelText = gameObject.AddComponent<UILabel>();
        }
    }

    void Awake()
    {
        AwakeInit();
    }

    public string text
    {
        get { return mText; }
        set
        {
            AwakeInit();
            // A null value is stored and shown as an empty string.
            mText = value == null ? string.Empty : value;
            labelText.text = mText;
            mFillPending = true;
        }
    }

    public int height
    {
        get { return labelText.height; }
    }

    /// <summary>
    /// 排版后的实际宽度
    /// </summary>
    public float RealWidth
    {
        get { return labelText.width; }
    }

    void LateUpdate()
    {
        if (!mFillPending)
        {
            return;
        }
        // The flag is cleared before the callback, so a callback that sets text again schedules a
        // fresh callback for the next frame.
        mFillPending = false;
        if (onFillPost != null)
        {
            onFillPost(this);
        }
    }
}
