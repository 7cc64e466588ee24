/*
 * Calls _del at most once per drag, when the first drag step moves 1.5 or more right or more than
 * 1.5 left; OnDragEnd re-arms it.
 */
using UnityEngine;

public class UIDragComponent : MonoBehaviour {
	public UIDelegate.Dele _del;
    private bool _first = true;

    private void OnDrag(Vector2 delta)
    {
        if (!_first) return;

        if (delta.x >= 1.5f)
        {
            _del();
        }
        else if (delta.x < -1.5f)
        {
            _del();
        }
        _first = false;
    }

    private void OnDragEnd()
    {
        _first = true;
    }
}
