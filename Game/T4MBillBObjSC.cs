/*
 * Component holding a renderer and a root transform, both hidden from the Unity inspector.
 */
using UnityEngine;

public class T4MBillBObjSC : MonoBehaviour
{
    [HideInInspector]
    public Renderer Render;                             // 渲染组件

    [HideInInspector]
    public Transform Transf;                            // 根节点
}
