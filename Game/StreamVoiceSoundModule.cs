/*
 * Static hub for voice messages, made up of a lazily created singleton component, an on/off switch
 * combined with the SoundManager mute, a list of play-event subscribers, and helpers that build
 * file IDs, cache folders and lengths derived from config. SendStreamVoiceToServer sends only when
 * playback is enabled, both YunVa flags are set, and the call is in battle-group mode with a
 * connected room. In that case it packs the arguments into a VoiceInfo for
 * PlayerClientRoomInvoker. CleanStreamVoicCache deletes the files in both cache folders and clears
 * the YunVa flags, so sending stays blocked until both flags are set again.
 */
using System;
using System.Collections.Generic;
using HayUtil;
using UnityEngine;
using System.IO;


/// <summary> 流媒体音频播放模块
/// 
/// 录制、上传、下载流媒体语音文件
/// 网络转发、播放流媒体语音文件
/// 
/// </summary>

public class StreamVoiceSoundModule : MonoBehaviour
{
	#region CONST_VAR
	public const string StreamVoiceFileExt = ".amr";
	#endregion

	public float StreamVoicePlayLenght;

	#region STATIC_INTERFACE
	/// <summary> 播放事件委托
	/// 
	/// 主要用于触发 Monster 表演部分 ActionDesign
	/// 
	/// </summary>
	public delegate void StreamVoicePlayEvent(ulong StreamVoiceMasterID, ulong StreamVoiceMasterManualHostID, byte StreamVoiceType, ulong StreamVoiceTypePara, float _VoiceLenght);

	/// <summary> 是否启用语音播放
	/// 
	/// 在控制台也会有一个 Mute Sound
	///
	/// </summary>
	private static bool mEnableStreamVoiceSound = true;
	public static bool EnableStreamVoiceSound
	{
		get
		{
			// Setting the property to true does not override the SoundManager mute, because the
			// getter needs both conditions to hold.
			return !SoundManager.MuteStreamVoiceSound && mEnableStreamVoiceSound;
		}
		set
		{
			mEnableStreamVoiceSound = value;
		}
	}

	/// <summary> 发送语音指令到服务器
	/// 
	/// 给服务器发送一个语音文件名和其他的相关信息
	/// 服务器会解析后进行后续的处理工作
	/// 
	/// </summary>
	private static void SendStreamVoiceToServer(ulong StreamVoiceMasterID, ulong StreamVoiceMasterManualHostID, byte StreamVoiceType, ulong StreamVoiceTypePara, float _VoiceLenght, string _StreamVoiceDataUrl, string _StreamVoiceFileID, bool _IsBattleGroupMode)
	{
		if (!EnableStreamVoiceSound)
		{
			return;
		}

		if (YunVaSystemNotReady)
		{
			return;
		}

		// In every other case the voice is dropped without notice.
		if (_IsBattleGroupMode && GameApplication.Instance.IsRoomConnect())
		{
			VoiceInfo voiceInfo = new VoiceInfo();
			voiceInfo.VoiceMasterID = StreamVoiceMasterID;
			voiceInfo.VoiceMasterManual = StreamVoiceMasterManualHostID;
			voiceInfo.VoiceControlType = StreamVoiceType;
			voiceInfo.VoiceControlPara = StreamVoiceTypePara;
			// Length is sent as whole hundredths of a second, truncated: 2.345 s becomes 234.
			voiceInfo.VoiceLength = (int)(_VoiceLenght * 100f);
			voiceInfo.StreamVoiceFileID = _StreamVoiceFileID;
			voiceInfo.StreamVoiceDataUrl = _StreamVoiceDataUrl;

			PlayerClientRoomInvoker.SendVoice(Player.LocalPlayer, voiceInfo);
		}
	}

	/// <summary>
	/// 待发送语音队列
	/// </summary>
	private static List<StreamVoiceSoundUnit> StreamVoiceSendQueue = new List<StreamVoiceSoundUnit>();

	/// <summary> 播放事件部分
	/// 
	/// 用于触发表演部分
	/// 播放Monster特有的部分语音
	///
	/// </summary>
	private static List<StreamVoicePlayEvent> Events = new List<StreamVoicePlayEvent>();
	/// <summary>
	/// Mirrors Events to give a constant-time duplicate check, while the list keeps registration
	/// order for publishing. Delegates compare equal when they wrap the same method and target, so
	/// registering the same handler again is ignored.
	/// </summary>
	private static Dictionary<StreamVoicePlayEvent, StreamVoicePlayEvent> EventsFilterDict = new Dictionary<StreamVoicePlayEvent, StreamVoicePlayEvent>();

