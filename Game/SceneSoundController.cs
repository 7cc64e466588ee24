/*
 * Plays a named scene sound according to the horizontal (x/z) distance between the player position
 * from cCharacterManager and this object. OnEnable registers with SoundManager, records the
 * object's position and picks a play mode from GlobalOnce and Loop. LateUpdate waits a random few
 * frames and then, on every mAutoCheckRate-th frame, runs that mode's handler. Loop mode borrows a
 * SoundController from SoundManager and sets its volume by distance, while the two once modes ask
 * SoundManager to play the sound when the player comes within the radius. OnDisable returns any
 * borrowed controller and unregisters.
 */
using System;

using UnityEngine;

public class SceneSoundController : MonoBehaviour
{
    // mAutoCheckRate should be smaller than Unity Timer Resolution.
    public static readonly uint mAutoCheckRate = 3;

    /// <summary>
    /// Lowest volume loop mode sets while the player is inside the radius, so the sound stays
    /// faintly audible up to the edge.
    /// </summary>
    public static readonly float MinVolume = 0.02f;
    /// <summary>
    /// Loop mode returns its controller once the distance passes radius times this, e.g. radius 10
    /// means beyond 20.
    /// </summary>
    public static readonly float AutoDiscardClipDistanceFactor = 2.0f;
    /// <summary>
    /// Enter-once mode re-arms once the distance passes radius times this, e.g. radius 10 means
    /// beyond 15.
    /// </summary>
    public static readonly float AutoAllowPlayAgainDistanceFactor = 1.5f;

    [Header("Scene Sound 名称")]
    [Tooltip("资源位置 Assets/ResourcesWorkspace/GameObjectRes/Audio/Sound/SceneSound/")]
    [SerializeField]
    public string SceneSoundName;

    [System.Serializable]
    public
    enum PlayMode { LoopMode, OnceModeEnter, OnceModeGlobal }

    [Tooltip("1.0f - 200.0f")]
    [Range(1.0f, 200.0f)]
    [Header("声音影响范围半径")]
    [SerializeField]
    public float SceneSoundRadius = 10.0f;

    [Header("最大音量半径")]
    [Tooltip("0.1 - 0.9")]
    [Range(0.1f,0.9f)]
    [SerializeField]
    public float MaxVolumeDistanceFactor = 0.4f;

    [Header("音效播放优先级")]
    [Tooltip("10 - 200")]
    [Range(10, 200)]
    [SerializeField]
    public int SoundPriority = 10;

    [Header("全局单次播放")]
    [SerializeField]
    public bool GlobalOnce = false;

    [Header("循环模式")]
    [SerializeField]
    public bool Loop = true;

    /// <summary>
    /// Set only for loop mode in OnEnable, as radius times (1 - MaxVolumeDistanceFactor), and used
    /// as the divisor of the distance-to-volume ramp.
    /// </summary>
    private float SceneSoundValidRange;
    private int StartWaitFrame = 5;
    /// <summary>
    /// Captured once in OnEnable, so later movement of the object is not followed.
    /// </summary>
    private Vector2 SceneObjectPos;
    private Vector2 ManualPos;
    private SoundController Controller;

    [NonSerialized]
    private bool PlayOnceIsExeced = false;

    [NonSerialized]
    private PlayMode SoundPlayMode;

    void ProcessSceneSoundLoopMode()
    {
        ManualPos.x = cCharacterManager.ManualPosition.x;
        ManualPos.y = cCharacterManager.ManualPosition.z;
        float d = Vector2.Distance(ManualPos, SceneObjectPos);
        if (d < SceneSoundRadius)
        {
            if (Controller == null)
            {
                // If no controller can be had, the component disables itself and stops checking
                // until it is enabled again.
                Controller = SoundManager.Instance.GetSceneSoundController(SceneSoundName, SoundPriority);
                if (Controller == null)
                {
                    this.enabled = false;
                    return;
                }
            }
            // With radius 10 and factor 0.4 the range is 6: d=2 gives 1.33, clamped to 1; d=7
            // gives 0.5; d=9.9 gives 0.017, raised to 0.02.
            float vol = (SceneSoundRadius - d) / SceneSoundValidRange;
            Controller.SceneSoundVolume = Mathf.Clamp(vol, MinVolume, 1.0f);
        }
        else
        {
            if (Controller != null)
            {
                // Between the radius and the discard distance the controller is kept at zero
                // volume, which its setter turns into a stop, so re-entering reuses it.
                Controller.SceneSoundVolume = 0.0f;
            }
        }

        if ((Controller != null) && (d > (SceneSoundRadius * AutoDiscardClipDistanceFactor)))
        {
            SoundManager.Instance.DiscardSceneSoundController(Controller);
            Controller = null;
        }
    }

