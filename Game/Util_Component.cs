/*
 * Static helpers that find or attach components on a GameObject, returning null when the object or
 * target is missing.
 */
using UnityEngine;

/// <summary>
/// Collection of convenience functions for components.
/// </summary>
public static class Util_Component
{
	/// <summary>
	/// Checks g itself first and then each ancestor, matching the component by its type name
	/// string.
	/// </summary>
	static public T FindParent<T> (GameObject g) where T : Component
	{
        if (g == null)
        {
            return default(T);
        }
        for (Transform t = g.transform; t != null; t = t.parent)
        {
            T comp = t.GetComponent(typeof(T).ToString()) as T;
            if (comp != null)
            {
                return comp;
            }
        }
		return default(T);
	}

    /// <summary>
    /// An existing component of type T is returned as is, so a second one is not added.
    /// </summary>
    static public T AddComponent<T>(GameObject go) where T : Component
    {
        if (go == null)
        {
            return default(T);
        }
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        return comp;
    }

    static public T GetComponent<T>(GameObject go, string path) where T : Component
    {
        // The path is resolved relative to go's own transform.
        Transform t = go.transform.FindChild(path);
        if (t == null)
        {
            return default(T);
        }
        return t.GetComponent<T>();
    }
}
