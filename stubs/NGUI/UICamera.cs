// Stand-in for the NGUI toolkit: UICamera, which delivers input to the UI as notifications
// (OnPress, OnClick, OnSelect, OnDragStart/OnDrag/OnDragEnd) sent by message to the touched object.
//
// Stand-in-only entries, for the host (Launcher) and tests, which stand in for a person's touch:
//   UICamera.Click(go)          press, release and click on go: OnPress(true), OnPress(false), OnClick
//   UICamera.Press(go, bool)    press or release on go (a press also selects go)
//   UICamera.Select(go, bool)   selects go (OnSelect(true)), unselecting the object selected before,
//                               or unselects it
//   UICamera.Drag(go, delta)    a drag of delta pixels on go: OnPress(true), OnDragStart, OnDrag(delta),
//                               OnDragEnd, OnPress(false) (a dragged touch gives no click)
// While a notification runs, UICamera.current, currentTouch (pos, delta, current, pressed),
// currentTouchID and hoveredObject describe the touch, as the handlers read them. The messages reach
// the object's components: UIEventListener calls its delegates, UIButton executes its onClick list,
// UIToggle toggles, UIInput takes selection. Typing goes to UIInput.value (fires onChange) and
// UIInput.Submit() (fires onSubmit).
using UnityEngine;

public class UICamera : MonoBehaviour
{
	/// <summary>The camera on this object.</summary>
	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	public enum ClickNotification
	{
		None,
		Always,
		BasedOnDelta,
	}

	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public GameObject current;
		public GameObject pressed;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	public static UICamera current;
	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;
	public static int currentTouchID = -100;
	public static GameObject hoveredObject;
	public static RaycastHit lastHit;
	public static Vector3 lastWorldPosition = Vector3.zero;

	static GameObject mSelected;
	static readonly MouseOrTouch mTouch = new MouseOrTouch();

	void Awake()
	{
		if (current == null) current = this;
		if (currentCamera == null) currentCamera = GetComponent<Camera>();
	}

	void OnDestroy()
	{
		if (current == this) current = null;
	}

	/// <summary>The selected object; changing it sends OnSelect(false) to the old and OnSelect(true) to the new one.</summary>
	public static GameObject selectedObject
	{
		get { return mSelected; }
		set { Select(value, true); }
	}

	/// <summary>Sends funcName with its argument to every component of an active object.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	static void BeginTouch(GameObject go)
	{
		currentTouchID = -1;
		currentTouch = mTouch;
		mTouch.current = go;
		hoveredObject = go;
		if (go != null)
		{
			lastWorldPosition = go.transform.position;
			if (currentCamera != null) mTouch.pos = currentCamera.WorldToScreenPoint(lastWorldPosition);
		}
	}

	static void EndTouch()
	{
		currentTouch = null;
		currentTouchID = -100;
	}

	public static void Press(GameObject go, bool pressed)
	{
		BeginTouch(go);
		if (pressed)
		{
			mTouch.pressed = go;
			mTouch.delta = Vector2.zero;
			if (mSelected != go) Select(go, true);
			BeginTouch(go);
			Notify(go, "OnPress", true);
		}
		else
		{
			Notify(go, "OnPress", false);
			mTouch.pressed = null;
		}
		EndTouch();
	}

	public static void Click(GameObject go)
	{
		Press(go, true);
		Press(go, false);
		BeginTouch(go);
		Notify(go, "OnClick", null);
		EndTouch();
	}

	public static void Select(GameObject go, bool selected)
	{
		if (!selected)
		{
			if (mSelected != go) return;
			mSelected = null;
			BeginTouch(go);
			Notify(go, "OnSelect", false);
			EndTouch();
			return;
		}
		if (mSelected == go) return;
		GameObject old = mSelected;
		mSelected = null;
		if (old != null)
		{
			BeginTouch(old);
			Notify(old, "OnSelect", false);
		}
		mSelected = go;
		if (go != null)
		{
			BeginTouch(go);
			Notify(go, "OnSelect", true);
		}
		EndTouch();
	}

	public static void Drag(GameObject go, Vector2 delta)
	{
		Press(go, true);
		BeginTouch(go);
		mTouch.pressed = go;
		Notify(go, "OnDragStart", null);
		mTouch.delta = delta;
		mTouch.pos += delta;
		Notify(go, "OnDrag", delta);
		Notify(go, "OnDragEnd", null);
		EndTouch();
		Press(go, false);
	}
}
