/*
 * Wraps an AudioSource that SoundManager hands out as mManager, and returns itself through
 * mManager.Discard when done. Each play method sets up and starts the source and records two
 * volumes: the normal one and a lowered one used while StreamVoiceSoundModule reports a stream
 * voice playing. Update switches between them unless this controller is itself playing a stream
 * voice. One-shot plays start a coroutine that discards the controller when the clip stops or
 * after a given time, and RegisterEvent and TriggerEvent keep an optional callback fired once with
 * the sound name.
 */
using UnityEngine;
using System.Collections;

public class SoundController : MonoBehaviour
{
    /// <summary>
    /// Wait passed to Yielders.Get between finished checks in AutoCheckAudioFinished.
    /// </summary>
    private static readonly int mAudioCheckRate = 10;

    private SoundManager.SoundFinishedEvent mEvent = null;

    /// <summary>
    /// When true, Update leaves the volume alone; TriggerEvent clears it.
    /// </summary>
    private bool IsStreamVoice = false;

    // sound quality control!
    public float OriginSoundVolume = 1.0f;
    /// <summary>
    /// Volume used while a stream voice plays; for non-stream sounds it is the normal volume times
    /// SoundVolumeMuteFactor.
    /// </summary>
    public float StreamVoiceMuteSoundVolume = 1.0f;

    // control shot play time
    private float AutoPlayDelayTimeLenght = 1.0f;

    // you are not suposed to create GameObject directly, you shold call {SoundManager}
    public SoundManager mManager = null;

    // mostwork will be directly done via {mAudio}
    public AudioSource mAudio = null;

    private string mSoundName = string.Empty;

    // Public SoundVolume GET/SET
    public float SceneSoundVolume
    {
        get { return mAudio.volume; }
        set
        {
            // The value is scaled by SoundManager.MainVolume and clamped, e.g. 0.5 with MainVolume
            // 0.8 gives 0.4.
            mAudio.volume = Mathf.Clamp(value * SoundManager.MainVolume, 0.0f, 1.0f);
            // A stream voice keeps the volumes recorded when it started, so Update's switching
            // does not undo this setting only for other sounds.
            if (IsStreamVoice == false)
            {
                OriginSoundVolume = mAudio.volume;
                StreamVoiceMuteSoundVolume = mAudio.volume * StreamVoiceSoundModule.SoundVolumeMuteFactor;
            }
            // Below 0.01 playback stops; above it only a looping clip is restarted, so a finished
            // one-shot is not replayed.
            if (mAudio.volume < 0.01f)
            {
                if (mAudio.isPlaying == true)
                {
                    mAudio.Stop();
                }
            }
            else if (mAudio.isPlaying == false)
            {
                if (mAudio.loop == true)
                {
                    mAudio.Play();
                }
            }
        }
    }

    public void RegisterEvent(SoundManager.SoundFinishedEvent _eventHandle, string _soundName)
    {
        // Clears the old handler first, so invalid arguments leave no handler registered;
        // mSoundName then keeps its previous value.
        mEvent = null;
        if ((_eventHandle == null) || string.IsNullOrEmpty(_soundName))
        {
            return;
        }

        mEvent = _eventHandle;
        mSoundName = _soundName;
    }

    public void TriggerEvent()
    {
        IsStreamVoice = false;
        if (mEvent == null)
        {
            return;
        }

        // The handler is cleared after the call, so each registration fires at most once.
        mEvent(mSoundName, this);
        mEvent = null;
    }

    // mute controler
    public void Mute()
    {
        mAudio.mute = true;
    }

    // unmute controler
    public void Unmute()
    {
        mAudio.mute = false;
    }

    // sound control with more details!
    public void PlaySoundManual(AudioClip _clip, int _priority, float _volume, bool isLoop, bool isStreamVoice = false)
    {
        // A null clip sends the controller straight back to the manager without playing.
        if (_clip == null)
        {
            mManager.Discard(this);
            return;
        }

        IsStreamVoice = isStreamVoice;
        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
        }

