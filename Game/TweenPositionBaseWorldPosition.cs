using UnityEngine;

/// <summary>
/// Position tween whose from/to are offsets from a base point: either a world position projected
/// into NGUI space (World), or a position in the parent's space (ParentPos) when the label follows
/// an object.
/// </summary>
public class TweenPositionBaseWorldPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    private Vector3 mBasePosition = Vector3.zero;

    public Vector3 World
    {
        set { mBasePosition = cWndManager.CalcWorldPositionToNGUI(value); }
    }

    public Vector3 ParentPos
    {
        set { mBasePosition = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localPosition = mBasePosition + from * (1f - factor) + to * factor;
    }
}
