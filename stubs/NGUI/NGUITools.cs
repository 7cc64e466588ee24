// Stand-in for the NGUI toolkit: NGUITools, NGUIMath, NGUIText, RealTime and IgnoreTimeScale, the
// helpers the game calls (children, activation, layers, widget bounds, springs, pivots, text symbols).
using System.Text;
using UnityEngine;

public static class NGUITools
{
	/// <summary>Instantiates prefab (or a new object) under parent, at zero local position and unit scale, on the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = prefab != null ? Object.Instantiate(prefab) : new GameObject();
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>Unparents and destroys the object (a GameObject, or the given component).</summary>
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }

	public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0, imax = t.childCount; i < imax; ++i)
			SetLayer(t.GetChild(i).gameObject, layer);
	}

	/// <summary>The topmost object of go's hierarchy.</summary>
	public static GameObject GetRoot(GameObject go)
	{
		Transform t = go.transform;
		while (t.parent != null) t = t.parent;
		return t.gameObject;
	}

	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}
}

public static class NGUIMath
{
	/// <summary>The bounds of the widgets under content (active ones only unless considerInactive), in relativeTo's space.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive = false)
	{
		if (content == null || relativeTo == null) return new Bounds(Vector3.zero, Vector3.zero);
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		Matrix4x4 toLocal = relativeTo.worldToLocalMatrix;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>(considerInactive))
		{
			if (!considerInactive && !w.enabled) continue;
			Vector3[] corners = w.worldCorners;
			for (int j = 0; j < 4; ++j)
			{
				Vector3 v = toLocal.MultiplyPoint3x4(corners[j]);
				if (!any) { min = max = v; any = true; }
				else { min = Vector3.Min(min, v); max = Vector3.Max(max, v); }
			}
		}
		if (!any) return new Bounds(Vector3.zero, Vector3.zero);
		Bounds b = new Bounds(min, Vector3.zero);
		b.Encapsulate(max);
		return b;
	}

	public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans, false); }

	public static Bounds CalculateRelativeWidgetBounds(Transform trans, bool considerInactive) { return CalculateRelativeWidgetBounds(trans, trans, considerInactive); }

	/// <summary>Offset of a pivot in 0..1 from the bottom-left corner.</summary>
	public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
	{
		Vector2 v = Vector2.zero;
		if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
		else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
		if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
		else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
		return v;
	}

	/// <summary>Share of the way a spring of this strength closes over deltaTime (60 steps a second).</summary>
	static float SpringFactor(float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		int steps = Mathf.RoundToInt(deltaTime * 1000f) / 16;
		float keep = 1f;
		for (int i = 0; i < steps; ++i) keep *= 1f - Mathf.Clamp01(strength * 0.016f);
		return 1f - keep;
	}

	public static float SpringLerp(float from, float to, float strength, float deltaTime)
	{
		return Mathf.Lerp(from, to, SpringFactor(strength, deltaTime));
	}

	public static Vector3 SpringLerp(Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		return Vector3.Lerp(from, to, SpringFactor(strength, deltaTime));
	}

	/// <summary>Damps velocity over deltaTime; returns the distance it covers meanwhile.</summary>
	public static Vector3 SpringDampen(ref Vector3 velocity, float strength, float deltaTime)
	{
		if (deltaTime > 1f) deltaTime = 1f;
		float dampening = 1f - strength * 0.001f;
		int ms = Mathf.RoundToInt(deltaTime * 1000f);
		Vector3 offset = Vector3.zero;
		for (int i = 0; i < ms; ++i)
		{
			offset += velocity * 0.06f;
			velocity *= dampening;
		}
		return offset;
	}
}

public static class NGUIText
{
	/// <summary>Removes [RRGGBB], [-], [b] and the like, leaving plain text.</summary>
	public static string StripSymbols(string text)
	{
		if (text == null) return null;
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; ++i)
		{
			int len = SymbolLength(text, i);
			if (len > 0) { i += len - 1; continue; }
			sb.Append(text[i]);
		}
		return sb.ToString();
	}

	static int SymbolLength(string text, int i)
	{
		if (text[i] != '[') return 0;
		int close = text.IndexOf(']', i);
		if (close < 0) return 0;
		string inner = text.Substring(i + 1, close - i - 1);
		switch (inner)
		{
			case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url":
				return inner.Length + 2;
		}
		if (inner.StartsWith("url=")) return inner.Length + 2;
		if (inner.Length == 6 || inner.Length == 8)
		{
			foreach (char c in inner) if (!System.Uri.IsHexDigit(c)) return 0;
			return inner.Length + 2;
		}
		return 0;
	}
}

/// <summary>Time that runs on whatever the time scale is.</summary>
public static class RealTime
{
	public static float time { get { return Time.realtimeSinceStartup; } }
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

/// <summary>Base of behaviours that move by real time rather than scaled time.</summary>
public class IgnoreTimeScale : MonoBehaviour
{
	protected float UpdateRealTimeDelta() { return RealTime.deltaTime; }
}
