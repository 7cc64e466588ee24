/// <summary>
/// surpport bg , effect sound , uisound
/// 1 bg can only have one, priority is high, it can be turn off, if play new, will discard old
/// 2 uisound is high priority 
/// 3 effect sound
/// 
/// design pattern notice 
/// there is SoundController help to play single shot sound
/// </summary>
using System.Collections.Generic;
using System;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;


public class SoundManager : iMemoryEventInterface
{
    /// <summary>
    /// Unique-mode registries, one per sound category, each mapping a sound name (or, for stream
    /// voice, a caller key) to the controller now playing it; the matching UniqueMode method adds
    /// entries and the matching finished handler removes them.
    /// </summary>
    public static Dictionary<string, SoundController> GlobalUniqueEffectSoundDict = new Dictionary<string, SoundController>();
    public static Dictionary<string, SoundController> GlobalUniqueUISoundDict = new Dictionary<string, SoundController>();
    public static Dictionary<string, SoundController> GlobalUniqueSceneSoundDict = new Dictionary<string, SoundController>();
    public static Dictionary<string, SoundController> GlobalUniqueStreamVoiceSoundDict = new Dictionary<string, SoundController>();

    /// <summary>
    /// The pool grows by this many controllers whenever GetInstance finds no free controller, so
    /// the first request after Init uses one of 32 ready objects and the 33rd in-use request
    /// creates 32 more.
    /// </summary>
    private static readonly uint mAutoCreateStepCount = 32;

    /// <summary>
    /// A value of -1 means not yet loaded; each volume getter treats any value &lt;= 0 as unloaded
    /// and reads PlayerPrefs again.
    /// </summary>
    private static float mBGVolume = -1.0f;
    private static float mUIVolume = -1.0f;
    private static float mEffectVolume = -1.0f;

    /// <summary>
    /// Unity AudioSource priority runs from 0 (most important) to 256 (least), so background music
    /// at 50 ranks above UI sounds at 150 and below stream voice at 10.
    /// </summary>
    private static readonly int mBGMusicPriority = 50;
    /// <summary>
    /// Kept only in memory, unlike the other category volumes, so it returns to 1 on each run.
    /// </summary>
    private static float mStreamVoiceVolume = 1f;

    private static readonly int mStreamVoicePriority = 10;

    /// <summary>
    /// PlayerPrefs keys under which the background, UI and effect volumes are persisted.
    /// </summary>
    private static readonly string PlayerSetSoundState = "PlayerSetSoundState";
    private static readonly string PlayerUISetSoundState = "PlayerUISetSoundState";
    private static readonly string PlayerEffectSetSoundState = "PlayerEffectSetSoundState";

    /// <summary>
    /// The one pooled controller used for background music; once taken from the pool it is kept
    /// here and never discarded back to the stack, so every PlayBG call reuses the same
    /// AudioSource.
    /// </summary>
    static GameObject mBGMusicObject = null;
    public static readonly string mBGMusicAgentName = "BGMusic";

