/*
 * Static helpers over the Unity scene API. They cover child lookup by path or by numbered name,
 * reparenting with a local pose, uniform scale, instantiation and cloning from Resources,
 * destroy-and-clear, squared distances, and scaling screen positions to NGUI. Lookups and Clone
 * return null for a missing parent or asset, while the reparenting and scale helpers expect
 * non-null objects.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 引擎常用操作的辅助函数: 子节点查找, 挂接, 缩放, 克隆, 销毁, 平面距离
/// </summary>
public static class UnityAssisstant
{
    /// <summary>
    /// 按路径找子节点(路径用'/'分隔), 找不到返回null
    /// </summary>
    public static GameObject GetChild(this GameObject parent, string path)
    {
        if (null == parent)
        {
            return null;
        }
        Transform child = parent.transform.Find(path);
        return null == child ? null : child.gameObject;
    }

    /// <summary>
    /// 直接子节点中名字为name或name后接编号(Star1, Star_2, Star (3))的节点, 按节点顺序
    /// </summary>
    public static List<GameObject> GetChildren(GameObject parent, string name)
    {
        List<GameObject> list = new List<GameObject>();
        if (null == parent)
        {
            return list;
        }
        Transform root = parent.transform;
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            if (_IsNumbered(child.name, name))
            {
                list.Add(child.gameObject);
            }
        }
        return list;
    }

    /// <summary>
    /// What follows the prefix, after trimming outer spaces and outer _, ( and ) characters, must
    /// be empty or all digits. With name Star, the names Star, Star_2 and Star (3) match, StarA and
    /// "Star1 2" do not, and Star__ matches because nothing is left.
    /// </summary>
    static bool _IsNumbered(string childName, string name)
    {
        if (!childName.StartsWith(name))
        {
            return false;
        }
        string rest = childName.Substring(name.Length).Trim().Trim('_', '(', ')');
        for (int i = 0; i < rest.Length; i++)
        {
            if (!char.IsDigit(rest[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 平面上两点距离的平方(比较时用半径的平方)
    /// </summary>
    public static float Distance2(Vector2 left, Vector2 right)
    {
        // (0,0) and (3,4) give 25, which is within radius 5 because 25 <= 5*5.
        return (left - right).sqrMagnitude;
    }

    /// <summary>
    /// Includes y, so this measures in 3D rather than on the ground plane.
    /// </summary>
    public static float Distance2(Vector3 left, Vector3 right)
    {
        return (left - right).sqrMagnitude;
    }

    /// <summary>
    /// 把model挂到target下, 局部位置和朝向归零(或取给定值)
    /// </summary>
    public static void JionTransform(Transform model, Transform target)
    {
        JionTransform(model, target, Vector3.zero, Quaternion.identity);
    }

    public static void JionTransform(GameObject model, GameObject target)
    {
        JionTransform(model.transform, target.transform, Vector3.zero, Quaternion.identity);
    }

    public static void JionTransform(GameObject model, GameObject target, Vector3 position, Quaternion rotation)
    {
        JionTransform(model.transform, target.transform, position, rotation);
    }

    public static void JionTransform(Transform model, Transform target, Vector3 position, Quaternion rotation)
    {
        // Setting parent keeps the world pose, so the local position and rotation are written
        // afterwards to land exactly on the given values. Local scale stays as the reparent
        // adjusted it.
        model.parent = target;
        model.localPosition = position;
        model.localRotation = rotation;
    }

    public static void SetScale(GameObject obj, float scale)
    {
        obj.transform.localScale = new Vector3(scale, scale, scale);
    }

    public static GameObject Instantiate(GameObject original)
    {
        return Object.Instantiate(original);
    }

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        return Object.Instantiate(original, position, rotation);
    }

    /// <summary>
    /// 从Resources路径加载预制并克隆一份, 没有该资源返回null
    /// </summary>
    public static GameObject Clone(string path)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        return null == prefab ? null : Instantiate(prefab);
    }

    /// <summary>
    /// 销毁并把引用置空
    /// </summary>
    public static void Destroy(ref Object main)
    {
        // Unity's null check also treats a destroyed object as null, so a stale reference is
        // simply cleared.
        if (null != main)
        {
            Object.Destroy(main);
        }
        main = null;
    }

    public static void Destroy(ref GameObject gameObject)
    {
        if (null != gameObject)
        {
            Object.Destroy(gameObject);
        }
        gameObject = null;
    }

    /// <summary>
    /// 屏幕像素换算到NGUI的虚拟分辨率(UIRoot的activeHeight对应屏幕高)
    /// </summary>
    public static Vector3 ScreenToNGUIScale(Vector3 XYScreenPos)
    {
        if (UIRoot.list.Count == 0 || Screen.height <= 0)
        {
            return XYScreenPos;
        }
        // Example: activeHeight 720 on a screen 1440 pixels high gives 0.5, so (200,100,0) becomes
        // (100,50,0). Only the first UIRoot is used.
        float scale = (float)UIRoot.list[0].activeHeight / Screen.height;
        return XYScreenPos * scale;
    }
}
