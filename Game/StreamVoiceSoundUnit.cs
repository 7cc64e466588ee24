/*
 * Pooled record for one voice message: its sender and routing IDs, its type and parameter, a fixed
 * play length, its file ID, local path and URL, a transfer state and a battle-group flag.
 * Instances are taken from SimpleObjectPoolManager through GetInstance and returned through
 * Discard, and Reset puts every field back to its default.
 */
using HayUtil;

using UnityEngine;

/// <summary> 流媒体语音类型
/// 
/// 主要针对服务器客户端处理和播放进行区别
/// 
/// </summary>
public class StreamVoiceSoundUnit : iSimpleManagedObjectInterface
{
	/// <summary>
	/// 语音单元状态
	/// </summary>
	public enum StreamVoiceSoundState
	{
		STD = 0,
		Uploading = 1,
		Downloading = 2,
	}

	/// <summary> 流媒体类型
	/// 
	/// 根据类型由服务器自动转发到指定的几个客户端
	/// </summary>
	public ulong StreamVoiceMasterID;
	public ulong StreamVoiceMasterManualHostID;
	public byte StreamVoiceType;
	public ulong StreamVoiceTypePara;
	/// <summary> 特定语音播放时间(保持各个客户端一致性)
	/// 
	/// 语音上发条设定的时间长度
	/// 
	/// </summary>
	public float StreamVoiceLength;
	public string StreamVoiceFileID;
	public string StreamVoiceFilePath;
	public string StreamVoiceFileURL;

	public StreamVoiceSoundState State = StreamVoiceSoundState.STD;

	public bool IsGroupBattleMode = true;

	#region OBJ_POOL
	/// <summary>
	/// 从对象池中获取一个对象实例
	/// </summary>
	/// <returns></returns>
	public static StreamVoiceSoundUnit GetInstance()
	{
		return SimpleObjectPoolManager.Instance.GetObject<StreamVoiceSoundUnit>(
			16,
			16,
			0);
	}

	/// <summary>
	/// 丢弃对象实例, 返回对象池
	/// </summary>
	/// <param name="_unit"></param>
	public static void Discard(StreamVoiceSoundUnit _unit)
	{
		SimpleObjectPoolManager.Instance.Discard<StreamVoiceSoundUnit>(_unit);
	}

	/// <summary>
	/// 在对象池中调用, 重置对象的全部字段
	/// </summary>
	public override void Reset()
	{
		base.Reset();

		// 玩家服务器标识
		StreamVoiceMasterID = 0;

		StreamVoiceMasterManualHostID = 0;

		StreamVoiceType = 0;
		StreamVoiceTypePara = 0;

		StreamVoiceLength = 0;
		StreamVoiceFileID = null;
		StreamVoiceFilePath = null;
		StreamVoiceFileURL = null;

		State = StreamVoiceSoundState.STD;

		// The battle-group flag defaults to true rather than false, and Reset restores it to true,
		// while State goes back to STD and the string fields to null.
		IsGroupBattleMode = true;
	}
	#endregion
}
