/*
 * Chooses a render quality tier for a Unity game, applies it to engine settings, and rates the
 * device's hardware and memory. PreSetRenderQuality restores the saved tier from PlayerPrefs, or
 * falls back to LOWEND, and assigns Level, whose setter pushes quality level, skinning, LOD bias,
 * light mode and frame-based AI and enemy timings. StartRenderQuality then records memory and
 * machine ratings and, when nothing is saved yet, adopts and saves the hardware rating. The
 * hardware rating combines processor count, memory size and a keyword table from
 * ViSealedDB<HighEndMobileKeyWord>, matched first against the device model and then the GPU name.
 * Shader accessors look shaders up by name, caching some and choosing others by active tier.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// All members are static, so the active tier, ratings, shader caches and shader map are shared
/// across the whole process.
/// </summary>
public class RenderQualityManager : iMemoryEventInterface
{
	/// <summary>
	/// The numeric order is persisted in PlayerPrefs through RenderLevelNum, so reordering or
	/// inserting members changes what saved settings mean.
	/// </summary>
	public enum RenderLevel
	{
		LOWEND,
		MIDDLEEND,
		HIGHEDN,
		
		/// <summary>
		/// Count sentinel; PreSetRenderQuality treats any saved value at or above it as invalid.
		/// </summary>
		RenderLevel_MAX,
	};
	
	/// <summary>
	/// Ordered by amount of memory; EvaluateMemeoryLevel returns one of the first three members and
	/// never MemeoryLevel_MAX.
	/// </summary>
	public enum MemeoryLevel
	{
		LOW,
		MIDDLE,
		HIGH,
		
		MemeoryLevel_MAX,
	};
		
	// 机型处理器个数
	public static readonly int ProcessorCount_Low = 1;
	
	// 机型内存容量
	public static readonly int SystemMemorySizeMax_LowMemoryLevel_Android 	= 1034;
	/// <summary>
	/// Upper bounds in megabytes, compared inclusively against SystemInfo.systemMemorySize.
	/// </summary>
	public static readonly int SystemMemorySizeMax_MiddleMemoryLevel_Android 	= 2058;
	public static readonly int SystemMemorySizeMax_LowMemoryLevel_IOS 	= 1034;
	public static readonly int SystemMemorySizeMax_MiddleMemoryLevel_IOS 	= 2058;
	/// <summary>
	/// The bound CommonEvaluateRenderLevel uses: a 2048 MB device is rated LOWEND before any
	/// keyword check.
	/// </summary>
	public static readonly int SystemMemorySizeMax_Low_Android 	= 2058;
	public static readonly int SystemMemorySizeMax_Middle_Android= 3072;

	
	
	public static readonly int SystemMemorySizeMax_Low 			= 522;
	public static readonly int SystemMemorySizeMax_Middle		= 750;	

	public static readonly int SystemMemorySize_Middle		    = 750;	
	
	// 贴图模糊设定
	public static readonly int LowEnd_TexLimit  = 1;
	public static readonly int MiddleEnd_TexLimit = 0;
	public static readonly int HighEnd_TexLimit	= 0;
	
	// 游戏内帧数限制
	public static readonly int LowEnd_FrameLimit = 30;
	/// <summary>
	/// Each frame limit multiplies second-based deltas in the Level setter;
	/// EvaluateRenderFrameLimit returns one by hardware rating.
	/// </summary>
	public static readonly int MiddleEnd_FrameLimit = 30;
	public static readonly int HighEnd_FrameLimit = 30;
	
	
	// 强制游戏内帧数限制
	public static readonly int FpsShowMode_FrameLimit = 60;
	
	
	// 灯光实时混合方式
	public static LightRenderMode LightMode = LightRenderMode.Auto;
	/// <summary>
	/// Indices into Unity's quality level list; LOWEND and MIDDLEEND both use index 0, HIGHEDN uses
	/// 1.
	/// </summary>
	public const int QualitySettingsLevel_LOW = 0;
	public const int QualitySettingsLevel_HIGH = 1;

	/// <summary>
	/// Indexed by tier; the order must match RenderLevel, with three entries for three tiers.
	/// </summary>
	public static readonly string[]	 SHADER_QUALITY_KEY =
		new string[] 
	{"QUALITY_FAST_ON",
	 "QUALITY_NORMAL_ON",
	 "QUALITY_GOOD_ON"
	 };
	
	public static readonly string[] CHARACTER_SHADER_QUALITY_KEY =
		new string[]
	{"CHARACTER_LOWEND",
	 "CHARACTER_LOWEND",
	 "CHARACTER_HIGHEND"
	};
	
	// 当前画质
	private static RenderLevel ActivedRenderLevel = RenderLevel.MIDDLEEND;
	// 当前内存级别
	private static MemeoryLevel LocalMemoryLevel = MemeoryLevel.LOW;
	
	// 机型自评画质
	private static RenderLevel mHostMachineLevel = RenderLevel.LOWEND;

	/// <summary>
	/// PlayerPrefs key holding the tier as an int, read and written by PreSetRenderQuality,
	/// StartRenderQuality and LevelSetting.
	/// </summary>
	public static readonly string RenderLevelSettingKey = "__RenderLevelSettingKey_DZZ20161101__";
	

	// 原角色渲染shader
	public static readonly string StandardCharacterShaderName =	"Toon/Basic Outline Distance";
	// 实体渲染模式下角色Shader
	public static readonly string EntityModeCharacterShaderName = "Toon/Basic Rim";
	// 低端渲染模式下角色Shader
	public static readonly string LowEndRenderLevelCharacterShaderName = "Toon/Basic Rim No Toon";

	/// <summary>
	/// Filled lazily by the matching getters; if Shader.Find returns null the field stays null and
	/// the lookup repeats on the next get.
	/// </summary>
	private static Shader mEntityModeCharacterShader = null;
	private static Shader mLowEndRenderLevelCharacterShader = null;
	
	/// <summary>
	/// 预设置HomeVillage渲染画质
	/// </summary>
	public static void PreSetRenderQuality()
	{
		// Example: a saved 5 is at least 3, so Level becomes LOWEND and the key is deleted;
		// StartRenderQuality then finds no key and rates and saves the hardware tier.
		if( PlayerPrefs.HasKey( RenderQualityManager.RenderLevelSettingKey ) )
		{
			if( PlayerPrefs.GetInt( RenderQualityManager.RenderLevelSettingKey ) >= (int)RenderQualityManager.RenderLevel.RenderLevel_MAX
			   || PlayerPrefs.GetInt( RenderQualityManager.RenderLevelSettingKey ) < (int)RenderQualityManager.RenderLevel.LOWEND )
			{
				Level = RenderQualityManager.RenderLevel.LOWEND;
				PlayerPrefs.DeleteKey( RenderQualityManager.RenderLevelSettingKey );//脏数据先删除
			}
			else
			{
				// Only 0 to 2 reach here; assigning Level runs its setter, so engine settings
				// apply immediately.
				Level = RenderLevelEnum( PlayerPrefs.GetInt( RenderQualityManager.RenderLevelSettingKey ) );
			}
		}
		else
		{	
	        //默认值改为低端
            Level = RenderQualityManager.RenderLevel.LOWEND;
		}
	}
		
	/// <summary>
	/// On the first run only, the hardware rating replaces the preset tier and is saved; later runs
	/// keep the saved choice and only refresh the memory and machine ratings.
	/// </summary>
	public static void StartRenderQuality()
	{
		// Both ratings are recomputed from SystemInfo on every call; until then Memory reads LOW
		// and MachineLevel reads LOWEND.
		LocalMemoryLevel = EvaluateMemeoryLevel();
		mHostMachineLevel = EvaluateRenderLevel();
		
		if( !PlayerPrefs.HasKey( RenderQualityManager.RenderLevelSettingKey ) )
		{
			// Call PreSetRenderQuality first: Level is only assigned here when the rating differs,
			// and the MIDDLEEND field initializer never ran the setter.
			RenderLevel machineLevel = EvaluateRenderLevel();
			
			if( machineLevel != Level )
			{
				Level = machineLevel;
			}
			// Saving the key means later launches restore this tier in PreSetRenderQuality and
			// skip this branch.
			PlayerPrefs.SetInt( RenderQualityManager.RenderLevelSettingKey, RenderQualityManager.RenderLevelNum( Level ) );
		}
		
	}
	
	
	public static void SaveSetting()
    {
    }

	/// <summary>
	/// Reads storage directly, not the active tier; with no saved key GetInt gives 0, which maps to
	/// LOWEND.
	/// </summary>
	public static RenderLevel LevelSetting
	{
		get
		{
			return RenderLevelEnum( PlayerPrefs.GetInt( RenderQualityManager.RenderLevelSettingKey ) );
		}	
		// Writes storage only; the active Level and engine settings stay as they are until Level
		// is assigned.
		set 
		{
			PlayerPrefs.SetInt( RenderQualityManager.RenderLevelSettingKey, RenderQualityManager.RenderLevelNum( value ) );
		}
	}
	
	/// <summary>
	/// Setting the tier applies quality, skinning, LOD and lighting at once and converts AI and
	/// enemy flush intervals from seconds to frames. Example: a 30 frame limit times a 0.5 second
	/// delta gives 15 frames.
	/// </summary>
	public static RenderLevel Level
	{
		get 
		{
			return ActivedRenderLevel;
		}
		set 
		{
			// The field is stored before branching; a value outside the three tiers, such as
			// RenderLevel_MAX, matches no branch and only the remote-slave clamp below runs.
			ActivedRenderLevel = value;

			if( ActivedRenderLevel == RenderLevel.LOWEND )
			{
                // 设定游戏渲染参数
				LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
				
				// The second argument makes Unity also apply changes it treats as expensive, such
				// as anti-aliasing.
				QualitySettings.SetQualityLevel( RenderQualityManager.QualitySettingsLevel_LOW, true );		
                
				// One bone per vertex for low end, two for the other tiers; lower lodBias makes
				// lower-detail LODs kick in at shorter distances.
				QualitySettings.blendWeights = BlendWeights.OneBone;
				QualitySettings.lodBias = 0.5f;

				// Every tier sets ForcePixel, replacing the Auto initial value; other code reads
				// LightMode.
				LightMode = LightRenderMode.ForcePixel;

                // The int cast truncates: 30 frames times 0.25 seconds gives 7.5, stored as 7.
                AIDecisionRuntimeContextHelper.AIAIThinkTimeFrameDelta = (int)( RenderQualityManager.LowEnd_FrameLimit  * AIDecisionRuntimeContextHelper.AIThinkTimeDelta );
                AIDecisionRuntimeContextHelper.AIAIThinkTimeFrameDeltaRemoteSlave = (int)(RenderQualityManager.LowEnd_FrameLimit * AIDecisionRuntimeContextHelper.AIThinkTimeDeltaRemoteSlave);
				
                // Unlike the remote-slave interval, this one is not clamped, so a delta below one
                // thirtieth of a second gives 0 frames.
                EnemyAutoFlushAgent.AutoFlushTimeFrameDelta = (int)( RenderQualityManager.LowEnd_FrameLimit  * EnemyAutoFlushAgent.AutoFlushTimeDelta );
			}
			else if( ActivedRenderLevel == RenderLevel.MIDDLEEND )
			{
				// 设定游戏渲染参数
				LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
				
				QualitySettings.SetQualityLevel( RenderQualityManager.QualitySettingsLevel_LOW, true );		
				
				QualitySettings.blendWeights = BlendWeights.TwoBones;
                QualitySettings.lodBias = 0.7f;

				LightMode = LightRenderMode.ForcePixel;
				
				
                AIDecisionRuntimeContextHelper.AIAIThinkTimeFrameDelta = (int)( RenderQualityManager.MiddleEnd_FrameLimit * AIDecisionRuntimeContextHelper.AIThinkTimeDelta );
				AIDecisionRuntimeContextHelper.AIAIThinkTimeFrameDeltaRemoteSlave = (int)(RenderQualityManager.MiddleEnd_FrameLimit * AIDecisionRuntimeContextHelper.AIThinkTimeDeltaRemoteSlave);
				
				EnemyAutoFlushAgent.AutoFlushTimeFrameDelta = (int)( RenderQualityManager.MiddleEnd_FrameLimit * EnemyAutoFlushAgent.AutoFlushTimeDelta );
			}
			else if( ActivedRenderLevel == RenderLevel.HIGHEDN )
			{
				// 设定游戏渲染参数
				LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
				
				QualitySettings.SetQualityLevel( RenderQualityManager.QualitySettingsLevel_HIGH, true );		
				
				QualitySettings.blendWeights = BlendWeights.TwoBones;
                QualitySettings.lodBias = 1.0f;

				LightMode = LightRenderMode.ForcePixel;
				
				
				AIDecisionRuntimeContextHelper.AIAIThinkTimeFrameDelta = (int)( RenderQualityManager.HighEnd_FrameLimit * AIDecisionRuntimeContextHelper.AIThinkTimeDelta );

				AIDecisionRuntimeContextHelper.AIAIThinkTimeFrameDeltaRemoteSlave = (int)(RenderQualityManager.HighEnd_FrameLimit * AIDecisionRuntimeContextHelper.AIThinkTimeDeltaRemoteSlave);
				
				EnemyAutoFlushAgent.AutoFlushTimeFrameDelta = (int)( RenderQualityManager.HighEnd_FrameLimit * EnemyAutoFlushAgent.AutoFlushTimeDelta );
			}
			
			
			// The remote-slave AI interval is kept at least 2 frames whatever tier is set, so a
			// short delta cannot truncate it to 0 or 1.
			AIDecisionRuntimeContextHelper.AIAIThinkTimeFrameDeltaRemoteSlave = Mathf.Clamp( AIDecisionRuntimeContextHelper.AIAIThinkTimeFrameDeltaRemoteSlave, 2, Int32.MaxValue );
		}
	}
	
	public static MemeoryLevel Memory
	{
		get 
		{
			return LocalMemoryLevel;
		}
	}
	
	/// <summary>
	/// Reads the rating stored by StartRenderQuality, not a fresh SystemInfo reading.
	/// </summary>
	public static bool IsLowMemoryMachine()
	{
		return Memory == MemeoryLevel.LOW;
	}
	
	public static RenderLevel MachineLevel
	{
		get 
		{
			return mHostMachineLevel;
		}
	}
	
	/// <summary>
	/// Hardware rating, independent of the tier the player chose.
	/// </summary>
	public static bool IsLowEndMachine()
	{
		return mHostMachineLevel == RenderLevel.LOWEND;
	}
	
	/// <summary>
	/// Anything not rated LOWEND counts as high end, including MIDDLEEND.
	/// </summary>
	public static bool IsHighEndMachine()
	{
		return IsLowEndMachine() == false;
	}

	/// <summary>
	/// These messages wrap level names in the bracketed text produced by RenderLevelText and
	/// MemoryLevelText.
	/// </summary>
	public static string MachineLevelMessage
	{
		get 
		{
			return RenderQualityManager.RenderLevelText( MachineLevel );
		}
	}
	
	public static string RenderLevelMessage
	{
		get 
		{
			return RenderQualityManager.RenderLevelText( ActivedRenderLevel );
		}
	}
	
	public static string MemoryLevelMessage
	{
		get 
		{
			return RenderQualityManager.MemoryLevelText( LocalMemoryLevel );
		}
	}
	
	public static RenderLevel EvaluateRenderLevel()
	{
		return CommonEvaluateRenderLevel();
	}
	
	/// <summary>
	/// Unity reports this in megabytes.
	/// </summary>
	public static int MachineMemorySize
	{
		get
		{
			return SystemInfo.systemMemorySize;
		}
	}
	
	/// <summary>
	/// One processor or at most 2058 MB of memory is always low end; otherwise the keyword table
	/// decides between LOWEND and MIDDLEEND, so HIGHEDN is never returned here.
	/// </summary>
	public static RenderLevel CommonEvaluateRenderLevel()
	{
		// Example: 8 processors with 2048 MB is LOWEND here; 4 processors with 3072 MB passes on
		// to the keyword check.
		if( SystemInfo.processorCount <= ProcessorCount_Low ||
		    MachineMemorySize <= SystemMemorySizeMax_Low_Android 
		  )
		{
			return RenderLevel.LOWEND;
		}
		
		return IsLowEndMachineByKeyWord() ? RenderLevel.LOWEND : RenderLevel.MIDDLEEND;
	}

	
	// 根据手机的关键词判断是否为低端画质设备
	public static bool IsLowEndMachineByKeyWord()
	{
		// 获取设备信息（主板信息）
		string deviceMessage = SystemInfo.deviceModel;
		// 获取设备GPU
		string gpu = SystemInfo.graphicsDeviceName;
		// Logs raw strings before spaces are removed and case is lowered.
		SystemLogModule.ReportLog( string.Empty, "[MachineKeyWord : " + deviceMessage + "]" +  "[GraphicDeviceName: " + gpu + " ]",
		                          string.Empty );
		// 预先配置中为空就只设置为低端
		if( ViSealedDB<HighEndMobileKeyWord>.Datas == null )
		{
			// With no keyword table loaded, or an empty one, the device is rated low end.
			return true;
		}
		
		if( ViSealedDB<HighEndMobileKeyWord>.Datas.Count == 0 )
		{
			return true;
		}
		
		// Used as a set: each normalized keyword is both key and value.
		Dictionary<string, string> HighEndMobileKeyTable = new Dictionary<string, string>();
		
		
		// 遍历高端机型关键字词条
		foreach( HighEndMobileKeyWord mKeywordBase in ViSealedDB<HighEndMobileKeyWord>.Datas )
		{
			//处理单个关键字根或多个关键字根情况
			if( string.IsNullOrEmpty( mKeywordBase.HighEndMobileKeyWords ) )
			{
				continue;
			}
			
			string mKeyWordstring  = mKeywordBase.HighEndMobileKeyWords;
			// Entries may list several keywords separated by ';'. Spaces are removed and text
			// lowercased, so "Adreno 640" becomes "adreno640"; duplicates are kept once.
			if( mKeyWordstring.Contains( ";" ) )
			{
				// Split keeps empty pieces, so "a;;b" yields "a", "", "b"; empty pieces are
				// skipped below.
				string[] advanceList = mKeyWordstring.Split( ';' );
				if( advanceList.Length > 0 )
				{
					foreach( string _advanceKey in advanceList )
					{
						if( string.IsNullOrEmpty( _advanceKey ) )
						{
							continue;
						}
						// Only space characters are removed; tabs and other whitespace stay part
						// of the keyword.
						string highKey = _advanceKey.Replace( " ", string.Empty );
						
						if( !string.IsNullOrEmpty( highKey ) )
						{
							highKey = highKey.ToLower();
							if( HighEndMobileKeyTable.ContainsKey( highKey ) == false )
							{
								HighEndMobileKeyTable.Add( highKey, highKey );
							}
						}
						
					}
				}
			}
			// 关键词没有绑定分隔符的情况
			else
			{
				// 无视所有空格
				string highKey = mKeyWordstring.Replace( " ", string.Empty );
						
				// A keyword made only of spaces becomes empty here and is skipped.
				if( !string.IsNullOrEmpty( highKey ) )
				{
					highKey = highKey.ToLower();
					if( HighEndMobileKeyTable.ContainsKey( highKey ) == false )
					{
						HighEndMobileKeyTable.Add( highKey, highKey );
					}
				}
				
			}
		
		}
		
		// 收集完所有的高端关键词之后如果没有关键词怎么处理
		// 安全起见 设置为低端
		if( HighEndMobileKeyTable.Count == 0 )
		{
			// Entries that were all empty after normalization leave the table empty, which also
			// rates the device low end.
			return true;
		}
		
		string keyList = string.Empty;
		// 高端机型关键词列表
		foreach( KeyValuePair<string, string> HighEndkeypair in HighEndMobileKeyTable )
		{
			// The joined list is built only for the log line below.
			keyList += "[" + HighEndkeypair.Key + "]";
		}
		SystemLogModule.ReportLog( string.Empty, "[ " + keyList + " ]" ,
		                          string.Empty );
		
		// 设备信息不能有空格
		deviceMessage = deviceMessage.Replace( " ", string.Empty );
		
		// 高端机设备信息处理
		if( !string.IsNullOrEmpty( deviceMessage ) )
		{
			// Normalizing the model the same way as keywords makes matching ignore case and
			// spaces: "Model X 10" becomes "modelx10", which contains the key "x10".
			deviceMessage = deviceMessage.ToLower();
			
			SystemLogModule.ReportLog( string.Empty, "[MachineKeyWord : [" + deviceMessage + "] ]" +  "[GraphicDeviceName: [" + gpu + "] ]",
			                          string.Empty );

			foreach( KeyValuePair<string, string> HighEndkeypair in HighEndMobileKeyTable )
			{
				// Substring match, so a short keyword can match many devices.
				if( deviceMessage.Contains( HighEndkeypair.Key ) == true )
				{
					SystemLogModule.ReportLog( string.Empty, "[MachineKeyWord Matched]" +  "[MachineKeyWord:[" + deviceMessage + "]" + "[Key:[" + HighEndkeypair.Key + "]" + "]",
			                          string.Empty );
					// A device model match returns at once, so the GPU name is never checked.
					return false;
				}
			}
		}
		
		// 设备信息不能有空格
		gpu = gpu.Replace( " ", string.Empty );
		
		// An empty or space-only GPU name skips straight to the low-end result.
		if( !string.IsNullOrEmpty( gpu ) )
		{
			gpu = gpu.ToLower();
			
			// deviceMessage here is the normalized form from above.
			SystemLogModule.ReportLog( string.Empty, "[MachineKeyWord : [" + deviceMessage + "] ]" +  "[GraphicDeviceName: [" + gpu + "] ]",
			                          string.Empty );

			foreach( KeyValuePair<string, string> HighEndkeypair in HighEndMobileKeyTable )
			{
				// Only spaces are removed, so "Brand (TM) 640" becomes "brand(tm)640" and does not
				// contain the key "brand640".
				if( gpu.Contains( HighEndkeypair.Key ) == true )
				{
					SystemLogModule.ReportLog( string.Empty, "[GraphicDeviceName Matched]" +  "[GraphicDeviceName:[" + gpu + "]" + "[Key:[" + HighEndkeypair.Key + "]" + "]",
			                          string.Empty );
					return false;
				}
			}
		}
		
		// 关键词匹配失败则为低端机
		return true;
		
	}
	
	public static MemeoryLevel EvaluateMemeoryLevel()
	{
		// Example: 1024 MB is LOW, 2048 MB is MIDDLE, 3072 MB is HIGH.
		if( SystemInfo.systemMemorySize <= SystemMemorySizeMax_LowMemoryLevel_Android )
		{
			return MemeoryLevel.LOW;
		}
		
		// Inclusive bounds: 1034 MB is LOW, 1035 to 2058 MB is MIDDLE, 2059 MB and above is HIGH.
		if( SystemInfo.systemMemorySize <= SystemMemorySizeMax_MiddleMemoryLevel_Android )
		{
			return MemeoryLevel.MIDDLE;
		}
		return MemeoryLevel.HIGH;
	}
	
	/// <summary>
	/// Follows the hardware rating, not the active or saved tier.
	/// </summary>
	public static int EvaluateRenderFrameLimit()
	{
		// Rates the hardware again on each call, including the keyword check and its log lines;
		// with all three limits at 30 the result is 30 for any rating.
		int frameLimit = RenderQualityManager.LowEnd_FrameLimit;
		switch( RenderQualityManager.EvaluateRenderLevel() )
		{
		case RenderLevel.HIGHEDN:
			frameLimit = RenderQualityManager.HighEnd_FrameLimit;
			break;
		
		case RenderLevel.MIDDLEEND:
			frameLimit = RenderQualityManager.MiddleEnd_FrameLimit;
			break;
			
		case RenderLevel.LOWEND:
			frameLimit = RenderQualityManager.LowEnd_FrameLimit;
			break;
			
		default:
			frameLimit = RenderQualityManager.LowEnd_FrameLimit;
			break;
		}
		
		
		return frameLimit;
	}

	
	
	/// <summary>
	/// The default case covers out-of-range values such as RenderLevel_MAX cast to the enum.
	/// </summary>
	public static string RenderLevelText( RenderLevel _level )
	{
		switch( _level )
		{
		case RenderLevel.LOWEND:
			return "*[LOWEND]*";	
		
		case RenderLevel.MIDDLEEND:
			return "*[MIDDLEEND]*";
			
		case RenderLevel.HIGHEDN:
			return "*[HIGHEDN]*"	;
			
		default:
			return "*[UNKWON]*";
		}
	}

	public static string MemoryLevelText( MemeoryLevel _level )
	{
		switch( _level )
		{
		case MemeoryLevel.LOW:
			return "*[LOW]*"	;
			
		case MemeoryLevel.MIDDLE:
			return "*[MIDDLE]*"	;
			
		case MemeoryLevel.HIGH:
			return "*[HIGH]*"	;
			
		default:
			return "*[UNKWON]*";
		}
	}
	
	/// <summary>
	/// The stored number is the enum's ordinal, so 0, 1 and 2 map to the three tiers.
	/// </summary>
	public static int RenderLevelNum( RenderLevel _level )
	{
		return (int)_level;
	}
	
	/// <summary>
	/// Values outside 0 to 2 become HIGHEDN.
	/// </summary>
	public static RenderLevel RenderLevelEnum( int _num )
	{
		// Starting from HIGHEDN is what makes unmatched numbers fall through to it.
		RenderLevel _enum = RenderLevel.HIGHEDN;
		
		switch( _num )
		{
		case 0:
			_enum = RenderLevel.LOWEND;
		break;
			
		case 1:
			_enum = RenderLevel.MIDDLEEND;
		break;
			
		case 2:
			_enum = RenderLevel.HIGHEDN;
		break;
		
		default :
			break;
		}
		
		return _enum;
	}
	
	/// <summary>
	/// Compares the active tier, unlike IsLowEndMachine, which uses the hardware rating.
	/// </summary>
	public static bool IsHighLevel()
	{
		return Level == RenderLevel.HIGHEDN;
	}
	
	public static bool IsLowLevel()
	{
		return Level == RenderLevel.LOWEND;
	}


	/// <summary>
	/// 实体块渲染模式下角色通用Shader
	/// </summary>
	/// <value>The entity mode character shader.</value>
	public static Shader EntityModeCharacterShader
	{
		get 
		{
			// Unity's null comparison also treats a destroyed shader object as null, so it would
			// be looked up again.
			if( mEntityModeCharacterShader == null )
			{
				mEntityModeCharacterShader = Shader.Find( EntityModeCharacterShaderName );	
			}
			
			return mEntityModeCharacterShader;
		}
	}
	
	/// <summary>
	/// 低端渲染模式下角色通用Shader
	/// </summary>
	/// <value>The low end render level character shader.</value>
	public static Shader LowEndRenderLevelCharacterShader
	{
		get 
		{
			if( mLowEndRenderLevelCharacterShader == null )
			{
				mLowEndRenderLevelCharacterShader = Shader.Find( LowEndRenderLevelCharacterShaderName );	
			}
			
			return mLowEndRenderLevelCharacterShader;
		}
	}
	
	
	
	/// <summary>
	/// 主角刷皮肤用Shader
	/// 根据画质不同选择不同的Shader
	/// </summary>
	/// <value>The character skin shader.</value>
	public static Shader CharacterSkinShader
	{
		get 
		{
			// 低端Shader
			Shader characterShader = Shader.Find( "Toon/Basic Rim" );
			
			Shader levelShader = null;
			
			switch( Level )
			{
				case RenderLevel.MIDDLEEND:
				
					// 中端Shader
					levelShader = Shader.Find( "Toon/Lighted Rim" );
				
				break;
				
				case RenderLevel.HIGHEDN:
				
					levelShader = Shader.Find( "Toon/Lighted Outline Distance" );
				
				break;
			}
			
			if( levelShader == null )
			{
				return characterShader;
			}
			
			return levelShader;
		}
	}
	
	/// <summary>
	/// 角色模型渲染shader对应关系map（高端渲染shader <-> 低端渲染shader）
	/// </summary>
	private static Dictionary<string, string> ShaderMatchDict
	{
		get 
		{
			// Built once on first use by pairing the two name arrays by index, so both must have
			// the same length.
			if( HighToLowEndShaderMatchDict == null )
			{
				HighToLowEndShaderMatchDict = new Dictionary<string, string>();
				// Add throws if two high-end names repeat, and a shorter low-end array throws on
				// indexing.
				for( int i = 0; i < CharacterHighEndShaderNames.Length; i++ )
				{
					HighToLowEndShaderMatchDict.Add( CharacterHighEndShaderNames[ i ], CharacterLowEndShaderNames[ i ] );
				}
			}
			return HighToLowEndShaderMatchDict;
		}
	}


	// 角色模型可替换Shader名称map
	private static readonly string[] CharacterHighEndShaderNames = new string[] 
	{
		"<<Haymaker>>/Character/Bumped Specular Gloss No Normalmap",
		"<<Haymaker>>/Character/Cutout/Bumped Specular Gloss NoNormalmap",
	};
	
	private static readonly string[] CharacterLowEndShaderNames = new string[] 
	{
		"<<Haymaker>>/Character/Diffuse",
		"<<Haymaker>>/Character/Cutout/Diffuse",
	};

	private static Dictionary<string, string> HighToLowEndShaderMatchDict = null;

	public static Shader LowEndShader( Shader _highEndShader )
	{
		if( _highEndShader == null )
		{
			return null;
		}
		
		if( ShaderMatchDict == null )
		{
			return null;
		}
		return null;
	}
}
