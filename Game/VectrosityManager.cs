/*
 * Defines line style templates edited in the inspector and hands them to a shared manager.
 * LineTemplate holds the raw serialized values. Its getters replace non-positive values with
 * defaults and clamp the results to 0.1–1000. LineTemplateContainer, placed on a scene object,
 * passes each of its templates to VectrosityModuleManager.Instance when it wakes. The manager is a
 * lazily created singleton that holds a static dictionary from string to template.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Vectrosity;

[Serializable]
public class LineTemplate
{
    /// <summary>
    /// Default value of TemplateName when the inspector leaves it unchanged.
    /// </summary>
    public static readonly string ErrorTemplateName = "NoName";
    [Header("Line材质")]
    public Material LineMaterial;
    [Header("Line类型,(LineType.Continuous : 连续 | LineType.Discrete : 断续")]
    public LineType Type;
    [Header("模板名称[保持唯一]")]
    public string TemplateName = ErrorTemplateName;
    [Header("宽度(默认2.5)")]
    public float Width = 2.5f;
    [Header("连接点转角填充类型")]
    public Joins JoinMode = Joins.Weld;
    [Header("连接点转角Weld填充最大值限制(默认40)")]
    public float MaxWeldDistance = 40;
    [Header("Line Color")]
    public Color LineColor = Color.white;
    [Header("Texture整段连续模式")]
    public bool ContinuousTexture = true;
    [Header("贴图宽高比调整,(Texture要Repeat模式,不能Clamp模式)(默认1.0)")]
    public float TextureScale = 1.0f;
    [Header("起始宽度(默认2.5)")]
    public float StartWidth = 2.5f;
    [Header("终点宽度(默认2.5)")]
    public float EndWidth = 2.5f;
    [Header("宽度平滑过渡")]
    public bool SmoothWidth = true;

    /// <summary>
    /// Each read returns a new Material copied from LineMaterial, so every caller gets its own
    /// instance. Returns null when no material is assigned.
    /// </summary>
    [HideInInspector]
    public Material GetLineMaterial
    {
        get
        {
            if (LineMaterial != null)
                return new Material(LineMaterial);
            else
                return null;
        }
    }

    /// <summary>
    /// A non-positive Width is written back as 2.5 before clamping. A large value is clamped only
    /// in the result, e.g. 5000 returns 1000 while the field keeps 5000.
    /// </summary>
    [HideInInspector]
    public float GetWidth
    {
        get
        {
            if (Width <= 0)
                Width = 2.5f;
            return Mathf.Clamp(Width, 0.1f, 1000.0f);
        }
    }

    /// <summary>
    /// Same rule as GetWidth with a default of 40: a non-positive value is stored back as 40, and
    /// the result is clamped to 0.1–1000.
    /// </summary>
    [HideInInspector]
    public float GetMaxWeldDistance
    {
        get
        {
            if (MaxWeldDistance <= 0)
                MaxWeldDistance = 40f;
            return Mathf.Clamp(MaxWeldDistance, 0.1f, 1000.0f);
        }
    }

    [HideInInspector]
    public float GetTextureScale
    {
        get
        {
            if (TextureScale <= 0)
                TextureScale = 1.0f;
            return Mathf.Clamp(TextureScale, 0.1f, 1000f);
        }
    }

    /// <summary>
    /// A non-positive start width takes the repaired Width, e.g. StartWidth 0 with Width -1 becomes
    /// 2.5, and both fields are written back.
    /// </summary>
    [HideInInspector]
    public float GetStartWidth
    {
        get
        {
            if (StartWidth <= 0)
                StartWidth = GetWidth;
            return Mathf.Clamp(StartWidth, 0.1f, 1000f);
        }
    }

    [HideInInspector]
    public float GetEndWidth
    {
        get
        {
            if (EndWidth <= 0)
                EndWidth = GetWidth;
            return Mathf.Clamp(EndWidth, 0.1f, 1000f);
        }
    }
}

public class LineTemplateContainer : MonoBehaviour
{
    [SerializeField]
    [Header("Line模板定义")]
    public LineTemplate[] TEMPLATE;

    /// <summary>
    /// Registers templates in array order. A null or empty array registers nothing.
    /// </summary>
    void Awake()
    {
        if (TEMPLATE == null)
            return;
        if (TEMPLATE.Length == 0)
            return;

        foreach (var tamplate in TEMPLATE)
        {
            VectrosityModuleManager.Instance.AddLineTemplate(tamplate);
        }
    }
}

public class VectrosityModuleManager
{
    private static VectrosityModuleManager _mInstance = null;
    /// <summary>
    /// Created on first access and then shared by every container that registers templates.
    /// </summary>
    public static VectrosityModuleManager Instance
    {
        get
        {
            if (_mInstance == null)
                _mInstance = new VectrosityModuleManager();
            return _mInstance;
        }
    }

    public static readonly string LineTemplateContainerAssetName = "LineTemplateContainer";
    private static Dictionary<string, LineTemplate> mLineTemplateDict = new Dictionary<string, LineTemplate>();

    public GameObject LineTemplateContainerGameObjectRef = null;

    public void AddLineTemplate(LineTemplate _tamplate)
    {
    }

    public void Init()
    {
    }
}
