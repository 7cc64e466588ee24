/*
 * Stores a placed module's victory pose anchor groups in a static dictionary keyed by hero count
 * and answers which anchor a given hero should use. Start disables the component and hides the
 * shared object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗结束后胜利造型(各地图按照当前战斗的英雄个数从地图中搜寻出模块用作造型显示)
/// </summary>
public class VictoryShowModule : MonoBehaviour
{
	[System.NonSerialized]
	public static GameObject SELF = null;
	//所拥有的胜利造型 key == 英雄个数 , value == 展示位置组
	public static Dictionary<int, Transform[]> VictoryShowGroupDict = new Dictionary<int, Transform[]>();
	public static readonly string VictoryShowPrefabName = "VictoryShow";
	[SerializeField]
	public Transform[] HeroShow_1 = null;
	[SerializeField]
	public Transform[] HeroShow_2 = null;
	[SerializeField]
	public Transform[] HeroShow_3 = null;
	[SerializeField]
	public Transform[] HeroShow_4 = null;

	/// <summary>
	/// Registers groups for 1 to 4 heroes. A later instance replaces the groups registered
	/// earlier.
	/// </summary>
	void Awake()
	{
		VictoryShowModule.RegisterVictoryShowGroup(1, HeroShow_1);
		VictoryShowModule.RegisterVictoryShowGroup(2, HeroShow_2);
		VictoryShowModule.RegisterVictoryShowGroup(3, HeroShow_3);
		VictoryShowModule.RegisterVictoryShowGroup(4, HeroShow_4);
	}

	void Start()
	{
		this.enabled = false;
		VictoryShowModule.SELF.SetActive(false);
	}

	public static Transform QueryVictoryShowPosition(int _heroCount, int _heroIndex)
	{
		// The count is clamped to between 0 and the number of registered groups, so with groups 1
		// to 4 registered, 6 becomes 4. The index then wraps by the group length, so index 5 in a
		// group of 3 picks element 2.
		_heroCount = (int)Mathf.Clamp((float)_heroCount, 0, VictoryShowModule.VictoryShowGroupDict.Count);
		Transform[] _transformCurGroup = VictoryShowModule.VictoryShowGroupDict[_heroCount];
		_heroIndex %= _transformCurGroup.Length;
		return _transformCurGroup[_heroIndex];
	}

	public static void RegisterVictoryShowGroup(int _heroCount, Transform[] _groups)
	{
		VictoryShowModule.VictoryShowGroupDict[_heroCount] = _groups;
	}
}