	public static void RegisterStreamVoicePlayEvent(StreamVoicePlayEvent _event)
	{
		if (_event == null)
		{
			return;
		}
		if (EventsFilterDict.ContainsKey(_event))
		{
			return;
		}

		Events.Add(_event);
		EventsFilterDict.Add(_event, _event);
	}

	public static void UnregisterStreamVoicePlayEvent(StreamVoicePlayEvent _event)
	{
		if (_event == null)
		{
			return;
		}
		if (!EventsFilterDict.ContainsKey(_event))
		{
			return;
		}
		Events.Remove(_event);
		EventsFilterDict.Remove(_event);
	}

	private static void PublishStreamVoicePlayEvent(ulong StreamVoiceMasterID, ulong StreamVoiceMasterManualHostID, byte StreamVoiceType, ulong StreamVoiceTypePara, float _VoiceLenght)
	{
		if (Events.Count == 0)
		{
			return;
		}

		// Each handler runs inside its own try/catch, so an exception is logged and the remaining
		// handlers still run.
		for (int i = 0; i < Events.Count; i++)
		{
			if (Events[i] != null)
			{
				try
				{
					Events[i](StreamVoiceMasterID, StreamVoiceMasterManualHostID, StreamVoiceType, StreamVoiceTypePara, _VoiceLenght);
				}
				catch (Exception e)
				{
					HayUtil.Debug.LogException(e);
				}
			}
		}
	}
	#endregion

	#region SINGLETON_RELATED
	/// <summary>
	/// 内部管理一个单件实现
	/// 
	/// 这是由于在游戏内使用预置的游戏全局管理器, 所以对于此单件部分, 不通过 Resource 加载
	/// 
	/// </summary>
	public static StreamVoiceSoundModule mSELF = null;
	public static StreamVoiceSoundModule SELF
	{
		get
		{
			// Unity's == treats a destroyed component as null, so a destroyed instance is rebuilt.
			// The new active GameObject is set up by UnityLayerAndTags and parented under the
			// system dispatcher.
			if (mSELF == null)
			{
				GameObject holder = new GameObject();
				UnityLayerAndTags.ProcessLogicGameObjectSetting(holder, "StreamVoiceSoundModule");
				holder.SetActive(true);
				holder.transform.parent = cGameChiefDispatcher.Instance.SystemChiefDispatcher.transform;
				mSELF = holder.AddComponent<StreamVoiceSoundModule>();
				mSELF.enabled = true;
			}

			return mSELF;
		}
	}
	#endregion

	#region BGM_FACTOR
	/// <summary>
	/// 公式环境音乐系统参数
	/// </summary>
	private static float mSoundVolumeMuteFactor = -1f;
	public static float SoundVolumeMuteFactor
	{
		get
		{
			if (mSoundVolumeMuteFactor < 0f)
			{
				// The config value is a percentage, so 35 becomes 0.35. The −1 sentinel means the
				// value is computed only once.
				mSoundVolumeMuteFactor = (int)ConstValue.SkyMonsterBGMScale / 100f;
			}
			return mSoundVolumeMuteFactor;
		}
	}
	#endregion

	#region StreamVoiceRelated
	public static bool StreamVoiceIsPlaying = false;

	/// <summary> 录制周期长度
	/// 多少秒开始一次循环录制
	/// 限制在3到180秒之间
	/// </summary>
	private static float mStreamVoiceLenght = -1f;
	public static float StreamVoiceLenght
	{
		get
		{
			if (mStreamVoiceLenght <= 0f)
			{
				// The config value is in hundredths of a second and is clamped to 3–180 s: 500
				// becomes 5 s and 20000 becomes 180 s. The clamp keeps the cached value positive,
				// so it is computed only once.
				mStreamVoiceLenght = ConstValue.StreamVoiceRecordLoopLenght.Value / 100f;
				mStreamVoiceLenght = Mathf.Clamp(mStreamVoiceLenght, 3f, 180f);
			}
			return mStreamVoiceLenght;
		}
	}

	/// <summary> 流媒体时间戳
	/// 
	/// 在语音条的展示中, 用作进度条控制
	/// 
	/// 在语音条播放超时时, 用作自动停止和播放(即超时7秒播放则停止)
	/// 
	/// 在多语音条播放切换时, 用作时间衡量, 从而播放最近的语音
	/// 
	/// 在语音录制超时时, 用作自动停止语音录制 和 自动播放
	/// 
	/// </summary>
	public static float TimeMark
	{
		get
		{
			// Time.realtimeSinceStartup is unaffected by Time.timeScale.
			return Time.realtimeSinceStartup;
		}
	}


