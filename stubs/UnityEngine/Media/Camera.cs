// Stand-in for the Unity engine: Camera. It keeps its settings and does the real projection between
// world, viewport and screen points (perspective or orthographic) from its transform; it draws nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderingPath { UsePlayerSettings = -1, VertexLit, Forward, DeferredLighting, DeferredShading }

    public partial class Camera : Behaviour
    {
        private static readonly List<Camera> sCameras = new List<Camera>();

        public Camera() { sCameras.Add(this); }

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public int cullingMask { get; set; } = -1;
        public float depth { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; }
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        public bool useOcclusionCulling { get; set; } = true;
        public RenderTexture targetTexture { get; set; }

        private float mAspect = -1f;
        public float aspect
        {
            get { return mAspect > 0f ? mAspect : (pixelHeight > 0f ? pixelWidth / pixelHeight : 1f); }
            set { mAspect = value; }
        }
        public void ResetAspect() { mAspect = -1f; }

        public float pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public float pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        // The enabled camera tagged MainCamera in an active object.
        public static Camera main
        {
            get
            {
                for (int i = 0; i < sCameras.Count; i++)
                {
                    Camera c = sCameras[i];
                    if (c == null) continue;
                    if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.CompareTag("MainCamera")) return c;
                }
                return null;
            }
        }

        public void Render() { }

        // World to camera space with the engine's convention of -z forward.
        public Matrix4x4 worldToCameraMatrix
        {
            get
            {
                Matrix4x4 flip = Matrix4x4.identity;
                flip.m22 = -1f;
                return flip * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
            }
        }

        // A projection the game sets (an off-centre frustum) is kept; the point conversions use
        // the field of view.
        public Matrix4x4 projectionMatrix { get; set; }

        // World to camera space (x right, y up, z forward).
        private Vector3 ToCamera(Vector3 world)
        {
            return Quaternion.Inverse(transform.rotation) * (world - transform.position);
        }

        private Vector3 FromCamera(Vector3 local)
        {
            return transform.position + transform.rotation * local;
        }

        // Half extents of the view at distance 1 (perspective) or absolute (orthographic).
        private float HalfHeight(float z)
        {
            return orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 c = ToCamera(position);
            float hh = HalfHeight(c.z);
            if (hh == 0f) hh = 1e-6f;
            float hw = hh * aspect;
            return new Vector3(c.x / hw * 0.5f + 0.5f, c.y / hh * 0.5f + 0.5f, c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float hh = HalfHeight(position.z);
            float hw = hh * aspect;
            return FromCamera(new Vector3((position.x - 0.5f) * 2f * hw, (position.y - 0.5f) * 2f * hh, position.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(ScreenToViewportPoint(position));
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
        }
    }
}
