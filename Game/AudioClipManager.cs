/*
 * Caches loaded audio clips by resource type and by name, and counts references so that idle clips
 * can be dropped later. GetAudioClip loads a clip the first time it is asked for. It wraps the
 * clip in an AudioClipContainerUnit component placed round-robin on one of eight host objects that
 * Init creates. It records the clip in a forward map (type, then name) and in a reverse map
 * (clip). Discard lowers the count and stamps the moment it reaches zero. A
 * cReleaseUnusedAudioClipHelper made by Init periodically calls AutoReleaseAuidoClip, which frees
 * idle music and UI sounds after a delay, while ReleaseEffectSound frees idle effect sounds on
 * demand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// @[音频剪辑管理器] 负责 [音频剪辑] 的安排与回收
/// </summary>
public class AudioClipManager : iMemoryEventInterface
{
    /// <summary>
    /// 全局静态标识
    /// 等待音频管理器准备完毕
    /// </summary>
    public static bool AudioClipManagerIsWaitReady = true;
    /// <summary>
    /// 存储的音频剪辑缓存Objects
    /// </summary>
    private static Dictionary<ResType, Dictionary<string, AudioClipContainerUnit>> mAudioResourceDict = new Dictionary<ResType, Dictionary<string, AudioClipContainerUnit>> ();
    /// <summary>
    /// Reverse map from clip to container, so Discard can find the reference count from the clip
    /// alone; GetAudioClip fills it together with the forward map, and the release passes remove
    /// entries before dropping a container.
    /// </summary>
    private static Dictionary<AudioClip, AudioClipContainerUnit> mAudioLookBackDict = new Dictionary<AudioClip, AudioClipContainerUnit> ();
    /// <summary>
    /// 残留资源时间，超过这个时间如果没有引用
    /// 不执行强制释放，把资源控制权交由Unity释放
    /// </summary>
    private static readonly float mAudioClipReleaseTimeDelay = 120;

    /// <summary>
    /// 1.3.1
    /// 修改资源加载策略
    /// 加载所有资源类型为 T_Music 的音频剪辑
    /// 因为 Music 需要大的缓存
    /// 设置 Instantiate 也是对应 T_Music 字段
    /// </summary>
    /// <param name="_clipName">Clip name.</param>
    public AudioClip GetMusic (string _clipName)
    {
        //Loading : T_Music
        //Audio Instantiate
        return LoadAudioClipAsset (_clipName, ResType.T_Music);
    }

    public void DiscardMusic (AudioClip _clip)
    {
        _clip = null;
    }


    #region AudioClip Helper
    /// <summary>
    /// 预加载为AudioClip启用第二存储器
    /// 即生成一个实际的 _AudioClip 系统对象 
    /// </summary>
    /// <param name="_clipName">Clip name.</param>
    /// <param name="_type">Type.</param>
    public void PreLoadAudioClip (string _clipName, ResType _type)
    {
        // Getting and then discarding leaves a cached entry with count 0 and a stamped release
        // time; music and UI sounds then stay until an auto release pass finds them idle for over
        // 120 s, and effect sounds stay until ReleaseEffectSound runs.
        AudioClip _clip = GetAudioClip (_clipName, _type);
        Discard (_clip);
    }

    /// <summary>
    /// Reports only whether the cache already holds the name under that type; it neither loads nor
    /// changes any reference count, and returns false for a null or empty name, the unknown type,
    /// or a type with no map yet.
    /// </summary>
    public bool VerifyAudioClip (string _clipName, ResType _type)
    {
        if (string.IsNullOrEmpty (_clipName))
        {
            return false;
        }
        if (_type == ResType.T_UnkownType)
        {
            return false;
        }
        Dictionary<string, AudioClipContainerUnit> _dict = null;
        if (mAudioResourceDict.TryGetValue (_type, out _dict))
        {
            if (_dict == null)
            {
                return false;
            }
            return _dict.ContainsKey (_clipName);
        }
        return false;
    }

    /// <summary>
    /// Each non-null result adds one reference that the caller hands back through Discard. A cache
    /// hit only increments the count. A miss loads the clip and creates a container with count 1,
    /// registered in both maps. A failed load returns null and caches nothing.
    /// </summary>
    public AudioClip GetAudioClip (string _clipName, ResType _type)
    {
        if (mAudioResourceDict.ContainsKey (_type))
        {
            var _dict = mAudioResourceDict [_type];
            if (_dict.ContainsKey (_clipName))
            {
                var _container = _dict [_clipName];
                _container.mRefCount ++;
                return _container.mClip;
            }
            else
            {
                var _clip = LoadAudioClipAsset (_clipName, _type);
                if (_clip != null)
                {
                    // GetEmptyContainer takes the next host object from GetAudioClipContainer, so
                    // Init must have run before the first miss.
                    var _container = AudioClipContainerUnit.GetEmptyContainer ();
                    _container.mClip = _clip;
                    _container.mRefCount ++;
                    _container.mResType = _type;
                    _container.mAssetName = _clipName;
                    _dict.Add (_clipName, _container);
                    mAudioLookBackDict.Add (_clip, _container);
                    return _clip;
                }
                return null;
            }
        }
        else
        {
            var _clip = LoadAudioClipAsset (_clipName, _type);
            if (_clip != null)
            {
                var _container = AudioClipContainerUnit.GetEmptyContainer ();
                _container.mClip = _clip;
                _container.mRefCount ++;
                _container.mResType = _type;
                _container.mAssetName = _clipName;

                Dictionary<string, AudioClipContainerUnit> _dict = new Dictionary<string, AudioClipContainerUnit> ();
                _dict.Add (_clipName, _container);
                mAudioLookBackDict.Add (_clip, _container);
                // The per-type map is added only after a clip has loaded, so a failed first load
                // leaves no empty map behind.
                mAudioResourceDict.Add (_type, _dict);
                return _clip;
            }
            return null;
        }
    }

    /// <summary>
    /// Drops one reference. When the count reaches zero, it records the realtime stamp from which
    /// the 120 s auto release delay is measured. A clip missing from the reverse map, such as one
    /// from GetMusic or one already released, is destroyed directly.
    /// </summary>
    public void Discard (AudioClip _clip)
    {
        if (_clip == null)
            return;
        AudioClipContainerUnit _tmpContainer = null;
        if (mAudioLookBackDict.TryGetValue (_clip, out _tmpContainer))
        {
            // Example: two GetAudioClip calls then one Discard leave count 1, still in use; a
            // second Discard brings it to 0 and stamps the time.
            _tmpContainer.mRefCount -- ;
            if (!_tmpContainer.IsUsing)
            {
                _tmpContainer.mReleaseTime = Time.realtimeSinceStartup;
            }
        }
        else
        {
            GameObject.Destroy (_clip);
        }
    }
    #endregion

    #region EffectSound Helper
    private List<string> mNeedReleaseAudioKey = new List<string> ();

    /// <summary>
    /// Frees every idle effect sound at once, with no delay check; containers whose count is
    /// nonzero stay cached.
    /// </summary>
    public void ReleaseEffectSound ()
    {
        if (mAudioResourceDict.ContainsKey (ResType.T_EffectSound))
        {
            var _dict = mAudioResourceDict [ResType.T_EffectSound];
            if (_dict.Count > 0)
            {
                // mNeedReleaseAudioKey is a scratch list shared with AutoReleaseAuidoClip and
                // cleared at the start of each pass.
                mNeedReleaseAudioKey.Clear ();
                foreach (var p in _dict)
                {
                    if (!p.Value.IsUsing)
                    {
                        if (mAudioLookBackDict.ContainsKey (p.Value.mClip))
                        {
                            mAudioLookBackDict.Remove (p.Value.mClip);
                        }
                        p.Value.mClip = null;
                        // Keys are only collected inside the foreach and removed afterwards,
                        // because removing from a Dictionary while enumerating it throws
                        // InvalidOperationException.
                        mNeedReleaseAudioKey.Add (p.Value.mAssetName);
                    }
                }
                if (mNeedReleaseAudioKey.Count > 0)
                {
                    for (int i = 0; i < mNeedReleaseAudioKey.Count; i++)
                    {
                        // mAssetName equals the key that GetAudioClip stored the container under,
                        // so this lookup finds it.
                        var _container = _dict [mNeedReleaseAudioKey [i]];
                        _dict.Remove (mNeedReleaseAudioKey [i]);
                        // DiscardAudioClipContainerUnit clears the clip reference and destroys the
                        // component, leaving the shared host object in place.
                        AudioClipContainerUnit.DiscardAudioClipContainerUnit (_container);
                    }
                }
            }
        }
    }

    //定时释放不使用的音频剪辑
    public void AutoReleaseAuidoClip ()
    {
        //挑战模式下不释放音效资源

        if (cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {
            // During challenge mode the pass returns before touching either cache.
            return;
        }

        Dictionary<string, AudioClipContainerUnit> _dict = null;
        if (mAudioResourceDict.ContainsKey (ResType.T_Music))
        {
            _dict = mAudioResourceDict [ResType.T_Music];
            if (_dict.Count > 0)
            {
                mNeedReleaseAudioKey.Clear ();
                foreach (var p in _dict)
                {
                    if (!p.Value.IsUsing)
                    {
                        // Example: Discard at realtime 100 s; a check at 210 s gives 110, which is
                        // not over 120, so the entry is kept; a check at 240 s gives 140 and the
                        // entry is freed. With checks every 30 s, an entry is freed between 120
                        // and 150 s after its last Discard.
                        if (Time.realtimeSinceStartup - p.Value.mReleaseTime > mAudioClipReleaseTimeDelay)
                        {
                            //满足超时条件并且没有使用则允许释放
                            if (mAudioLookBackDict.ContainsKey (p.Value.mClip))
                            {
                                mAudioLookBackDict.Remove (p.Value.mClip);
                            }
                            p.Value.mClip = null;
                            mNeedReleaseAudioKey.Add (p.Value.mAssetName);
                        }
                    }
                }
                if (mNeedReleaseAudioKey.Count > 0)
                {
                    for (int i = 0; i < mNeedReleaseAudioKey.Count; i++)
                    {
                        var _container = _dict [mNeedReleaseAudioKey [i]];
                        _dict.Remove (mNeedReleaseAudioKey [i]);
                        AudioClipContainerUnit.DiscardAudioClipContainerUnit (_container);
                    }
                }
            }
        }
        // The same pass is repeated for UI sounds; scene and effect sounds are never freed by this
        // method.
        if (mAudioResourceDict.ContainsKey (ResType.T_UISound))
        {
            _dict = mAudioResourceDict [ResType.T_UISound];
            if (_dict.Count > 0)
            {
                mNeedReleaseAudioKey.Clear ();
                foreach (var p in _dict)
                {
                    if (!p.Value.IsUsing)
                    {
                        if (Time.realtimeSinceStartup - p.Value.mReleaseTime > mAudioClipReleaseTimeDelay)
                        {
                            //满足超时条件并且没有使用则允许释放
                            if (mAudioLookBackDict.ContainsKey (p.Value.mClip))
                            {
                                mAudioLookBackDict.Remove (p.Value.mClip);
                            }
                            p.Value.mClip = null;
                            mNeedReleaseAudioKey.Add (p.Value.mAssetName);
                        }
                    }
                }
                if (mNeedReleaseAudioKey.Count > 0)
                {
                    for (int i = 0; i < mNeedReleaseAudioKey.Count; i++)
                    {
                        var _container = _dict [mNeedReleaseAudioKey [i]];
                        _dict.Remove (mNeedReleaseAudioKey [i]);
                        AudioClipContainerUnit.DiscardAudioClipContainerUnit (_container);
                    }
                }
            }
        }
    }
    #endregion

    private static AudioClipManager _mInstance = null;

    /// <summary>
    /// Created on first access without calling Init; Init has to be called separately on this
    /// instance.
    /// </summary>
    public static AudioClipManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new AudioClipManager ();
            }
            return _mInstance;
        }
    }

    #region 管理器实例创建与管理
    /// <summary>
    /// 实例化音频剪辑管理器
    /// </summary>
    private static GameObject mAudioClipManagerObjectRef = null;

    public static GameObject AudioClipManagerRoot
    {
        get
        {
            return mAudioClipManagerObjectRef;
        }
    }

    //内部符号
    public void Init ()
    {
        // Root object for the manager; the helper's OnEnable starts its release loop as soon as
        // AddComponent runs, and its first 30 s wait leaves time for the next line to assign the
        // manager.
        mAudioClipManagerObjectRef = new GameObject ();
        var _tmpReleer = mAudioClipManagerObjectRef.AddComponent<cReleaseUnusedAudioClipHelper> ();
        _tmpReleer.mAudioClipManager = this;
        UnityLayerAndTags.ProcessLogicGameObjectSetting (mAudioClipManagerObjectRef, typeof(AudioClipManager).Name);
        // Uses _mInstance, not this, so Init is expected to run on the object returned by
        // Instance.
        _mInstance.RegisterListenMemoryEvent ();
        mAudioClipManagerObjectRef.transform.parent = SoundManager.SoundManagerRoot.transform;
        // Container hosts are parented to AudioClipManagerRoot, so the root must exist and be set
        // before this call.
        CreateAudioClipContainers ();
        // Cleared last, once the root, the helper and the container hosts all exist.
        AudioClipManagerIsWaitReady = false;
    }

    //音频剪辑的容器组
    private static GameObject[] AudioClipContainers = null;

    private static int AudioClipContainerIndicator = 0;

    /// <summary>
    /// @[容器] @[组] [容器组]
    /// 轮询的方式获得一个容器组中的游戏对象
    /// </summary>
    /// <returns>The audio clip container.</returns>
    public static GameObject GetAudioClipContainer ()
    {
        // Round-robin: with the indicator at 7, host 7 is returned and the indicator becomes 8 % 8
        // = 0; several container units can share one host.
        var _gameObject = AudioClipContainers [AudioClipContainerIndicator];
        AudioClipContainerIndicator ++;
        AudioClipContainerIndicator %= AudioClipContainers.Length;
        return _gameObject;
    }

    /// <summary>
    /// 最大同时播放数
    /// </summary>
    private static readonly string AudioClipContainerKeyName = "AudioClipContainer";
    private static readonly int MaxAudioClipContainerCount = 8;

    /// <summary>
    /// 默认生成8个可以控制音频播放的容器
    /// 保证至少同时可以播放8个音频资源
    /// </summary>
    private static void CreateAudioClipContainers ()
    {
        //评分会轮询使用
        AudioClipContainerIndicator = 0;
        // Eight inactive host objects under the manager root; AudioClipContainerUnit components
        // are added to them, not new objects.
        AudioClipContainers = new GameObject[MaxAudioClipContainerCount];
        for (int i = 0; i < MaxAudioClipContainerCount; i ++)
        {
            GameObject _gameObject = new GameObject ();
            UnityLayerAndTags.ProcessLogicGameObjectSetting (_gameObject, AudioClipContainerKeyName);
            _gameObject.transform.parent = AudioClipManagerRoot.transform;
            _gameObject.SetActive (false);
            AudioClipContainers [i] = _gameObject;
        }
    }
    #endregion

    #region 资源提交和查询
    /// <summary>
    /// Length reported for any clip whose length was never recorded.
    /// </summary>
    public static readonly float EmptySoundLenght = 0;
    private static Dictionary<string, float> EffectSoundLenghtDict = new Dictionary<string, float> ();
    private static Dictionary<string, float> UISoundLenghtDict = new Dictionary<string, float> ();
    private static Dictionary<string, float> SceneSoundLenghtDict = new Dictionary<string, float> ();

    /// <summary>
    /// Returns the length recorded at load time, or 0 for an unknown name; a null name makes
    /// Dictionary.TryGetValue throw ArgumentNullException.
    /// </summary>
    public static float EffectSoundLenght (string _clipName)
    {
        float _refLenght = EmptySoundLenght;
        if (EffectSoundLenghtDict.TryGetValue (_clipName, out _refLenght))
        {
            return _refLenght;
        }
        else
        {
            return EmptySoundLenght;
        }
    }

    public static float UISoundLenght (string _clipName)
    {
        float _refLenght = EmptySoundLenght;
        if (UISoundLenghtDict.TryGetValue (_clipName, out _refLenght))
        {
            return _refLenght;
        }
        else
        {
            return EmptySoundLenght;
        }
    }

    public static float SceneSoundLenght (string _clipName)
    {
        float _refLenght = EmptySoundLenght;
        if (SceneSoundLenghtDict.TryGetValue (_clipName, out _refLenght))
        {
            return _refLenght;
        }
        else
        {
            return EmptySoundLenght;
        }
    }

    /// <summary>
    /// The first length recorded for a name wins and later loads do not overwrite it; types other
    /// than scene, UI and effect sound, including music, are not recorded.
    /// </summary>
    public static void SetAudioClipLenght (string _clipName,
                                    ResType _clipType,
                                    float _lenght)
    {
        if (string.IsNullOrEmpty (_clipName))
        {
            return;
        }
        switch (_clipType)
        {
            case ResType.T_SceneSound:
                if (!SceneSoundLenghtDict.ContainsKey (_clipName))
                {
                    SceneSoundLenghtDict.Add (_clipName, _lenght);
                }
                break;
            case ResType.T_UISound:
                if (!UISoundLenghtDict.ContainsKey (_clipName))
                {
                    UISoundLenghtDict.Add (_clipName, _lenght);
                }
                break;
            case ResType.T_EffectSound:
                if (!EffectSoundLenghtDict.ContainsKey (_clipName))
                {
                    EffectSoundLenghtDict.Add (_clipName, _lenght);
                }
                break;
            default:
                break;
        }
    }

    #endregion

    #region 音频剪辑载入程序
    /// <summary>
    /// Asks ResourceMoudle for the clip under the given type and, on success, records its length
    /// for the per-type length lookups.
    /// </summary>
    private AudioClip LoadAudioClipAsset (string _clipName, ResType _type)
    {
        AudioClip _clip = null;

        //查询 Resources
        _clip = ResourceMoudle.LoadAsset<AudioClip> (_clipName, _type);

        if (_clip != null)
        {
            SetAudioClipLenght (_clipName, _type, _clip.length);
        }

        return _clip;
    }
    #endregion
}
