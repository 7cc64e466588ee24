/*
 * Gives a character its own cutscene camera. Awake finds or adds the radial blur agent, takes the
 * Camera and legacy Animation on the same object, switches all three off, and indexes the
 * Animation's clips by name. PlayCameraMovie or PlayCameraMovieWithoutGround takes rendering from
 * the main camera manager and plays a named camera clip, and StopCameraMovie hands rendering back.
 * Valid gates each play call, so a clip plays only when the camera, the animation and the clip
 * index are all present. PlayRadialBlurEffect restarts the blur agent with new timing, but only
 * while this camera is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterBindCameraController : iAgentBaseInterface
{
	[HideInInspector()]
	[SerializeField()]
	public Camera BindCamera;

	[HideInInspector()]
	[SerializeField()]
	public Animation BindAnimation;

	[HideInInspector()]
	[SerializeField()]
	public RadialBlurAgent RadialBlurController;
	
	public static readonly string RadialBlurShaderName = "Hidden/radialBlur";
	
	[System.NonSerialized()]
	[HideInInspector()]
	Dictionary<string, AnimationState> BindAnimationClipDict;
	
	void OnDestroy()
	{
		BindCamera = null;
		BindAnimation = null;
		RadialBlurController = null;
		if (BindAnimationClipDict != null  &&  BindAnimationClipDict.Count > 0)
		{
			BindAnimationClipDict.Clear();
		}
		base.Destory();
	}
	
	void Awake()
	{
		// Uses the serialized reference first, then one already on this object, and adds a new
		// agent only as a last resort. The agent starts disabled, so no blur shows until
		// PlayRadialBlurEffect enables it.
		if (RadialBlurController == null)
		{
			RadialBlurController = base.GetComponent<RadialBlurAgent>();
		}
		if (RadialBlurController == null)
		{
			RadialBlurController = base.gameObject.AddComponent<RadialBlurAgent>();
		}
		if (RadialBlurController.enabled)
		{
			RadialBlurController.enabled = false;
		}

		if (BindCamera == null)
		{
			BindCamera = base.gameObject.GetComponent<Camera>();
		}
		if (BindCamera != null)
		{
			if (BindCamera.enabled)
			{
				BindCamera.enabled = false;
			}
			// Until a movie plays, the camera renders this fixed union of ten named layers. Each
			// NameToLayer index becomes one bit of the mask.
			BindCamera.cullingMask =
				(1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Dead)) |
					(1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_SceneNodeHidden)) |
					(1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Default)) |
					(1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_DynamicLight)) |
					(1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy)) |
					(1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy_pick)) |
					(1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_EnemyAttack)) |
					(1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero)) |
					(1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero_pick)) |
					(1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_HeroAttack));
		}

		if (BindAnimation == null)
		{
			BindAnimation = base.gameObject.GetComponent<Animation>();
		}
		if (BindAnimation != null)
		{
			// Disabled with playAutomatically off so no camera clip runs on load; PlayCameraMovie
			// enables it and picks the clip.
			BindAnimation.enabled = false;
			BindAnimation.playAutomatically = false;
		}
		if (BindCamera == null  ||  BindAnimation == null)
		{
			return;
		}

		if (BindAnimationClipDict == null)
		{
			BindAnimationClipDict = new Dictionary<string, AnimationState>();
		}
		if (BindAnimationClipDict.Count > 0)
		{
			// Cleared first because Dictionary.Add throws on a key that is already present, such
			// as one left from an earlier Awake.
			BindAnimationClipDict.Clear();
		}
		foreach (AnimationState _state in BindAnimation)
		{
			BindAnimationClipDict.Add(_state.name, _state);
		}
		if (BindAnimationClipDict.Count == 0)
		{
			return;
		}
		
		return;
	}

	public void PlayRadialBlurEffect(float durationTime=3f, float blurFadeinTime=1f, float blurFadeOutTime=0f, float blurStrength=0.8f)
	{
		if (BindCamera == null)
		{
			return;
		}
		if (!base.gameObject.activeSelf)
		{
			return;
		}
		// Blur is applied only while this camera is showing a movie and the render quality manager
		// reports neither low quality nor a low-memory machine.
		if (!BindCamera.enabled)
		{
			return;
		}
		if (RenderQualityManager.IsLowLevel()  ||  RenderQualityManager.IsLowMemoryMachine())
		{
			return;
		}

		if (RadialBlurController == null)
		{
			RadialBlurController = BindCamera.gameObject.AddComponent<RadialBlurAgent>();
		}
		if (RadialBlurController != null)
		{
			// Switched off before the new timing is written, so the final enable is always a fresh
			// off-to-on change, which is when Unity calls OnEnable on the agent.
			if (RadialBlurController.enabled)
			{
				RadialBlurController.enabled = false;
			}
			RadialBlurController.durationTime = durationTime;
			RadialBlurController.blurFadeinTime = blurFadeinTime;
			RadialBlurController.blurFadeOutTime = blurFadeOutTime;
			RadialBlurController.blurStrength = blurStrength;
			if (!RadialBlurController.enabled)
			{
				RadialBlurController.enabled = true;
			}
		}
	}
	
	public bool Valid(string _clipName)
	{
		if (string.IsNullOrEmpty(_clipName))
		{
			return false;
		}
		return
			BindCamera != null  &&
				BindAnimation != null  &&
				BindAnimationClipDict.ContainsKey(_clipName);
	}
	
	public float AnimationLenght(string _clipName)
	{
		// Returns the clip length from the index, or 0 for a null, empty or unknown name.
		float retClipLenght = 0;
		if (!string.IsNullOrEmpty(_clipName))
		{
			AnimationState _aniState = null;
			if (BindAnimationClipDict.TryGetValue(_clipName, out _aniState))
			{
				retClipLenght = _aniState.length;
			}
		}
		return retClipLenght;
	}
	
	public void PlayCameraMovie(string _movieName)
	{
		if (!Valid(_movieName))
		{
			return;
		}
		// The main camera is deactivated first so that only the bound camera renders during the
		// movie; StopCameraMovie reactivates it.
		cMainCameraManager.Instance.DeactiveMainCamera();
		if (!BindCamera.gameObject.activeSelf)
		{
			BindCamera.gameObject.SetActive(true);
		}
		BindCamera.cullingMask = cMainCameraManager.CameraCullingMode(MainCameraCullingMask.RoleBindCameraDefault);
		BindCamera.enabled = true;
		BindAnimation.enabled = true;
		BindAnimation.Play(_movieName);
	}
	
	public void PlayCameraMovieWithoutGround(string _movieName,
												bool _hideUICamera,
												float _hideUICameraTime,
												bool _sameAsAnimationLenght)
	{
		if (!Valid(_movieName))
		{
			return;
		}
		cMainCameraManager.Instance.DeactiveMainCamera();
		if (!BindCamera.gameObject.activeSelf)
		{
			BindCamera.gameObject.SetActive(true);
		}
		BindCamera.cullingMask = cMainCameraManager.CameraCullingMode(MainCameraCullingMask.RoleBindCameraDefaultWithoutGround);
		// Adds the NGUI layer on top of the ground-free mask, so objects on that layer are drawn
		// by this camera as well.
		BindCamera.cullingMask = BindCamera.cullingMask | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI));
		BindCamera.enabled = true;
		BindAnimation.enabled = true;
		BindAnimation.Play(_movieName);
		if (_hideUICamera)
		{
			// When _sameAsAnimationLenght is set, the passed time is replaced by the clip length;
			// a 2.5 s clip closes the UI camera for 2.5 s. A time of 0 or less skips closing it.
			if (_sameAsAnimationLenght)
			{
				_hideUICameraTime = AnimationLenght(_movieName);
			}
			if (_hideUICameraTime > 0)
			{
				UIFrameCheck.CloseUICameraDelayAutoRestore(_hideUICameraTime);
			}
		}
	}
	
	public void StopCameraMovie()
	{
		if (BindCamera != null)
		{
			BindCamera.enabled = false;
		}
		if (BindAnimation != null)
		{
			BindAnimation.Stop();
			BindAnimation.enabled = false;
		}
		// The main camera is reactivated even if no movie was started.
		cMainCameraManager.Instance.ActiveMainCamera();
	}
}