    void ProcessSceneSoundOnceModeEnter()
    {
        ManualPos.x = cCharacterManager.ManualPosition.x;
        ManualPos.y = cCharacterManager.ManualPosition.z;
        float d = Vector2.Distance(ManualPos, SceneObjectPos);

        // Plays once per entry into the radius; the flag blocks replays while the player stays
        // near.
        if ((d < SceneSoundRadius) && !PlayOnceIsExeced)
        {
            SoundManager.Instance.PlaySceneSound(SceneSoundName, SoundPriority, 1.0f);
            PlayOnceIsExeced = true;
        }

        // 该声音播放过，SceneSoundController依旧存在。如果D-R过大，容许下次到达进入区域可继续播放！
        if (PlayOnceIsExeced && (d > (SceneSoundRadius * AutoAllowPlayAgainDistanceFactor)))
        {
            PlayOnceIsExeced = false;
        }
    }

    void ProcessSceneSoundOnceModeGlobal()
    {
        ManualPos.x = cCharacterManager.ManualPosition.x;
        ManualPos.y = cCharacterManager.ManualPosition.z;
        // Plays once and then disables the component, so it stays silent until Reset enables it
        // again.
        if (ArpgAUX.PositionDistanceIsLess(ManualPos, SceneObjectPos, SceneSoundRadius))
        {
            SoundManager.Instance.PlaySceneSound(SceneSoundName, SoundPriority, 1.0f);
            this.enabled = false;
        }
    }

    void LateUpdate()
    {
        // 刚创建时，PlayerInfo的数据可能没有被生成，存在位置错误。播放可能从一个糟糕的地方开始！
        if (StartWaitFrame > 0)
        {
            --StartWaitFrame;
            return;
        }

        // Handlers run on one frame in every mAutoCheckRate frames, not every frame.
        if ((Time.frameCount % SceneSoundController.mAutoCheckRate) == 0)
        {
            switch (SoundPlayMode)
            {
                case PlayMode.LoopMode:
                    ProcessSceneSoundLoopMode();
                    break;
                case PlayMode.OnceModeEnter:
                    ProcessSceneSoundOnceModeEnter();
                    break;
                case PlayMode.OnceModeGlobal:
                    ProcessSceneSoundOnceModeGlobal();
                    break;
            }
        }
    }

    void OnEnable()
    {
        SoundManager.RegisterSceneSoundController(this);
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;

        SceneObjectPos.x = transform.position.x;
        SceneObjectPos.y = transform.position.z;

        // Random.Range with ints excludes the upper bound, so the wait is 1 to 9 frames.
        StartWaitFrame = UnityEngine.Random.Range(1, 10);
        PlayOnceIsExeced = false;

        // just in case!!!
        if (Controller != null)
        {
            SoundManager.Instance.DiscardSceneSoundController(Controller);
            Controller = null;
        }

        // With an empty name or a non-positive radius the mode is left unchanged.
        if ((SceneSoundName != System.String.Empty) && (SceneSoundRadius > 0.0f))
        {
            if (GlobalOnce == true)
            {
                SoundPlayMode = PlayMode.OnceModeGlobal;
            }
            else if (Loop == true)// 循环播放
            {
                SceneSoundValidRange = SceneSoundRadius * (1.0f - MaxVolumeDistanceFactor);
                SoundPlayMode = PlayMode.LoopMode;
            }
            else // 单次播放
            {
                SoundPlayMode = PlayMode.OnceModeEnter;
            }
        }
    }

    void OnDisable()
    {
        if (Controller != null)
        {
            SoundManager.Instance.DiscardSceneSoundController(Controller);
            Controller = null;
        }
        SoundManager.UnregisterSceneSoundController(this);
    }

    /// <summary>
    /// Re-enables a global-once sound that turned itself off, so it can play on the next approach.
    /// </summary>
    public void Reset()
	{
		if (GlobalOnce == true) {
			SoundPlayMode = PlayMode.OnceModeGlobal;
			if (enabled == false) {
				enabled = true;
			}
		}
	}
}
