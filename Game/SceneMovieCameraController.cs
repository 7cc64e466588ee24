/*
 * Plays named clips of the camera's own Animation as scene camera movies. Awake strips the
 * AudioListener and GUILayer, disables the camera and animation, and indexes the animation states
 * by name. Only when the camera, the animation and at least one clip all exist does it register
 * with cMainCameraManager, attach a disabled RadialBlurAgent and set the full culling mask.
 * PlaySceneCameraMovie checks Valid, picks a mask, enables and plays, and can hide the UI camera.
 * StopSceneCameraMovie disables both components again, and OnDestroy unregisters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SceneMovieCameraController : MonoBehaviour
{
    public Camera BindCamera;
    public Animation BindAnimation;
    public RadialBlurAgent RadialBlurController;
    /// <summary>
    /// Filled once in Awake. Dictionary.Add throws if two states share a name.
    /// </summary>
    [NonSerialized][HideInInspector] private Dictionary<string, AnimationState> BindAnimationClipDict = new Dictionary<string, AnimationState>();

    private void Awake()
    {
        // These components are removed before any early return, so they are stripped even from a
        // camera that never registers.
        AudioListener mDestroyAudioListener = this.gameObject.GetComponent<AudioListener>();
        if (mDestroyAudioListener != null)
            Destroy(mDestroyAudioListener);

        GUILayer mDestroyGUILayer = this.gameObject.GetComponent<GUILayer>();
        if (mDestroyGUILayer != null)
            Destroy(mDestroyGUILayer);
        BindCamera = this.gameObject.GetComponent<Camera>();
        if (BindCamera != null)
            BindCamera.enabled = false;
        BindAnimation = this.gameObject.GetComponent<Animation>();
        if (BindAnimation != null)
        {
            BindAnimation.enabled = false;
            BindAnimation.playAutomatically = false;
        }

        // With no camera or animation, the dictionary stays empty, so Valid rejects every name and
        // nothing is registered.
        if (BindCamera == null || BindAnimation == null)
        {
            return;
        }

        BindAnimationClipDict.Clear();
        foreach (AnimationState mState in BindAnimation)
        {
            BindAnimationClipDict.Add(mState.name, mState);
        }
        // A camera with zero clips also stays unregistered, so cMainCameraManager never sees it.
        if (BindAnimationClipDict.Count == 0)
        {
            return;
        }

        cMainCameraManager.SceneCameraController = this;
        RadialBlurController = this.GetComponent<RadialBlurAgent>();
        if (RadialBlurController == null)
        {
            RadialBlurController = this.gameObject.AddComponent<RadialBlurAgent>();
        }
        RadialBlurController.enabled = false;

        BindCamera.cullingMask = StandLevelCameraMask;
    }

    /// <summary>
    /// StandLevelCameraMask & DynamicLight & SceneNodeHidden & Dummy & Enemy & Enemy_pick & Hero & Hero & Hero_pick & Player_pick & Neutral & Neutral_pick
    /// </summary>
    public static int StandLevelCameraMask
    {
        get
        {
            // Recomputed on every access. An unknown layer name gives NameToLayer -1, and C# masks
            // the shift count, so 1 << -1 sets bit 31.
            return (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_DynamicLight))
                | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_SceneNodeHidden))
                | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Dummy))

                | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy))
                | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Enemy_pick))
                | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero))
                | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Hero_pick))
                | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Player_pick))
                | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Neutral))
                | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Neutral_pick));
        }
    }

    /// <summary>
    /// LevelCameraWithoutBattleEntityMask
    /// </summary>
    public static int LevelCameraWithoutBattleEntityMask
    {
        get
        {
            // Keeps only the SceneNodeHidden, Dummy, Neutral and Neutral_pick layers.
            // DynamicLight, Enemy, Hero and their pick layers, plus Player_pick, are culled.
            return (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_SceneNodeHidden))
                | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Dummy))
                | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Neutral))
                | (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Neutral_pick));
        }
    }

    private void OnDestroy()
    {
        cMainCameraManager.SceneCameraController = null;
        BindCamera = null;
        BindAnimation = null;
        RadialBlurController = null;
        if (BindAnimationClipDict != null && BindAnimationClipDict.Count > 0)
        {
            BindAnimationClipDict.Clear();
        }
    }

    public bool Valid(string _clipName)
    {
        if (string.IsNullOrEmpty(_clipName))
        {
            return false;
        }
        return BindCamera != null && BindAnimation != null && BindAnimationClipDict.ContainsKey(_clipName);
    }

    /// <summary>
    /// Returns 0 for a null, empty or unindexed name. Otherwise it returns the state's length at
    /// normal speed.
    /// </summary>
    public float AnimationLenght(string _clipName)
    {
        float mLenght = 0f;
        if (string.IsNullOrEmpty(_clipName))
        {
            return mLenght;
        }
        AnimationState mState = null;
        if (BindAnimationClipDict.TryGetValue(_clipName, out mState))
        {
            mLenght = mState.length;
        }
        return mLenght;
    }

    public void PlaySceneCameraMovie(string _movieName, bool _hideUICamera, float _hideUICameraTime, bool _sameAsAnimationLenght, bool _showBattleEntity)
    {
        if (!Valid(_movieName))
        {
            return;
        }

        //////////////////////////////////////////////////////////////////隐藏战斗战位人
        if (_showBattleEntity)
            BindCamera.cullingMask = StandLevelCameraMask;
        else
            BindCamera.cullingMask = LevelCameraWithoutBattleEntityMask;

        // The culling mask is set before enabling on every call, so a previous movie's mask never
        // carries over.
        BindCamera.enabled = true;
        BindAnimation.enabled = true;
        BindAnimation.Play(_movieName);
        if (_hideUICamera)
        {
            if (_sameAsAnimationLenght)
            {
                // The caller's time is replaced by the clip length. For a 3.5-second clip with 1
                // passed in, the UI stays hidden for 3.5 seconds. A result of 0 or less skips
                // hiding.
                _hideUICameraTime = AnimationLenght(_movieName);
            }
            if (_hideUICameraTime > 0f)
            {
                UIFrameCheck.CloseUICameraDelayAutoRestore(_hideUICameraTime);
            }
        }
    }

    /// <summary>
    /// Only disables the two components. It neither rewinds the clip nor restores the culling mask,
    /// which the next play sets anew.
    /// </summary>
    public void StopSceneCameraMovie()
    {
        if (BindCamera != null)
        {
            BindCamera.enabled = false;
        }
        if (BindAnimation != null)
        {
            BindAnimation.enabled = false;
        }
    }

    public void LevelCameraDebugInfo()
    {
        string mLevelCameraDebugInfo = "- NO LEVEL CAMERA INFO -";
        if (BindCamera != null)
        {
            // Reports the camera component's enabled flag and its GameObject's activeSelf, not
            // activeInHierarchy.
            mLevelCameraDebugInfo = "**[LEVEL CAMERA][" + BindCamera.enabled.ToString() + "]**[" + BindCamera.gameObject.activeSelf.ToString() + "]";
        }
        Debug.LogWarning(mLevelCameraDebugInfo);
    }
}
