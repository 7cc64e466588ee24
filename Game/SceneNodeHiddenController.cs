/*
 * Fades a set of mesh renderers to transparent, hides them for a short time, then shows them and
 * fades them back, driven by a state machine in Update. The component disables itself in Start and
 * runs only after Hidden() enables it; on its first run it finds a transparent shader and records
 * each bound material with its shader and colour. A cycle goes Ready (swap to the transparent
 * shader), Start (capture current colours), FadeIn, Hidden (renderers off, particles paused),
 * FadeOut (renderers on), then restores shaders and colours, returns to Ready and disables itself.
 * Calling Hidden() again while hidden keeps the node hidden longer.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneNodeHiddenController : MonoBehaviour
{
    /// <summary>
    /// Shader put on every bound material during a cycle so that the colour alpha can fade.
    /// </summary>
    public static readonly string HiddenShaderName = "Transparent/Diffuse";
    public static readonly string MaterialTag = "RenderType";
    public static readonly string MaterialErrorTag = "NoRenderType";
    public static readonly string TransparentMaterialKey = "Transparent";
    public static readonly string MainColorPropertyName = "_Color";
    public static Shader HiddenShader = null;
    /// <summary>
    /// Target of the fade-in: white with zero alpha.
    /// </summary>
    public static readonly Color HiddenColorValue = new Color(1.0f, 1.0f, 1.0f, 0.0f);
    /// <summary>
    /// FadeIn and FadeOut each last 0.1 seconds; the 0.5-second stay time is reset by every
    /// Hidden() call.
    /// </summary>
    public static readonly float HiddenFadeInTimeLenght = 0.1f;
    public static readonly float HiddenStayDefaultTimeLenght = 0.5f;
    public static readonly float HiddenFadeOutTimeLenght = 0.1f;
    public static readonly float HiddenStayTimeLenght = 1f;
    public static readonly float HiddenBlendTimeLenght = 1.5f;
    /// <summary>
    /// Static, so the shader is looked up once and shared by every instance.
    /// </summary>
    static Shader mTransparentShader = null;

    [SerializeField]
    public ParticleSystem[] mParticleSystems = null;

    [SerializeField]
    public MeshRenderer[] mMeshRenders = null;

    public enum HiddenProcessState
    {
        WaitInit = 0,
        Ready,
        Start,
        FadeIn,
        Hidden,
        FadeOut
    }

    [System.NonSerialized]
    [HideInInspector]
    public HiddenProcessState State = HiddenProcessState.WaitInit;

    [System.NonSerialized]
    [HideInInspector]
    private float FadeInTime = HiddenFadeInTimeLenght;

    [System.NonSerialized]
    [HideInInspector]
    private float HiddenTime = HiddenStayDefaultTimeLenght;

    [System.NonSerialized]
    [HideInInspector]
    private float FadeOutTime = HiddenFadeOutTimeLenght;

    /// <summary>
    /// These four lists run in parallel: index i in each refers to the same material, because
    /// InitBindMaterials fills them together.
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    private List<Material> BindMaterials = null;

    [System.NonSerialized]
    [HideInInspector]
    private List<Shader> BindShaders = null;

    [System.NonSerialized]
    [HideInInspector]
    private List<Color> BindColors = null;

    [System.NonSerialized]
    [HideInInspector]
    private List<Color> FadeInStartColors = null;

    /// <summary>
    /// Counts controllers between Awake and OnDestroy, not only those currently hidden.
    /// </summary>
    public static int TotalHiddenNodeCount = 0;

    /// <summary>
    /// Only resets the stay time unless a fade-out is under way; in that case it restarts from
    /// Start, which takes the partly faded colours as the new fade-in start. In Hidden state this
    /// extends the hidden period, and in WaitInit or Ready enabling the component is enough for
    /// Update to begin a cycle.
    /// </summary>
    public void Hidden()
    {
        if (!this.enabled)
        {
            this.enabled = true;
        }
        HiddenTime = HiddenStayDefaultTimeLenght;
        switch (State)
        {
            case HiddenProcessState.FadeOut:
                FadeInTime = HiddenFadeInTimeLenght;
                State = HiddenProcessState.Start;
                break;
            default:
                break;
        }
    }

    void StateProcess_WaitInit()
    {
        if (mTransparentShader == null)
        {
            // The result is cached in the static field, so later instances skip Shader.Find.
            mTransparentShader = Shader.Find(HiddenShaderName);
        }

        InitBindMaterials();
        State = HiddenProcessState.Ready;
    }

    void StateProcess_Ready()
    {
        ChangeToTransparentShader();
        State = HiddenProcessState.Start;
    }

    void StateProcess_Start()
    {
        // Resets both timers so each cycle fades for the full length, even after Hidden() cut a
        // fade-out short.
        FadeInTime = HiddenFadeInTimeLenght;
        FadeOutTime = HiddenFadeOutTimeLenght;

        if (BindMaterials != null && BindMaterials.Count > 0)
        {
            for (int i = 0; i < BindMaterials.Count; i++)
            {
                // Writes by index into FadeInStartColors, which InitBindMaterials sized to match
                // BindMaterials.
                FadeInStartColors[i] = BindMaterials[i].color;
            }
        }
        State = HiddenProcessState.FadeIn;
    }

    void StateProcess_FadeIn()
    {
        // Blend rises from 0 to 1 as the timer runs down; with 0.1 s in total and 0.05 s left,
        // blend is 1 - 0.5 = 0.5. It is computed before the decrement, so the first frame shows
        // the start colour.
        float BlendValue = 1.0f - FadeInTime / HiddenFadeInTimeLenght;
        BlendValue = Mathf.Clamp(BlendValue, 0.0f, 1.0f);

        if (BindMaterials != null && BindMaterials.Count > 0)
        {
            for (int i = 0; i < BindMaterials.Count; i++)
            {
                BindMaterials[i].color = Color.Lerp(FadeInStartColors[i], HiddenColorValue, BlendValue);
            }
        }

        FadeInTime -= Time.smoothDeltaTime;
        if (FadeInTime <= 0.0f)
        {
            // Snaps to the exact hidden colour, because the last blend was taken before the timer
            // reached zero.
            if (BindMaterials != null && BindMaterials.Count > 0)
            {
                for (int i = 0; i < BindMaterials.Count; i++)
                {
                    BindMaterials[i].color = HiddenColorValue;
                }
            }
            // Renderers are turned off only after the fade has reached full transparency.
            HiddenRenderer();
            State = HiddenProcessState.Hidden;
        }
    }

    void StateProcess_Hidden()
    {
        // Hidden() resets HiddenTime, so repeated calls keep this state from ending.
        HiddenTime -= Time.smoothDeltaTime;
        if (HiddenTime <= 0.0f)
        {
            FadeOutTime = HiddenFadeOutTimeLenght;
            State = HiddenProcessState.FadeOut;
            // Renderers come back on at the start of the fade-out, while they are still fully
            // transparent.
            ShowRenderer();
        }
    }

    void StateProcess_FideOut()
    {
        float BlendValue = 1.0f - FadeOutTime / HiddenFadeOutTimeLenght;
        BlendValue = Mathf.Clamp(BlendValue, 0.0f, 1.0f);

        if (BindMaterials != null && BindMaterials.Count > 0)
        {
            for (int i = 0; i < BindMaterials.Count; i++)
            {
                // Fades toward BindColors, the colours recorded at setup, not the colours captured
                // in Start.
                BindMaterials[i].color = Color.Lerp(HiddenColorValue, BindColors[i], BlendValue);
            }
        }

        FadeOutTime -= Time.smoothDeltaTime;
        if (FadeOutTime <= 0.0f)
        {
            // State goes to Ready, not WaitInit, so the next cycle reuses the bound lists and only
            // swaps the shaders again.
            RestoreMaterials();
            State = HiddenProcessState.Ready;
            // Disabling stops Update until Hidden() is called again.
            this.enabled = false;
        }
    }

    void HiddenRenderer()
    {
        if (mMeshRenders != null && mMeshRenders.Length > 0)
        {
            for (int i = 0; i < mMeshRenders.Length; i++)
            {
                if (mMeshRenders[i].enabled)
                {
                    mMeshRenders[i].enabled = false;
                }
            }
        }

        if (mParticleSystems != null && mParticleSystems.Length > 0)
        {
            for (int i = 0; i < mParticleSystems.Length; i++)
            {
                // Pause keeps the particles where they are, so ShowRenderer can resume them with
                // Play.
                mParticleSystems[i].Pause();
            }
        }
    }

    void ShowRenderer()
    {
        if (mMeshRenders != null && mMeshRenders.Length > 0)
        {
            for (int i = 0; i < mMeshRenders.Length; i++)
            {
                if (!mMeshRenders[i].enabled)
                {
                    mMeshRenders[i].enabled = true;
                }

            }
        }

        if (mParticleSystems != null && mParticleSystems.Length > 0)
        {
            for (int i = 0; i < mParticleSystems.Length; i++)
            {
                mParticleSystems[i].Play();
            }
        }
    }

    /// <summary>
    /// Returns with the lists still null when there are no renderers; every later loop checks for
    /// null first.
    /// </summary>
    void InitBindMaterials()
    {
        if (mMeshRenders == null)
        {
            return;
        }

        if (mMeshRenders.Length == 0)
        {
            return;
        }

        BindMaterials = new List<Material>();
        BindShaders = new List<Shader>();
        BindColors = new List<Color>();
        FadeInStartColors = new List<Color>();

        for (int i = 0; i < mMeshRenders.Length; i++)
        {
            // Renderer.materials gives this renderer its own material instances, so the fades do
            // not alter shared material assets.
            if (mMeshRenders[i].materials != null && mMeshRenders[i].materials.Length > 0)
            {
                for (int j = 0; j < mMeshRenders[i].materials.Length; j++)
                {
                    // Only materials with a _Color property are bound, because the fade works
                    // through that colour.
                    if (mMeshRenders[i].materials[j].HasProperty(MainColorPropertyName))
                    {
                        BindColors.Add(mMeshRenders[i].materials[j].color);
                        // Added here as well so that StateProcess_Start can assign by index.
                        FadeInStartColors.Add(mMeshRenders[i].materials[j].color);
                        BindMaterials.Add(mMeshRenders[i].materials[j]);
                        BindShaders.Add(mMeshRenders[i].materials[j].shader);
                    }
                }
            }
        }
    }

    void RestoreMaterials()
    {
        if (BindMaterials != null && BindMaterials.Count > 0)
        {
            for (int i = 0; i < BindMaterials.Count; ++i)
            {
                BindMaterials[i].shader = BindShaders[i];
                BindMaterials[i].color = BindColors[i];
            }
        }
    }

    void ChangeToTransparentShader()
    {
        if (BindMaterials != null && BindMaterials.Count > 0)
        {
            for (int i = 0; i < BindMaterials.Count; i++)
            {
                BindMaterials[i].shader = mTransparentShader;
            }
        }
    }

    #region UNITY API
    /// <summary>
    /// Runs one step per frame; each step hands over to the next by setting State.
    /// </summary>
    void Update()
    {
        switch (State)
        {
            case HiddenProcessState.WaitInit:
                StateProcess_WaitInit();
                break;
            case HiddenProcessState.Ready:
                StateProcess_Ready();
                break;
            case HiddenProcessState.Start:
                StateProcess_Start();
                break;
            case HiddenProcessState.FadeIn:
                StateProcess_FadeIn();
                break;
            case HiddenProcessState.Hidden:
                StateProcess_Hidden();
                break;
            case HiddenProcessState.FadeOut:
                StateProcess_FideOut();
                break;
        }
    }

    #endregion

    #region PROPERTIES

    public static bool HasHiddenNode
    {
        get { return TotalHiddenNodeCount > 0; }
    }

    public static bool NoHiddenNode
    {
        get { return TotalHiddenNodeCount <= 0; }
    }

    #endregion

    #region UNITY API
    /// <summary>
    /// Awake runs even while the component is disabled, so every controller is counted.
    /// </summary>
    void Awake()
    {
        TotalHiddenNodeCount++;
    }

    void Start()
    {
        // Stays disabled until Hidden() enables it, so no setup runs before the first hide.
        if (this.enabled)
        {
            this.enabled = false;
        }
    }

    void OnDestroy()
    {
        TotalHiddenNodeCount--;
        Mathf.Clamp(TotalHiddenNodeCount, 0, int.MaxValue);
        
        // Clearing the lists drops the references to the bound materials and shaders.
        if (BindMaterials != null)
        {
            BindMaterials.Clear();
        }

        if (BindShaders != null)
        {
            BindShaders.Clear();
        }

        if (BindColors != null)
        {
            BindColors.Clear();
        }
    }
    #endregion
}
