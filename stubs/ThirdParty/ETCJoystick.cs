// Stand-in for ETCJoystick of Easy Touch Controls (the on-screen joystick package for Unity): a
// component whose touch area is the left half of the screen (chosen here; the package sets it in
// the scene). OpenJoy shows and enables it, onTouchStart fires the callbacks added to it, and
// isScreenPointOverArea tells whether a screen point falls in the area and where inside it. A touch
// is delivered as the package's pointer handlers take it: OnPointerDown (the press, firing
// onTouchStart), OnDrag (the finger moved by a delta in pixels; the thumb follows it up to the
// joystick's radius) and OnPointerUp (the release: the thumb goes back to its centre). While the
// thumb is off its centre, each frame the enabled joystick fires onMove with the push (each axis -1
// to 1, x right, y up the screen); the frame it is back, onMoveEnd (their AddListener takes the
// game's callbacks). Only the members the game and the host call are here.
using System;
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public OnTouchStartHandler onTouchStart = new OnTouchStartHandler();
    public OnMoveHandler onMove = new OnMoveHandler();
    public OnMoveEndHandler onMoveEnd = new OnMoveEndHandler();

    // How far, in pixels, the thumb travels from its centre (chosen here; the package sizes it in the scene).
    public float radius = 100f;

    Vector2 thumb;
    bool moving;

    public class OnTouchStartHandler
    {
        public event Action Listeners;

        public void Invoke()
        {
            Listeners?.Invoke();
        }
    }

    public class OnMoveHandler
    {
        event Action<Vector2> listeners;

        public void AddListener(Action<Vector2> call) { listeners += call; }

        public void Invoke(Vector2 push) { listeners?.Invoke(push); }
    }

    public class OnMoveEndHandler
    {
        event Action listeners;

        public void AddListener(Action call) { listeners += call; }

        public void Invoke() { listeners?.Invoke(); }
    }

    public void OpenJoy()
    {
        gameObject.SetActive(true);
        enabled = true;
    }

    public void OnPointerDown(object eventData)
    {
        thumb = Vector2.zero;
        onTouchStart.Invoke();
    }

    public void OnDrag(Vector2 delta)
    {
        thumb += delta;
        if (thumb.magnitude > radius)
        {
            thumb = thumb.normalized * radius;
        }
    }

    public void OnPointerUp(object eventData)
    {
        thumb = Vector2.zero;
    }

    void Update()
    {
        if (thumb != Vector2.zero)
        {
            moving = true;
            onMove.Invoke(thumb / radius);
        }
        else if (moving)
        {
            moving = false;
            onMoveEnd.Invoke();
        }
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
