/*
 * Hands out pooled character objects with hit-colour support and maps model names to low-end
 * variants. GetObject resolves the name for the current render quality and takes an instance from
 * GameObjectPoolManager. The first time a name is seen, it records the default _Color values of
 * that object's materials. It then attaches and initialises a HitedColorEffect and returns the
 * object inactive. Discard deactivates an object and returns it to the pool. Default colours and
 * low-end name lookups live in static dictionaries keyed by name and shared by every caller.
 */
using UnityEngine;
using System.Collections.Generic;
//运行时颜色效果管理中心，此类负责资源读取，与HitedColorEffectManager关联将在GameObjectPoolManager中负责管理材质效果
public class HitedColorEffectManager : iMemoryEventInterface
{
	private static readonly string mMainColorPropertyName = "_Color";
	
	public GameObject GetObject(string prefabName, ResType _resType)
	{
		// The pool key, the colour cache key and the name passed to Init all use the resolved
		// name, so a low-end variant gets its own cached colours.
		prefabName = EntityModelAdaptiveMainName(prefabName, _resType );
		
		var _prefab = GameObjectPoolManager.Instance.GetObject(prefabName, _resType);
		if (_prefab == null)
		{
			return null;
		}
		//将角色Material设置为可动态效果管理
		if (!mHitedDefaultColorDict.ContainsKey(prefabName))
		{
			// Caches defaults before Init, so HitedColorEffect.Init finds them under the same
			// name.
			InitDefaultMaterialColor(_prefab, prefabName);
		}
		
		//将角色添加 主颜色，高光，冰冻 动态颜色系统
		var _controller = _prefab.GetComponent<HitedColorEffect>();
		if (_controller == null)
		{
			_controller = _prefab.AddComponent<HitedColorEffect>();
		}

		if (!_controller.IsInited)
		{
			// The object is activated for Init and deactivated again below, so a returned object
			// is always inactive.
			if (!_prefab.activeSelf)
			{
				_prefab.SetActive(true);
			}
			_controller.Init(prefabName);
		}
		
		if (_prefab.activeSelf)
		{
			_prefab.SetActive(false);
		}
		
		return _prefab;
	}
	public void Discard(GameObject _obj)
	{
		if (_obj == null)
		{
			return;
		}
		
		// If the object was active in the scene, deactivating it runs OnDisable on an enabled
		// HitedColorEffect, which resets colours and effect flags before pooling.
		if (_obj.activeSelf)
		{
			_obj.SetActive(false);
		}

		GameObjectPoolManager.Instance.Discard(_obj);
	}

	/// <summary>
	/// 读取被节点材质的默认颜色值，此类不会对资源进行3次GetComponentInChildren，复用Prefab资源在HitedColorEffect中的再一次的GetComponent
	/// </summary>
	void InitDefaultMaterialColor(GameObject _obj, string prefabName)
	{
		//激活Prefab，作为数据链接
		if (!_obj.activeSelf)
		{
			_obj.SetActive(true);
		}
		
		// Walks renderers and _Color materials in the same order and with the same filter as
		// HitedColorEffect.Init. That shared order is what lets colours be matched to materials by
		// index.
		var _rendererArray = _obj.GetComponentsInChildren<Renderer>(true);
		var colorList = new List<Color>();
		for (var i = 0; i < _rendererArray.Length; ++i)
		{
			var _materials = _rendererArray[i].materials;
			if (_materials.Length > 0)
			{
				for (var j = 0; j < _materials.Length; ++j)
				{
					if (_materials[j].HasProperty(mMainColorPropertyName))
					{
						colorList.Add(_materials[j].color);
					}
					// Only the local array slot is cleared; the renderer keeps its materials.
					_materials[j] = null;
				}
			}
		}
		
		// A prefab with no _Color materials is not cached, so GetObject repeats this scan each
		// time it sees that name.
		if (colorList.Count > 0)
		{
			mHitedDefaultColorDict.Add(prefabName, colorList);
		}
	}

	/// <summary>
	/// 管理CharacterSkin颜色变更的Help类
	/// </summary>
	static HitedColorEffectManager _mInstance = null;
	
	/// <summary>
	/// Default colours per resolved prefab name; each list is index-aligned with the matching
	/// HitedColorEffect material list.
	/// </summary>
	static Dictionary<string, List<Color>> mHitedDefaultColorDict = new Dictionary<string, List<Color>>();
	
