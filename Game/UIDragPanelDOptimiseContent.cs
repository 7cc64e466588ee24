/*
 * Forwards NGUI press and drag events from this object to the assigned UIDragPanelDOptimise, only
 * while this component is enabled, its GameObject is active and the reference is set.
 */
using UnityEngine;

public class UIDragPanelDOptimiseContent : MonoBehaviour
{
    public UIDragPanelDOptimise uiDragPanelOptimise;

    private void OnPress(bool pressed)
    {
        if (this.enabled && NGUITools.GetActive(this.gameObject) && uiDragPanelOptimise != null)
        {
            this.uiDragPanelOptimise.OnPress(pressed);
        }
    }

    private void OnDrag(Vector2 delta)
    {
        if (this.enabled && NGUITools.GetActive(this.gameObject) && uiDragPanelOptimise != null)
        {
            this.uiDragPanelOptimise.OnDrag(delta);
        }
    }
}