        mAudio.mute = false;
        mAudio.priority = _priority;
        mAudio.clip = _clip;
        mAudio.volume = Mathf.Clamp(_volume, 0.0f, 1.0f);
        mAudio.loop = isLoop;

        mAudio.Play();

        if (isStreamVoice == true)
        {
            // A stream voice records the volume as passed, unclamped, for both fields, so it is
            // never lowered.
            OriginSoundVolume = _volume;
            StreamVoiceMuteSoundVolume = _volume;
        }
        else
        {
            OriginSoundVolume = mAudio.volume;
            StreamVoiceMuteSoundVolume = mAudio.volume * StreamVoiceSoundModule.SoundVolumeMuteFactor;
        }
    }

    // control shot sound - used for none-loop playing
    public void PlayShotSound(AudioClip _clip, int _priority, float _volume, bool isStreamVoice = false)
    {
        if (_clip == null)
        {
            mManager.Discard(this);
            return;
        }

        IsStreamVoice = isStreamVoice;
        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
        }

        mAudio.mute = false;
        mAudio.priority = _priority;
        mAudio.clip = _clip;
        mAudio.volume = Mathf.Clamp(_volume, 0.0f, 1.0f);
        mAudio.loop = false;

        mAudio.Play();

        if (isStreamVoice == true)
        {
            OriginSoundVolume = _volume;
            StreamVoiceMuteSoundVolume = _volume;
        }
        else
        {
            OriginSoundVolume = mAudio.volume;
            StreamVoiceMuteSoundVolume = mAudio.volume * StreamVoiceSoundModule.SoundVolumeMuteFactor;
        }

        // Polls until the source stops playing, then discards the controller.
        StartCoroutine(AutoCheckAudioFinished());
    }

    // 可控的停止时间
    public void PlayShotSound(AudioClip _clip, int _priority, float _volume, float _lenght, bool isStreamVoice = false)
    {
        if (_clip == null)
        {
            mManager.Discard(this);
            return;
        }

        IsStreamVoice = isStreamVoice;
        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);
        }

        mAudio.mute = false;
        mAudio.priority = _priority;
        mAudio.clip = _clip;
        mAudio.volume = Mathf.Clamp(_volume, 0.0f, 1.0f);
        mAudio.loop = false;

        // The timed overload ends after this length even if the clip runs longer or shorter.
        AutoPlayDelayTimeLenght = _lenght;
        mAudio.Play();

        if (isStreamVoice == true)
        {
            OriginSoundVolume = _volume;
            StreamVoiceMuteSoundVolume = _volume;
        }
        else
        {
            OriginSoundVolume = mAudio.volume;
            StreamVoiceMuteSoundVolume = mAudio.volume * StreamVoiceSoundModule.SoundVolumeMuteFactor;
        }

        StartCoroutine(AutoTimeDelayAudioFinished());
    }

    public void Shutdown()
    {
        mManager.Discard(this);
    }
    // Unity Base Method
    void Update()
    {
        if (IsStreamVoice == true)
        {
            return;
        }

        // Assignments happen only when the value differs, so the source is not rewritten every
        // frame.
        if (StreamVoiceSoundModule.StreamVoiceIsPlaying == true)
        {
            if (mAudio.volume != StreamVoiceMuteSoundVolume)
            {
                mAudio.volume = StreamVoiceMuteSoundVolume;
            }
        }
        else
        {
            if (mAudio.volume != OriginSoundVolume)
            {
                mAudio.volume = OriginSoundVolume;
            }
        }
    }

    private IEnumerator AutoCheckAudioFinished()
    {
        while (true)
        {
            yield return Yielders.Get(mAudioCheckRate);
            if (mAudio.isPlaying == false)
            {
                mManager.Discard(this);
                break;
            }
        }
    }

    // timer delay automaic release game object specified audio clip has been played
    private IEnumerator AutoTimeDelayAudioFinished()
    {
        while (true)
        {
            // Waits the given length, then returns the controller to the manager whether or not
            // the clip has finished.
            yield return Yielders.Get(AutoPlayDelayTimeLenght);
            mManager.Discard(this);
        }
    }
}