	/// <summary>
	/// Caches of resolved low-end names, one per resource type, cleared together by
	/// ResetLowRenderLevelEntityMapDict.
	/// </summary>
	static Dictionary<string,string> LowEndNPCModelMainNameDict = new Dictionary<string, string>();

	static Dictionary<string,string> LowEndMovieModelMainNameDict = new Dictionary<string, string>();

	static Dictionary<string,string> LowEndRiderModelMainNameDict = new Dictionary<string, string>();

	static Dictionary<string,string> LowEndCityEntityModelMainNameDict = new Dictionary<string, string>();

	static Dictionary<string,string> LowEndHeroGuardianCityModelMainNameDict = new Dictionary<string, string>();
	
	/// <summary>
	/// 单例
	/// </summary>
	public static HitedColorEffectManager Instance
	{
		get
		{
			// Created on first access.
			if (_mInstance == null)
			{
				_mInstance = new HitedColorEffectManager();
			}
			return _mInstance;
		}
	}

	/// <summary>
	/// 初始化动态Entity化管理器
	/// </summary>
	public void Init()
	{
	}

	/// <summary>
	/// HitedRenderHelper获取角色的默认颜色
	/// </summary>
	/// <param name="_prefabName"></param>
	/// <returns></returns>
	public List<Color> GetDefaultColor(string _prefabName)
	{
		if (_prefabName == string.Empty)
		{
			return null;
		}
		// Returns the cached list itself, so every controller for a prefab shares one list.
		// Returns null for an empty or unknown name.
		if (mHitedDefaultColorDict.ContainsKey(_prefabName))
		{
			return mHitedDefaultColorDict[_prefabName];
		}
		return null;
	}

	public static void ResetLowRenderLevelEntityMapDict()
	{
		// Clearing forces the next lookup of each name to check the local resource again.
		LowEndNPCModelMainNameDict.Clear();
		LowEndMovieModelMainNameDict.Clear();
		LowEndRiderModelMainNameDict.Clear();
		LowEndCityEntityModelMainNameDict.Clear();
		LowEndHeroGuardianCityModelMainNameDict.Clear();
	}

	public static string EntityModelAdaptiveMainName(string _entityMainName, ResType _resType)
	{
		// Names are rewritten only on low render quality and only for these five resource types;
		// everything else passes through unchanged.
		if(RenderQualityManager.IsLowLevel())
		{
			switch(_resType)
			{
			case ResType.T_NPC:
				return LowEndNPCModelMainName(_entityMainName);
			case ResType.T_MovieModel:
				return LowEndMovieModelMainName(_entityMainName);
			case ResType.T_RiderModel:
				return LowEndRiderModelMainName(_entityMainName);
			case ResType.T_CityEntity:
				return LowEndCityEntityModelMainName(_entityMainName);
			case ResType.T_HeroCityGuardian:
				return LowEndHeroGuardianCityModelMainName(_entityMainName);
			default:
				return _entityMainName;
			}
		}
		return _entityMainName;
	}


	#region NPC
	
	private static string LowEndNPCModelMainName(string _NPCMainName)
	{
		// Null or empty names are returned unchanged and not cached.
		if(string.IsNullOrEmpty(_NPCMainName))
			return _NPCMainName;
		
		// Each name is resolved once and cached. A name already containing the low-model suffix
		// maps to itself. Otherwise name + "_@LOWMODEL@" is used only when VerifyLocalRes accepts
		// it: Guard becomes Guard_@LOWMODEL@ if that local NPC resource exists, and stays Guard
		// otherwise.
		string name = null;
		if(LowEndNPCModelMainNameDict.TryGetValue(_NPCMainName, out name))
			return name;
		
		name = _NPCMainName;
		if (name.Contains("_@LOWMODEL@"))
		{		
			LowEndNPCModelMainNameDict.Add(_NPCMainName, name);			
		}
		else
		{
			name = _NPCMainName + "_@LOWMODEL@";
			if(!LocalValidResourceDescSerialization.VerifyLocalRes(name, ResType.T_NPC))
			{	
				name = _NPCMainName;
			}
			LowEndNPCModelMainNameDict.Add(_NPCMainName, name);
		}
		
		return name;
	}
	#endregion
	