	/// <summary>
	/// 自定义语音模块重复定时使用指示
	/// </summary>
	private static ushort mIndicatorPoolUniqueID = 100;
	public static string IndicatorPoolUniqueID
	{
		get
		{
			// The counter is incremented before use, so the first value returned is "101". Once it
			// passes 65435 it is set back and "100" is returned, which keeps IDs in the range
			// 100–65435.
			mIndicatorPoolUniqueID++;
			if (mIndicatorPoolUniqueID > ushort.MaxValue - 100)
			{
				mIndicatorPoolUniqueID = 100;
			}
			return mIndicatorPoolUniqueID.ToString();
		}
	}


	/// <summary>
	/// 流媒体录制文件名
	/// </summary>
	private static string mLocalPlayerIDStr = null;
	private static string ActiveStreamVoiceFile = null;

	public static string LocalStreamVoiceFileID
	{
		get
		{
			// The player-ID prefix is cached once a local player exists. Before that, each call
			// builds a new prefix from two random numbers.
			if (string.IsNullOrEmpty(mLocalPlayerIDStr) && Player.LocalPlayer != null)
			{
				mLocalPlayerIDStr = Player.LocalPlayer.ID.ToString() + "_";
			}

			string filePrefix = mLocalPlayerIDStr;
			if (string.IsNullOrEmpty(filePrefix))
			{
				filePrefix = UnityEngine.Random.Range(0x3fffffff, int.MaxValue).ToString()
					+ UnityEngine.Random.Range(0x3fffffff, int.MaxValue).ToString() + "_";
			}

			// The result is the prefix, then the local day, hour, minute and second, then "_" and
			// the counter, so two calls in the same second still differ by the counter.
			return filePrefix
				+ DateTime.Now.ToString("ddHHmmss") + "_"
				+ IndicatorPoolUniqueID;
		}
	}

	/// <summary>
	/// 录制状态
	/// </summary>
	private static bool IsRecorded = false;

	/// <summary>
	/// 发送文件的目录
	/// </summary>
	private static string mSendStreamVoicePath = string.Empty;
	public static string SendStreamVoicePath
	{
		get
		{
			if (string.IsNullOrEmpty(mSendStreamVoicePath))
			{
				// The folder is created on first access, and Directory.CreateDirectory does
				// nothing if it already exists.
				mSendStreamVoicePath = Application.persistentDataPath + "/SendStreamVoiceCache/";
				Directory.CreateDirectory(mSendStreamVoicePath);
			}
			return mSendStreamVoicePath;
		}
	}
	// 要下载的文件目录
	private static string mDownloadStreamVoicePath = string.Empty;
	public static string DownloadStreamVoicePath
	{
		get
		{
			if (string.IsNullOrEmpty(mDownloadStreamVoicePath))
			{
				mDownloadStreamVoicePath = Application.persistentDataPath + "/DownloadStreamVoiceCache/";
				Directory.CreateDirectory(mDownloadStreamVoicePath);
			}
			return mDownloadStreamVoicePath;
		}
	}

	/// <summary>
	/// 清理缓存目录
	/// </summary>
	public static void CleanStreamVoicCache()
	{
		// Also clears the YunVa flags and the recording state, so YunVaSystemNotReady stays true
		// until both flags are set again.
		mYunVaSystemIsInited = false;
		mYunVaSystemIsLogin = false;

		IsRecorded = false;
		ActiveStreamVoiceFile = null;

		// Only files directly inside each folder are deleted, and subfolders are left alone.
		// Reading the path property first creates the folder if it is missing.
		string[] sendFiles = Directory.GetFiles(SendStreamVoicePath);
		if (sendFiles != null
			&& sendFiles.Length > 0)
		{
			foreach (string cur in sendFiles)
			{
				if (string.IsNullOrEmpty(cur))
				{
					continue;
				}
				if (File.Exists(cur))
				{
					File.Delete(cur);
				}
			}
		}

		sendFiles = Directory.GetFiles(DownloadStreamVoicePath);
		if (sendFiles != null
			&& sendFiles.Length > 0)
		{
			foreach (string cur in sendFiles)
			{
				if (string.IsNullOrEmpty(cur))
				{
					continue;
				}
				if (File.Exists(cur))
				{
					File.Delete(cur);
				}
			}
		}
	}
	#endregion

	#region YUNVA_SYSTEM_STATE
	private static bool mYunVaSystemIsInited = false;
	private static bool mYunVaSystemIsLogin = false;
	private static bool YunVaSystemIsReady
	{
		get
		{
			return mYunVaSystemIsInited && mYunVaSystemIsLogin;
		}
	}
	private static bool YunVaSystemNotReady
	{
		get
		{
			return !YunVaSystemIsReady;
		}
	}
	#endregion
}