    /// <summary>
    /// Plays a looping background track on the shared background object, replacing any track that
    /// is playing. Nothing happens while the clip manager is waiting, for an empty name, or when
    /// the main volume is 0.
    /// </summary>
    public void PlayBG(string bgName, float volumFactor = 1.0f)   
    {
        if (AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        if(string.IsNullOrEmpty(bgName))
        {
            return ;
        }
        if(MuteMain)
        {
            return;
        }
        // Floors the factor at 0.1, so a factor of 0.05 plays at 0.1, while factors above 1 are
        // not capped; BGVolume 0.5, MainVolume 1 and factor 2 give a volume of 1.0.
        volumFactor = Mathf.Max(0.1f, volumFactor);
        // On first use, takes a controller from the pool and sets it up for looping music;
        // OriginSoundVolume and the stream-voice mute volume are worked out here and in the
        // BGVolume setter, not on later PlayBG calls.
        if(mBGMusicObject==null)
        {
            SoundController sc =  GetInstance();
            if(sc != null)
            {
                sc.mAudio.volume = BGVolume * MainVolume * volumFactor;
                sc.mAudio.loop = true;
                sc.mAudio.priority = mBGMusicPriority;
                sc.OriginSoundVolume =  BGVolume * MainVolume * volumFactor;
                sc.StreamVoiceMuteSoundVolume = sc.OriginSoundVolume * StreamVoiceSoundModule.SoundVolumeMuteFactor;
            }
            mBGMusicObject = sc.gameObject;
        }
        // StopBG deactivates the object, so it must be turned back on before the AudioSource can
        // play.
        if(!mBGMusicObject.activeSelf)
        {
            mBGMusicObject.SetActive(true);
        }
        AudioSource audio = mBGMusicObject.GetComponent<AudioSource>();
        // Only a playing source has its old clip handed back through DiscardMusic here; the clip
        // is cleared so the new clip can be assigned.
        if(audio.isPlaying)
        {
            audio.Stop();
            if(audio.clip!=null)
            {
                AudioClipManager.Instance.DiscardMusic(audio.clip);
                audio.clip = null;
            }
        }
        // If the clip manager returns no clip, the source stays stopped with no clip assigned.
        AudioClip bgClip = AudioClipManager.Instance.GetMusic(bgName);
        if(bgClip != null)
        {
            audio.clip = bgClip;
            audio.volume = BGVolume * MainVolume * volumFactor;
            audio.Play();
        }
        else
        {
        }

    }
    /// <summary>
    /// Stops the background track, hands its clip back to the clip manager and hides the object,
    /// keeping it for the next PlayBG; does nothing if music was never started.
    /// </summary>
    public void StopBG()
    {
        if(mBGMusicObject==null)
        {
            return ;
        }
        AudioSource audio = mBGMusicObject.GetComponent<AudioSource>();
        if(audio.isPlaying)
        {
            audio.Stop();
        }
        if(audio.clip!=null)
        {
            AudioClipManager.Instance.DiscardMusic(audio.clip);
            audio.clip = null;
        }
        if(mBGMusicObject.activeSelf)
        {
            mBGMusicObject.SetActive(false);
        }
    }
    /// <summary>
    /// Sets only the AudioSource mute flag, leaving clip, volume and playing state as they are; it
    /// also creates the background object if PlayBG has not run yet, so a mute can be set before
    /// any music starts.
    /// </summary>
    public void MuteBG( bool _mute)
    {
        if(mBGMusicObject==null)
        {
            SoundController sc =  GetInstance();
            if(sc != null)
            {
                sc.mAudio.volume = BGVolume * MainVolume;
                sc.mAudio.loop = true;
                sc.mAudio.priority = mBGMusicPriority;
            }
            mBGMusicObject = sc.gameObject;
        }
        AudioSource audio = mBGMusicObject.GetComponent<AudioSource>();
        audio.mute = _mute;
    }
    /// <summary>
    /// UI sounds are silent when either the main volume or the UI volume is 0 or less.
    /// </summary>
    public static bool MuteUISound
    {
        get { return ( MainVolume <= 0.0f || UIVolume <= 0.0f); }
    }
    /// <summary>
    /// Returns a controller already playing the scene clip, started through PlaySoundManual at
    /// MainVolume; the caller holds it until it passes it to DiscardSceneSoundController, which
    /// returns it to the pool. Returns null when the clip cannot be loaded.
    /// </summary>
    public SoundController GetSceneSoundController(string _soundName, int _priority)
    {
        AudioClip clip = GetAudioClip(_soundName, ResType.T_SceneSound);
        if (null == clip)
        {
            return null;
        }
        SoundController temp = GetInstance();
        temp.PlaySoundManual(clip, _priority, SoundManager.MainVolume, true);
        return temp;
    }
    /// <summary>
    /// A null controller is ignored; any other controller goes through Discard, which stops it and
    /// pushes it back on the free stack.
    /// </summary>
    public void DiscardSceneSoundController(SoundController _controller)
    {
        if (null == _controller)
        {
            return;
        }
        Discard(_controller);
    }


    /// <summary>
    /// Plays a one-shot scene sound at MainVolume times the factor; unlike UI and effect sounds, no
    /// per-category volume is applied.
    /// </summary>
    public void PlaySceneSound(string _soundName, int _priority, float volumFactor = 1f)
    {
        if (AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        if (string.IsNullOrEmpty(_soundName))
        {
            return;
        }
        if (MuteMain)
        {
            return;
        }
        // The clip's length picks the call: the EmptySoundLenght value uses the PlayShotSound
        // overload without a duration, a positive length passes that duration, and any other
        // length plays nothing.
        volumFactor = Mathf.Max(0.1f, volumFactor);
        SoundController sound = GetInstance();
        AudioClip clip = GetAudioClip(_soundName, ResType.T_SceneSound);
        if (null != clip)
        {
            float lenght = AudioClipManager.SceneSoundLenght(_soundName);
            if (lenght == AudioClipManager.EmptySoundLenght)
            {
                sound.PlayShotSound(clip, _priority, MainVolume * volumFactor, false);
            }
            else if (lenght > 0f)
            {
                sound.PlayShotSound(clip, _priority, MainVolume * volumFactor, lenght, false);
            }
            else
            {
            }
        }
        else
        {
        }
    }
    /// <summary>
    /// Registry of scene sound components and their GameObjects, used only by ResetSceneSound.
    /// </summary>
    static Dictionary < SceneSoundController, GameObject> SceneSoundControllerDict = new Dictionary<SceneSoundController, GameObject>();
    /// <summary>
    /// Adding the same controller twice leaves a single entry; null is ignored.
    /// </summary>
    public static void RegisterSceneSoundController( SceneSoundController _controller )
    {
        if(_controller==null)
        {
            return ;
        }
        if(!SceneSoundControllerDict.ContainsKey(_controller))
        {
            SceneSoundControllerDict.Add(_controller, _controller.gameObject);
        }
    }
    /// <summary>
    /// Removing a controller that is not registered, or null, has no effect.
    /// </summary>
    public static void UnregisterSceneSoundController( SceneSoundController _controller )
    {
        if(_controller==null)
        {
            return ;
        }
        if(SceneSoundControllerDict.ContainsKey(_controller))
        {
            SceneSoundControllerDict.Remove(_controller);
        }
    }
    /// <summary>
    /// Calls Reset on every registered controller whose GlobalOnce flag is set and whose GameObject
    /// is active itself; inactive or non-GlobalOnce controllers are skipped.
    /// </summary>
    public static void ResetSceneSound()
    {
        if(SceneSoundControllerDict.Count > 0)
        {
            foreach( var item in SceneSoundControllerDict)
            {
                if( item.Key.GlobalOnce && item.Value.activeSelf)
                {
                    item.Key.Reset();
                }
            }
        }
    }
    /// <summary>
    /// Plays a scene sound while allowing at most one tracked instance per sound name. If the name
    /// is already playing, the default mode drops the new request and the replace mode shuts the
    /// old instance down first.
    /// </summary>
    public void PlaySceneSoundUniqueMode(string _soundName, int _priority, float volumFactor = 1f , bool _ReplaceMode = false)
    {
        if (AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        if (string.IsNullOrEmpty(_soundName))
        {
            return;
        }
        if (MuteMain)
        {
            return;
        }
        volumFactor = Mathf.Max(0.1f, volumFactor);
        SoundController sound = GetInstance();
        AudioClip clip = GetAudioClip(_soundName, ResType.T_SceneSound);
        if (null != clip)
        {
            float lenght = AudioClipManager.SceneSoundLenght(_soundName);
            // The registry is checked only after a controller has been popped, so the reject path
            // must Discard it to return it to the pool.
            if( SoundManager.GlobalUniqueSceneSoundDict.ContainsKey(_soundName ) )
            {
                if(!_ReplaceMode)
                {
                    Discard(sound);
                    return;
                }
                else
                {
                    // The old controller is shut down but its entry is not removed here;
                    // Dictionary.Add below throws on a duplicate key, so the entry must be gone by
                    // then.
                    SoundController Psound = SoundManager.GlobalUniqueSceneSoundDict[_soundName];
                    Psound.Shutdown();
                }
            }
            if (lenght == AudioClipManager.EmptySoundLenght)
            {
                sound.PlayShotSound(clip, _priority, MainVolume * volumFactor, false);
            }
            else if (lenght > 0f)
            {
                sound.PlayShotSound(clip, _priority, MainVolume * volumFactor, lenght, false);
            }
            else
            {
            }
            // Registers the controller under its name and hooks the finished handler, which
            // removes the name once this controller reports it has finished.
            SoundManager.GlobalUniqueSceneSoundDict.Add(_soundName, sound);
            sound.RegisterEvent(SceneSoundFinishedHandle, _soundName);
        }
        else
        {
        }
    }

    /// <summary>
    /// Plays the shared click sound, whose name comes from the UISoundNames table at the click
    /// index, at UI priority 150.
    /// </summary>
    public void PlayButtonClickSound( )  
    {
        if(AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        this.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.UISoundNameIndicator.UISound_UI_Click], 150);
    }
    public void PlayButtonUniqueClickSound()  
    {
        if(AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        this.PlayUISoundUniqueMode(CommonResourceName.UISoundNames[(int)CommonResourceName.UISoundNameIndicator.UISound_UI_Click], 150);
    }
    /// <summary>
    /// Plays a one-shot UI sound at UIVolume times MainVolume times the factor; for example 0.8 × 1
    /// × 0.5 gives 0.4.
    /// </summary>
    public void PlayUISound(string _soundName, int _priority = 150, float volumFactor = 1.0f )  
    {
        if(AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        if(string.IsNullOrEmpty(_soundName))
        {
            return;
        }
        // Checked before the factor is floored, so a zero UI or main volume skips clip loading
        // entirely.
        if(MuteUISound)
        {
            return;
        }
        volumFactor = Mathf.Max(0.1f, volumFactor);
        if(string.IsNullOrEmpty(_soundName))
        {
            return ;
        }
        SoundController sound = GetInstance();
        AudioClip clip =GetAudioClip(_soundName, ResType.T_UISound);
        if(null != clip)
        {
            float  lenght = AudioClipManager.UISoundLenght(_soundName);
            // The same length rule as scene sounds: the sentinel plays without a duration, a
            // positive length passes it, and any other value plays nothing.
            if( lenght == AudioClipManager.EmptySoundLenght)  
            {
                sound.PlayShotSound(clip,_priority, UIVolume * MainVolume * volumFactor);
            }
            else if( lenght > 0f)
            {
                sound.PlayShotSound(clip,_priority, UIVolume * MainVolume * volumFactor, lenght);
            }
            else
            {
            }
        }
        else
        {
        }
    }
    /// <summary>
    /// The UI counterpart of PlaySceneSoundUniqueMode, with the same one-instance-per-name rule,
    /// reject-or-replace choice and finished-handler cleanup, tracked in GlobalUniqueUISoundDict.
    /// </summary>
    public void PlayUISoundUniqueMode(string _soundName, int _priority = 150, float volumFactor = 1.0f , bool _ReplaceMode = false)  
    {
        if(AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        if(string.IsNullOrEmpty(_soundName))
        {
            return;
        }
        if(MuteUISound)
        {
            return;
        }
        volumFactor = Mathf.Max(0.1f, volumFactor);
        if(string.IsNullOrEmpty(_soundName))
        {
            return ;
        }
        SoundController sound = GetInstance();
        AudioClip clip =GetAudioClip(_soundName, ResType.T_UISound);
        if(null != clip)
        {
            float  lenght = AudioClipManager.UISoundLenght(_soundName);

            SoundController PoriginSound = null; 
            // TryGetValue gets the running controller in the same lookup that checks for it, so
            // replace mode can shut it down directly.
            if(SoundManager.GlobalUniqueUISoundDict.TryGetValue(_soundName, out PoriginSound)     )
            {
                if(!_ReplaceMode)
                {
                    Discard(sound);
                    return;
                }
                else
                {
                    PoriginSound.Shutdown();
                }
            }
            if( lenght == AudioClipManager.EmptySoundLenght)  
            {
                sound.PlayShotSound(clip,_priority, UIVolume * MainVolume * volumFactor);
            }
            else if( lenght > 0f)
            {
                sound.PlayShotSound(clip,_priority, UIVolume * MainVolume * volumFactor, lenght);
            }
            else
            {
            }
            // Throws if the name is still registered, for example if the replaced controller's
            // entry was not cleared by Shutdown.
            SoundManager.GlobalUniqueUISoundDict.Add(_soundName , sound);
            sound.RegisterEvent(UISoundFinishedHandle,  _soundName);
        }
        else
        {
        }
    }
    /// <summary>
    /// Lazily loads the persisted background volume; if no key exists yet it stores and returns
    /// 1.0. Because 0 counts as unloaded, a stored 0 is read from PlayerPrefs again on every access
    /// and stays 0.
    /// </summary>
    public static float BGVolume
    {
        get
        {
            if(mBGVolume <= 0 )
            {
                if(PlayerPrefs.HasKey(PlayerSetSoundState))
                {
                    mBGVolume = PlayerPrefs.GetFloat(PlayerSetSoundState);
                    return mBGVolume;
                }
                else
                {
                    mBGVolume = 1.0f;
                    PlayerPrefs.SetFloat(PlayerSetSoundState, 1.0f);
                    return mBGVolume;
                }
            }
            else
            {
                return mBGVolume;
            }
        }
        // Clamps to 0..1, so 1.5 becomes 1; only a changed value is persisted and pushed to a live
        // background source.
        set
        {
            float clamped = Mathf.Clamp(value, 0f,1f);
            if(mBGVolume != clamped)
            {
                mBGVolume = clamped;
                PlayerPrefs.SetFloat(PlayerSetSoundState, mBGVolume);
                // The live source gets BGVolume times MainVolume without the PlayBG factor, so a
                // track started with factor 2 plays at the plain product after this setter runs.
                if(mBGMusicObject!=null)
                {
                    AudioSource audio = mBGMusicObject.GetComponent<AudioSource>();
                    audio.volume = mBGVolume * MainVolume;
                    SoundController sc = mBGMusicObject.GetComponent<SoundController>();
                    if(sc!=null)
                    {
                        sc.OriginSoundVolume =  BGVolume * MainVolume;
                        sc.StreamVoiceMuteSoundVolume = sc.OriginSoundVolume * StreamVoiceSoundModule.SoundVolumeMuteFactor;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Loaded, defaulted and cached the same way as BGVolume; the setter only persists the value,
    /// since UI sounds read it each time one is played.
    /// </summary>
    public static float UIVolume
    {
        get
        {
            if(mUIVolume <= 0 )
            {
                if(PlayerPrefs.HasKey(PlayerUISetSoundState))
                {
                    mUIVolume = PlayerPrefs.GetFloat(PlayerUISetSoundState);
                    return mUIVolume;
                }
                else
                {
                    mUIVolume = 1.0f;
                    PlayerPrefs.SetFloat(PlayerUISetSoundState, 1.0f);
                    return mUIVolume;
                }
            }
            else
            {
                return mUIVolume;
            }
        }
        set
        {
            float clamped = Mathf.Clamp(value, 0f,1f);
            if(mUIVolume != clamped)
            {
                mUIVolume = clamped;
                PlayerPrefs.SetFloat(PlayerUISetSoundState, mUIVolume);
            }
        }
    }
    /// <summary>
    /// Effect sounds are also silent when the global skill-effect factor is 0 or less, besides a
    /// zero main or effect volume.
    /// </summary>
    public static bool MuteEffectSound
    {
        get { return (MainVolume <= 0.0f || EffectVolume <= 0f || ConstValue.GlobalSkillEffectVolumeSoundFactor.Value <= 0.0f); }
    }
    /// <summary>
    /// Same lazy PlayerPrefs load and 1.0 default as BGVolume; setting it affects only effect
    /// sounds started afterwards.
    /// </summary>
    public static float EffectVolume
    {
        get
        {
            if(mEffectVolume <= 0 )
            {
                if(PlayerPrefs.HasKey(PlayerEffectSetSoundState))
                {
                    mEffectVolume = PlayerPrefs.GetFloat(PlayerEffectSetSoundState);
                    return mEffectVolume;
                }
                else
                {
                    mEffectVolume = 1.0f;
                    PlayerPrefs.SetFloat(PlayerEffectSetSoundState, 1.0f);
                    return mEffectVolume;
                }
            }
            else
            {
                return mEffectVolume;
            }
        }
        set
        {
            float clamped = Mathf.Clamp(value, 0f,1f);
            if(mEffectVolume != clamped)
            {
                mEffectVolume = clamped;
                PlayerPrefs.SetFloat(PlayerEffectSetSoundState, mEffectVolume);
            }
        }
    }
    /// <summary>
    /// True only when the in-memory stream voice volume is 0 or less.
    /// </summary>
    public static bool MuteStreamVoiceSound
    {
        get { return (mStreamVoiceVolume <= 0.0f); }
    }
    public static float StreamVoiceVolume
    {
        get
        {
            return mStreamVoiceVolume;
        }
        // Clamps to 0..1 and does not persist or touch sounds already playing.
        set
        {
            mStreamVoiceVolume = value;
            mStreamVoiceVolume = Mathf.Clamp(mStreamVoiceVolume, 0f,1f);
        }
    }
    /// <summary>
    /// Plays a runtime-supplied clip, such as received voice data, for its full length at stream
    /// voice priority and volume; clips with no length are ignored.
    /// </summary>
    public void PlayStreamVoiceSound(AudioClip _StreamVoice)
    {
        if(AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        if(null == _StreamVoice)
        {
            return ;
        }
        if(MuteStreamVoiceSound)
        {
            return ;
        }
        if(_StreamVoice.length<=0)
        {
            return ;
        }
        SoundController Psound = GetInstance();
        float  lenght = _StreamVoice.length;
        // Pool sources are set to bypass effects, so voice playback turns effects back on here;
        // Discard sets bypass again when the controller is returned.
        Psound.mAudio.bypassEffects = false;
        Psound.PlayShotSound(_StreamVoice,mStreamVoicePriority, StreamVoiceVolume, lenght,true);
    }
    /// <summary>
    /// Plays a voice clip and, when a key is given, first shuts down any voice still registered
    /// under that key, so this path always replaces and never rejects. With an empty key the clip
    /// plays untracked, like PlayStreamVoiceSound.
    /// </summary>
    public void PlayStreamVoiceSoundUniqueMode(AudioClip _StreamVoice, string _StreamVoiceGlobalKey)
    {
        if(AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        if(null == _StreamVoice)
        {
            return ;
        }
        if(MuteStreamVoiceSound)
        {
            return ;
        }
        if(_StreamVoice.length<=0)
        {
            return ;
        }
        if(!string.IsNullOrEmpty(_StreamVoiceGlobalKey))
        {
            SoundController P = null;
            if(GlobalUniqueStreamVoiceSoundDict.TryGetValue(_StreamVoiceGlobalKey, out P)     )
            {
                P.Shutdown();
            }
        }
        SoundController Psound = GetInstance();
        float  lenght = _StreamVoice.length;
        Psound.mAudio.bypassEffects = false;
        Psound.PlayShotSound(_StreamVoice, mStreamVoicePriority, StreamVoiceVolume, lenght,true);
        // Add throws if the key is still present after the Shutdown above; the registered handler
        // removes it when this controller finishes.
        if(!string.IsNullOrEmpty(_StreamVoiceGlobalKey))
        {
            GlobalUniqueStreamVoiceSoundDict.Add( _StreamVoiceGlobalKey, Psound);
            Psound.RegisterEvent(StreamVoiceSoundFinishedHandle,  _StreamVoiceGlobalKey);
        }
    }

    /// <summary>
    /// Plays a one-shot effect sound. Its volume is EffectVolume × (global factor / 100) ×
    /// MainVolume × volume factor, so 0.8 with a factor of 50, main volume 1 and factor 1 gives
    /// 0.4.
    /// </summary>
    public void PlayEffectSound(string _soundName, int _priority, float volumFactor = 1.0f)  
    {
        if(AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        if(string.IsNullOrEmpty(_soundName))
        {
            return;
        }
        if(MuteEffectSound)
        {
            return;
        }
        volumFactor = Mathf.Max(0.1f, volumFactor);
        SoundController sound = GetInstance();
        AudioClip clip =GetAudioClip(_soundName, ResType.T_EffectSound);
        if(null != clip)
        {
            float  lenght = AudioClipManager.EffectSoundLenght(_soundName);
            // The global factor is read as a percentage; the length rule matches the other
            // categories.
            if( lenght == AudioClipManager.EmptySoundLenght)  
            {
                sound.PlayShotSound(clip,_priority, EffectVolume* (ConstValue.GlobalSkillEffectVolumeSoundFactor.Value / 100f) * MainVolume * volumFactor);
            }
            else if( lenght > 0f)
            {
                sound.PlayShotSound(clip,_priority, EffectVolume * (ConstValue.GlobalSkillEffectVolumeSoundFactor.Value / 100f) * MainVolume * volumFactor, lenght );
            }
            else
            {
            }
        }
        else
        {
        }
    }
    /// <summary>
    /// The effect counterpart of the unique-mode methods, keyed by sound name in
    /// GlobalUniqueEffectSoundDict, rejecting duplicates unless replace mode is on.
    /// </summary>
    public void PlayEffectSoundUniqueMode(string _soundName, int _priority, float volumFactor = 1.0f , bool _ReplaceMode = false)  
    {
        if(AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        if(string.IsNullOrEmpty(_soundName))
        {
            return;
        }
        if(MuteEffectSound)
        {
            return;
        }
        volumFactor = Mathf.Max(0.1f, volumFactor);
        SoundController sound = GetInstance();
        AudioClip clip =GetAudioClip(_soundName, ResType.T_EffectSound);
        if(null != clip)
        {
            float  lenght = AudioClipManager.EffectSoundLenght(_soundName);

            SoundController PoriginSound = null;
            // In default mode a name already playing drops the request, and the popped controller
            // goes back to the pool.
            if(SoundManager.GlobalUniqueEffectSoundDict.TryGetValue(_soundName, out PoriginSound)     )
            {
                if(!_ReplaceMode)
                {
                    Discard(sound);
                    return;
                }
                else
                {
                    PoriginSound.Shutdown();
                }
            }
            if( lenght == AudioClipManager.EmptySoundLenght)  
            {
                sound.PlayShotSound(clip,_priority, EffectVolume* (ConstValue.GlobalSkillEffectVolumeSoundFactor.Value / 100f) * MainVolume * volumFactor);
            }
            else if( lenght > 0f)
            {
                sound.PlayShotSound(clip,_priority, EffectVolume * (ConstValue.GlobalSkillEffectVolumeSoundFactor.Value / 100f) * MainVolume * volumFactor, lenght );
            }
            else
            {
            }
            SoundManager.GlobalUniqueEffectSoundDict.Add(_soundName, sound);
            sound.RegisterEvent(EffectSoundFinishedHandle,  _soundName);
        }
        else
        {
        }
    }

    /// <summary>
    /// Finished handler for unique effect sounds: removes the name's entry if one exists; a null
    /// controller leaves the registry untouched. The three handlers below do the same for their own
    /// registries.
    /// </summary>
    static void EffectSoundFinishedHandle(string _soundName, SoundController _controller)
    {
        if (_controller == null)
        {
            return;
        }
        if( SoundManager.GlobalUniqueEffectSoundDict.ContainsKey(_soundName  ))
        {
            SoundManager.GlobalUniqueEffectSoundDict.Remove(_soundName);
        }
    }
    static void UISoundFinishedHandle(string _soundName, SoundController _controller)
    {
        if (_controller == null)
        {
            return;
        }
        if( SoundManager.GlobalUniqueUISoundDict.ContainsKey(_soundName)  )
        {
            SoundManager.GlobalUniqueUISoundDict.Remove(_soundName);
        }
    }
    static void SceneSoundFinishedHandle(string _soundName, SoundController _controller)
    {
        if (_controller == null)
        {
            return;
        }
        if( SoundManager.GlobalUniqueSceneSoundDict.ContainsKey(_soundName)  )
        {
            SoundManager.GlobalUniqueSceneSoundDict.Remove(_soundName);
        }
    }
    static void StreamVoiceSoundFinishedHandle(string _soundName, SoundController _controller)
    {
        if (_controller == null)
        {
            return;
        }
        if( SoundManager.GlobalUniqueStreamVoiceSoundDict.ContainsKey(_soundName)  )
        {
            SoundManager.GlobalUniqueStreamVoiceSoundDict.Remove(_soundName);
        }
    }
    /// <summary>
    /// The signature of the finished handlers passed to SoundController.RegisterEvent, receiving
    /// the key given at registration and the controller.
    /// </summary>
    public delegate void SoundFinishedEvent(string _soundName, SoundController _controller);
    /// <summary>
    /// True whenever AudioListener.volume is 0 or less; scene and background playback check only
    /// this.
    /// </summary>
    public static bool MuteMain
    {
        get { return (MainVolume <= 0.0f); }
    }
    /// <summary>
    /// The main volume is Unity's global AudioListener.volume, which also scales every pool source
    /// because their ignoreListenerVolume flag is off.
    /// </summary>
    public static float MainVolume
    {
        get
        {
            return AudioListener.volume;
        }
        // Clamps to 0..1 and re-applies BGVolume times the new main volume to the background
        // source; other playing sounds keep their set volumes.
        set
        {
            AudioListener.volume = Mathf.Clamp(value, 0f,1f);
            if(mBGMusicObject!=null)
            {
                AudioSource audio = mBGMusicObject.GetComponent<AudioSource>();
                audio.volume = BGVolume * AudioListener.volume;
            }
        }

    }
    /// <summary>
    /// True only for controllers created by this manager's pool, whether free or in use.
    /// </summary>
    public bool Verify(SoundController _controller) 
    { 
        if(_controller==null)
            return false;
        return mAllSoundObjectDict.ContainsKey(_controller);
    }

    //+++ for sound provider
    static GameObject mSoundManagerRootObjectRef = null;
    /// <summary>
    /// Parent object under which pooled controllers are created; null until Init, and
    /// CreateNewSoundObject needs it.
    /// </summary>
    static GameObject mSoundAgentPoolObjectRef = null;
    public static readonly string mSoundManagerRootName = "SoundManagerRoot";
    /// <summary>
    /// sound  win/ microphone is same parent   
    /// </summary>
    public static GameObject SoundManagerRoot
    {
        get
        {
            return mSoundManagerRootObjectRef;
        }
    }
    public static readonly string mSoundAgentPoolName = "SoundAgentPool";
    public static readonly string mEffectSoundAgentName = "SoundAgent";
    public static GameObject SoundAgentManagerRoot
    {
        get
        {
            return mSoundAgentPoolObjectRef;
        }
    }
    static SoundManager _mInstance = null;
    /// <summary>
    /// Created lazily on first access; Init must still be called on it before any sound is played.
    /// </summary>
    public static SoundManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SoundManager();
            }

            return _mInstance;
        }
    }
    /// <summary>
    /// Builds the root and pool GameObjects, places the pool under the root, and fills the pool
    /// with the first batch of controllers. It must run before any GetInstance call, since
    /// controller creation parents objects under the pool object.
    /// </summary>
    public void Init()
    {
        mSoundManagerRootObjectRef = new GameObject();
        mSoundAgentPoolObjectRef = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mSoundManagerRootObjectRef, mSoundManagerRootName);
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mSoundAgentPoolObjectRef, mSoundAgentPoolName);
        mSoundAgentPoolObjectRef.transform.parent = mSoundManagerRootObjectRef.transform;

        CreateNewSoundObject();
    }
    static AudioClip GetAudioClip( string _clipName, ResType _type)
    {
        return AudioClipManager.Instance.GetAudioClip(_clipName, _type);
    }
    /// <summary>
    /// Free controllers are popped from and pushed to this stack; the list and dictionary record
    /// every controller ever created and never shrink.
    /// </summary>
    Stack<SoundController> mAvailableSoundObjectStack = new Stack<SoundController>();
    List<SoundController> mAllSoundObject = new List<SoundController>();
    Dictionary<SoundController, SoundController> mAllSoundObjectDict = new Dictionary<SoundController, SoundController>();
    /// <summary>
    /// Pops a free controller, growing the pool by a batch when none is left, and unmutes it so a
    /// mute left from earlier use does not carry over; the controller stays out of the stack until
    /// passed to Discard.
    /// </summary>
    SoundController GetInstance()
    {
        if(mAvailableSoundObjectStack.Count==0)
        {
            CreateNewSoundObject();
        }
        SoundController temp = mAvailableSoundObjectStack.Pop();
        temp.Unmute();
        return temp;
    }
    /// <summary>
    /// Returns a controller to the pool: stops it, restores effect bypass, hands its clip back to
    /// the clip manager, hides it, fires its finished event so unique-mode registries drop it, then
    /// pushes it as free. The stack does not check for duplicates, so each controller should be
    /// discarded once per GetInstance.
    /// </summary>
    public void Discard( SoundController _audioAgent)
    {
        if (null == _audioAgent)
        {
            CSharpUtility.DLog.Log("can nt discard null instance ");
            return;
        }
        if(_audioAgent.mAudio.isPlaying)
        {
            _audioAgent.mAudio.Stop();
        }
        // Stream voice playback clears bypass; resetting it keeps later users of this controller
        // at the pool default.
        if(!_audioAgent.mAudio.bypassEffects)
        {
            _audioAgent.mAudio.bypassEffects = true;
        }
        if(_audioAgent.mAudio.clip != null)
        {
            AudioClipManager.Instance.Discard(_audioAgent.mAudio.clip);
            _audioAgent.mAudio.clip = null;
        }
        if (_audioAgent.gameObject.activeSelf)
        {
            _audioAgent.gameObject.SetActive(false);
        }
        // Fired after cleanup, so a finished handler sees a stopped controller with no clip.
        _audioAgent.TriggerEvent();
        mAvailableSoundObjectStack.Push(_audioAgent);
    }
    /// <summary>
    /// Creates one batch of pooled controllers, each a hidden GameObject with a SoundController and
    /// an AudioSource reset to defaults, kept across scene loads and registered in the free stack
    /// and all-controller records.
    /// </summary>
    void CreateNewSoundObject()
    {
        for (int i = 0; i < mAutoCreateStepCount; i++)
        {
            GameObject temp = new GameObject();
            // Keeps pooled objects alive when scenes change, so the manager's references stay
            // valid.
            UnityEngine.Object.DontDestroyOnLoad(temp);
            temp.isStatic = true;
            temp.name = mEffectSoundAgentName;
            temp.transform.parent = mSoundAgentPoolObjectRef.transform;
            SoundController soundController = temp.GetComponent<SoundController>();
            if (soundController == null)
            {
                soundController = temp.AddComponent<SoundController>();
            }
            AudioSource audio = temp.GetComponent<AudioSource>();
            if (audio == null)
            {
                audio = temp.AddComponent<AudioSource>();
            }
            soundController.mManager = this;
            soundController.mAudio = audio;
            CheckAudioSetting(audio);
            if (temp.activeSelf)
            {
                temp.SetActive(false);
            }
            mAvailableSoundObjectStack.Push(soundController);
            mAllSoundObject.Add(soundController);
            mAllSoundObjectDict.Add(soundController, soundController);
        }
    }
    /// <summary>
    /// Puts a pooled AudioSource into a fixed 2D one-shot state: no clip, no looping, no play on
    /// awake, and effects bypassed.
    /// </summary>
    void CheckAudioSetting(AudioSource _audio)
    {
        if(null == _audio)
        {
            return ;
        }
        if(_audio.isPlaying)
        {
            _audio.Stop();
        }
        _audio.clip = null;
        // Sources keep playing while AudioListener is paused, but still follow
        // AudioListener.volume.
        _audio.ignoreListenerPause = true;
        _audio.ignoreListenerVolume = false;
        _audio.mute = false;
        _audio.loop = false;
        // Priority 0 is Unity's highest; the play methods set their own priority.
        _audio.priority = 0;
        _audio.playOnAwake = false;
        _audio.bypassEffects = true;
        _audio.panStereo = 0;
        // Spatial blend, spread and Doppler at 0 make every sound play fully 2D, unaffected by
        // position.
        _audio.spatialBlend= 0;
        _audio.spread = 0;
        _audio.dopplerLevel = 0;
        _audio.bypassListenerEffects = true;
    }
    #region audio with name : "CommonResourceName"
    /// <summary>
    /// Plays the shared open sound from the UISoundNames table at priority 150.
    /// </summary>
    public void PlayBtnScrollOpenSound()  
    {
        if(AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        this.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.UISoundNameIndicator.UISound_UI_Open], 150);
    }
    public void PlayBtnScrollCloseSound()  
    {
        if(AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        this.PlayUISound(CommonResourceName.UISoundNames[(int)CommonResourceName.UISoundNameIndicator.UISound_UI_Close], 150);
    }
    /// <summary>
    /// Turns the enum into a name by its index in UISoundNames and plays it through the string
    /// overload with priority 150 and factor 1.0.
    /// </summary>
    public void PlayUISound(CommonResourceName.UISoundNameIndicator eType = CommonResourceName.UISoundNameIndicator.UISound_UI_Click,  int _priority = 150, float volumFactor = 1.0f )
    {
        if(AudioClipManager.AudioClipManagerIsWaitReady)
        {
            return;
        }
        this.PlayUISound(CommonResourceName.UISoundNames[(int)eType], 150 , 1.0f );
    }
    #endregion
}