	#region Movie
	
	private static string LowEndMovieModelMainName(string _movieMainName)
	{
		if(string.IsNullOrEmpty(_movieMainName))
			return _movieMainName;
		
		string name = null;
		// Same resolve-and-cache rule as the NPC lookup, verified against ResType.T_MovieModel.
		if(LowEndMovieModelMainNameDict.TryGetValue(_movieMainName, out name))
			return name;
		
		name = _movieMainName;
		if (name.Contains("_@LOWMODEL@"))
		{		
			LowEndMovieModelMainNameDict.Add(_movieMainName, name);			
		}
		else
		{
			name = _movieMainName + "_@LOWMODEL@";
			if(!LocalValidResourceDescSerialization.VerifyLocalRes(name, ResType.T_MovieModel))
			{	
				name = _movieMainName;
			}
			LowEndMovieModelMainNameDict.Add(_movieMainName, name);
		}
		
		return name;
	}
	#endregion
	
	#region Rider
	
	private static string LowEndRiderModelMainName(string _RiderMainName)
	{
		if(string.IsNullOrEmpty(_RiderMainName))
			return _RiderMainName;
		
		string name = null;
		// Same resolve-and-cache rule as the NPC lookup, verified against ResType.T_RiderModel.
		if(LowEndRiderModelMainNameDict.TryGetValue(_RiderMainName, out name))
			return name;
		
		name = _RiderMainName;
		if (name.Contains("_@LOWMODEL@"))
		{		
			LowEndRiderModelMainNameDict.Add(_RiderMainName, name);			
		}
		else
		{
			name = _RiderMainName + "_@LOWMODEL@";
			if(!LocalValidResourceDescSerialization.VerifyLocalRes(name, ResType.T_RiderModel))
			{	
				name = _RiderMainName;
			}
			LowEndRiderModelMainNameDict.Add(_RiderMainName, name);
		}
		
		return name;
	}
	#endregion
	
	#region CityEntity
	
	private static string LowEndCityEntityModelMainName(string _CityEntityMainName)
	{
		if(string.IsNullOrEmpty(_CityEntityMainName))
			return _CityEntityMainName;
		
		string name = null;
		// Same resolve-and-cache rule as the NPC lookup, verified against ResType.T_CityEntity.
		if(LowEndCityEntityModelMainNameDict.TryGetValue(_CityEntityMainName, out name))
			return name;
		
		name = _CityEntityMainName;
		if (name.Contains("_@LOWMODEL@"))
		{		
			LowEndCityEntityModelMainNameDict.Add(_CityEntityMainName, name);			
		}
		else
		{
			name = _CityEntityMainName + "_@LOWMODEL@";
			if(!LocalValidResourceDescSerialization.VerifyLocalRes(name, ResType.T_CityEntity))
			{	
				name = _CityEntityMainName;
			}
			LowEndCityEntityModelMainNameDict.Add(_CityEntityMainName, name);
		}
		
		return name;
	}
	#endregion
	
	#region HeroGuardianCity

	private static string LowEndHeroGuardianCityModelMainName(string _HeroGuardianCityModelMainName)
	{
		if(string.IsNullOrEmpty(_HeroGuardianCityModelMainName))
			return _HeroGuardianCityModelMainName;

		string name = null;
		// Same resolve-and-cache rule as the NPC lookup, verified against
		// ResType.T_HeroCityGuardian.
		if(LowEndHeroGuardianCityModelMainNameDict.TryGetValue(_HeroGuardianCityModelMainName, out name))
			return name;

		name = _HeroGuardianCityModelMainName;
		if (name.Contains("_@LOWMODEL@"))
		{
			LowEndHeroGuardianCityModelMainNameDict.Add(_HeroGuardianCityModelMainName, name);
		}
		else
		{

			name = _HeroGuardianCityModelMainName + "_@LOWMODEL@";
			if(!LocalValidResourceDescSerialization.VerifyLocalRes(name, ResType.T_HeroCityGuardian))
			{	
				name = _HeroGuardianCityModelMainName;
			}

			LowEndHeroGuardianCityModelMainNameDict.Add(_HeroGuardianCityModelMainName, name);
		}

		return name;
	}
	#endregion
}
