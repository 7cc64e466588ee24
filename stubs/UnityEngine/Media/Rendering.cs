// Stand-in for the Unity engine: renderers, materials, shaders, textures and meshes. They keep the
// values the game sets and read them back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ShadowQuality { Disable, HardOnly, All }
    public enum LightRenderMode { Auto, ForcePixel, ForceVertex }
    public enum LightType { Spot, Directional, Point, Area }
    public enum LightShadows { None, Hard, Soft }
    public enum SkinQuality { Auto, Bone1, Bone2, Bone4 = 4 }
    public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }
    public enum RenderTextureFormat { ARGB32, Depth, ARGBHalf, Shadowmap, RGB565, ARGB4444, ARGB1555, Default }

    public class Renderer : Component
    {
        private bool mEnabled = true;
        private Material[] mMaterials = new Material[] { new Material((Shader)null) };

        public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
        /// <summary>
        /// Counts only the enabled and active state; Unity's isVisible is true only while some
        /// camera renders the object.
        /// </summary>
        public bool isVisible { get { return mEnabled && gameObject.activeInHierarchy; } }
        public int sortingOrder { get; set; }
        public bool castShadows { get; set; }
        public bool receiveShadows { get; set; }
        public bool useLightProbes { get; set; }
        public UnityEngine.Rendering.ShadowCastingMode shadowCastingMode { get; set; }

        // The shared materials are the ones the asset holds; reading material(s) makes this
        // renderer's own copies first, as the engine does.
        private bool mInstanced;
        public Material[] sharedMaterials
        {
            get { return (Material[])mMaterials.Clone(); }
            set { mMaterials = value == null ? new Material[0] : (Material[])value.Clone(); mInstanced = false; }
        }
        public Material sharedMaterial
        {
            get { return mMaterials.Length > 0 ? mMaterials[0] : null; }
            set { if (mMaterials.Length == 0) mMaterials = new Material[1]; mMaterials[0] = value; mInstanced = false; }
        }
        public Material[] materials
        {
            get { Instance(); return (Material[])mMaterials.Clone(); }
            set { mMaterials = value == null ? new Material[0] : (Material[])value.Clone(); mInstanced = true; }
        }
        public Material material
        {
            get { Instance(); return mMaterials.Length > 0 ? mMaterials[0] : null; }
            set { if (mMaterials.Length == 0) mMaterials = new Material[1]; mMaterials[0] = value; mInstanced = true; }
        }
        private void Instance()
        {
            if (mInstanced) return;
            mInstanced = true;
            mMaterials = (Material[])mMaterials.Clone();   // an instantiated copy shares its prefab's array
            for (int i = 0; i < mMaterials.Length; i++)
            {
                if (mMaterials[i] != null)
                {
                    mMaterials[i] = new Material(mMaterials[i]);
                    mMaterials[i].name = mMaterials[i].name + " (Instance)";
                }
            }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public SkinQuality quality { get; set; }
        public Mesh sharedMesh { get; set; }

        // Copies the mesh as it stands now (no bones move here, so the pose is the rest pose).
        public void BakeMesh(Mesh mesh)
        {
            mesh.Clear();
            if (sharedMesh == null) return;
            mesh.vertices = (Vector3[])sharedMesh.vertices.Clone();
            mesh.normals = sharedMesh.normals;
            mesh.colors = sharedMesh.colors;
            mesh.uv = sharedMesh.uv;
            mesh.triangles = sharedMesh.triangles;
        }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> sShaders = new Dictionary<string, Shader>();
        private static readonly Dictionary<string, int> sPropertyIds = new Dictionary<string, int>();

        // Shaders are named assets; every name the game asks for is known (a blank shader of that name).
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Shader shader;
            // Unlike Unity's Shader.Find, which returns null for an unknown name, this makes and
            // keeps a blank shader.
            if (!sShaders.TryGetValue(name, out shader))
            {
                shader = new Shader();
                shader.name = name;
                sShaders[name] = shader;
            }
            return shader;
        }

        public static int PropertyToID(string name)
        {
            int id;
            if (!sPropertyIds.TryGetValue(name, out id))
            {
                id = sPropertyIds.Count + 1;
                sPropertyIds[name] = id;
            }
            return id;
        }

        /// <summary>
        /// Empty here; Unity preloads every shader variant.
        /// </summary>
        public static void WarmupAllShaders() { }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> mFloats = new Dictionary<string, float>();
        private readonly Dictionary<string, Color> mColors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector4> mVectors = new Dictionary<string, Vector4>();
        private readonly Dictionary<string, Matrix4x4> mMatrices = new Dictionary<string, Matrix4x4>();
        private int mRenderQueue = -1;

        public Shader shader { get; set; }

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : string.Empty;
        }

        public Material(Material source)
        {
            name = source.name;
            CopyPropertiesFromMaterial(source);
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        /// <summary>
        /// Keeps -1 until set; Unity reports the shader's queue until the material overrides it.
        /// </summary>
        public int renderQueue { get { return mRenderQueue; } set { mRenderQueue = value; } }

        public void SetFloat(string name, float value) { mFloats[name] = value; }
        public float GetFloat(string name) { float v; return mFloats.TryGetValue(name, out v) ? v : 0f; }
        public void SetColor(string name, Color value) { mColors[name] = value; }
        public Color GetColor(string name) { Color v; return mColors.TryGetValue(name, out v) ? v : new Color(1f, 1f, 1f, 1f); }
        public void SetTexture(string name, Texture value) { mTextures[name] = value; }
        public Texture GetTexture(string name) { Texture v; return mTextures.TryGetValue(name, out v) ? v : null; }

        public void SetVector(string name, Vector4 value) { mVectors[name] = value; }
        public void SetMatrix(string name, Matrix4x4 value) { mMatrices[name] = value; }

        /// <summary>
        /// Sees only values set on this material; Unity asks the shader, so declared but unset
        /// properties count there.
        /// </summary>
        public bool HasProperty(string name)
        {
            return mFloats.ContainsKey(name) || mColors.ContainsKey(name) || mTextures.ContainsKey(name)
                || mVectors.ContainsKey(name) || mMatrices.ContainsKey(name);
        }

        public void CopyPropertiesFromMaterial(Material source)
        {
            shader = source.shader;
            mRenderQueue = source.mRenderQueue;
            foreach (var p in source.mFloats) mFloats[p.Key] = p.Value;
            foreach (var p in source.mColors) mColors[p.Key] = p.Value;
            foreach (var p in source.mTextures) mTextures[p.Key] = p.Value;
            foreach (var p in source.mVectors) mVectors[p.Key] = p.Value;
            foreach (var p in source.mMatrices) mMatrices[p.Key] = p.Value;
        }
    }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        // A blank texture, for an asset the repo doesn't hold.
        private Texture2D() { }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class RenderTexture : Texture
    {
        public int depth { get; private set; }
        public RenderTextureFormat format { get; private set; }
        public bool isPowerOfTwo { get; set; }
        public bool useMipMap { get; set; }
        public bool generateMips { get; set; }
        public bool enableRandomWrite { get; set; }
        public bool created { get; private set; }

        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
            this.format = format;
        }

        /// <summary>
        /// Always succeeds; Unity allocates the GPU texture and may return false.
        /// </summary>
        public bool Create() { created = true; return true; }
        public void Release() { created = false; }

        public static void ReleaseTemporary(RenderTexture temp)
        {
            if (temp != null) temp.Release();
        }
    }

    public class Mesh : Object
    {
        private Vector3[] mVertices = new Vector3[0];
        /// <summary>
        /// Hands out the stored array itself; Unity's getter returns a copy.
        /// </summary>
        public Vector3[] vertices { get { return mVertices; } set { mVertices = value ?? new Vector3[0]; } }
        public Vector3[] normals { get; set; }
        public Color[] colors { get; set; }
        public Vector2[] uv { get; set; }
        public int[] triangles { get; set; }

        public void Clear()
        {
            mVertices = new Vector3[0];
            normals = null;
            colors = null;
            uv = null;
            triangles = null;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        // Reading mesh gives this filter its own copy of the shared mesh, as the engine does.
        public Mesh mesh
        {
            // Returns the shared mesh itself, creating one only if none is set; Unity duplicates
            // the shared mesh on first access.
            get
            {
                if (sharedMesh == null) sharedMesh = new Mesh();
                return sharedMesh;
            }
            set { sharedMesh = value; }
        }
    }

    public class Light : Behaviour
    {
        public LightType type { get; set; }
        public LightShadows shadows { get; set; }
        public LightRenderMode renderMode { get; set; }
        public int cullingMask { get; set; } = -1;
    }

    public class LineRenderer : Renderer
    {
        private readonly List<Vector3> mPositions = new List<Vector3>();
        /// <summary>
        /// Grows the list for any index; Unity rejects an index at or past positionCount with an
        /// error.
        /// </summary>
        public void SetPosition(int index, Vector3 position)
        {
            while (mPositions.Count <= index) mPositions.Add(Vector3.zero);
            mPositions[index] = position;
        }
        public Vector3 GetPosition(int index) { return mPositions[index]; }
    }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
    }

    public class Projector : Behaviour { }

    public static class QualitySettings
    {
        private static int sLevel;
        public static float lodBias { get; set; } = 1f;
        public static BlendWeights blendWeights { get; set; } = BlendWeights.TwoBones;
        /// <summary>
        /// Stores the index only, and lodBias and blendWeights stay as they are, whereas Unity
        /// applies that level's settings.
        /// </summary>
        public static void SetQualityLevel(int index) { sLevel = index; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { sLevel = index; }
        public static int GetQualityLevel() { return sLevel; }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}
