/*
 * Vector3 flow list whose items are UIVectorIndexTemplte components, so each item moves its local
 * position from start to end in turn.
 */
using UnityEngine;

/// <summary>
/// 顺序动画
/// 等待上一个动画结束再开始，可以设置间隔时间
/// </summary>
public class UIVectorFlowList : UIVectorTemplteList
{
    public static UIVectorFlowList Get(GameObject go)
    {
        var script = go.transform.GetComponent<UIVectorFlowList>();
        if (script == null)
        {
            script = go.AddComponent<UIVectorFlowList>();
        }
        return script;
    }

    protected override UIValueIndexItemTemplete<UnityEngine.Vector3> _GetFlowItem(GameObject go)
    {
        return UIVectorIndexTemplte.Get(go);
    }
}
