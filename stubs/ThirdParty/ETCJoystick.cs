// Stand-in for ETCJoystick of Easy Touch Controls (the on-screen joystick package for Unity): a
// component whose touch area is the left half of the screen (chosen here; the package sets it in
// the scene). OpenJoy shows and enables it, onTouchStart fires the callbacks added to it, and
// isScreenPointOverArea tells whether a screen point falls in the area and where inside it. Only
// the members the game calls are here. No drag is fed to it, so it keeps no thumb position and
// OnPointerUp (the release of a press) has nothing to reset.
using System;
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public OnTouchStartHandler onTouchStart = new OnTouchStartHandler();

    public class OnTouchStartHandler
    {
        public event Action Listeners;

        public void Invoke()
        {
            Listeners?.Invoke();
        }
    }

    public void OpenJoy()
    {
        gameObject.SetActive(true);
        enabled = true;
    }

    public void OnPointerUp(object eventData)
    {
    }

    public bool isScreenPointOverArea(Vector2 screenPoint, ref Vector2 localPoint)
    {
        Rect area = new Rect(0f, 0f, Screen.width * 0.5f, Screen.height);
        if (!gameObject.activeInHierarchy || !area.Contains(screenPoint))
        {
            return false;
        }
        localPoint = screenPoint - area.position;
        return true;
    }
}
