/*
 * Stores up to two values of any type on a GameObject through an added component, so a UI callback
 * that gets only the object can recover its data.
 */
using UnityEngine;

/// <summary>
/// 把一份数据绑定到界面对象上(按钮、格子), 点击回调里再按对象取回; 每个对象两个槽位
/// </summary>
public class UIBindData : MonoBehaviour
{
    public object Data;
    public object Data2;

    /// <summary>
    /// The component is added on the first write, so a later write to one slot leaves the other
    /// unchanged.
    /// </summary>
    static UIBindData _Get(GameObject go)
    {
        UIBindData bind = go.GetComponent<UIBindData>();
        if (bind == null)
        {
            bind = go.AddComponent<UIBindData>();
        }
        return bind;
    }

    public static void AddData(GameObject go, object data)
    {
        _Get(go).Data = data;
    }

    public static void AddData2(GameObject go, object data)
    {
        _Get(go).Data2 = data;
    }

    /// <summary>
    /// 没有绑定过数据的对象返回null
    /// </summary>
    public static object GetData(GameObject go)
    {
        UIBindData bind = go.GetComponent<UIBindData>();
        return bind == null ? null : bind.Data;
    }

    public static object GetData2(GameObject go)
    {
        UIBindData bind = go.GetComponent<UIBindData>();
        return bind == null ? null : bind.Data2;
    }
}
