/*
 * Maps polar positions around a centre onto a grid of 18 concentric rings, each split into a fixed
 * number of equal arcs, and back to the centre point of any ring and arc cell. DistanceToMark and
 * SectionCellCoord turn a distance and a Y angle into a ring mark and an arc index.
 * SectionCellArcIndexRange lists the neighbouring arc indices within an angular window on one
 * ring. SectionCellCoordCenter and its random variant read cell centres from a static table, which
 * InitLookUpTable must fill once beforehand. Instances are pooled objects that hold one cell's
 * ring, arc, owner and binding state, and InitObject and Reset return them to the same defaults.
 */
using System;
using System.Collections.Generic;
using HayUtil;

using UnityEngine;


/// <summary> 部位块对象
/// 
/// 基础设定:
/// 
/// 这个类是60度扇形图块和同心圆块的坐标系的实现类
/// 在 星球 Terrain 中, 我们以这个为单位进行等距离(中心点01distance)生怪
/// 
/// [BattleType]:
/// 
/// 服务器战场模式, 所有 Monster 为单个块的实体生成
/// 客户端单机模式, 每个 Section 组成一个 BigMosnter
/// 
/// 关于对象池使用说明
/// 
/// 除非使用类型静态化操作, 一概不进行创建通用优化和销毁通用优化
/// 
/// </summary>
public class SectionCell : iSimpleManagedObjectInterface
{
	/// <summary>
	/// 距离环索引
	/// </summary>
	public enum DistanceMark
	{
		DistanceMark_1 = 0,
		DistanceMark_2 = 1,
		DistanceMark_3 = 2,
		DistanceMark_4 = 3,
		DistanceMark_5 = 4,
		DistanceMark_6 = 5,
		DistanceMark_7 = 6,
		DistanceMark_8 = 7,
		DistanceMark_9 = 8,
		DistanceMark_10 = 9,
		DistanceMark_11 = 10,
		DistanceMark_12 = 11,
		DistanceMark_13 = 12,
		DistanceMark_14 = 13,
		DistanceMark_15 = 14,
		DistanceMark_16 = 15,
		DistanceMark_17 = 16,
		DistanceMark_18 = 17,
		/// <summary>
		/// Values equal the zero-based ring index, so Max (18) is the ring count and serves as the
		/// loop bound in Distance and InitLookUpTable, while OutRang (19) marks a distance beyond
		/// the last ring.
		/// </summary>
		DistanceMark_Max = 18,
		DistanceMark_OutRang = 19,
	}

	#region Vector2_Access_Modifier
	/// <summary>
	/// 无效坐标标记[XY]位置
	/// </summary>
	public static readonly Vector2 ERRORPOSITIONVEC2 = new Vector2(-10000f, -10000f);
	/// <summary>
	/// 无效坐标标记[xy-z]位置
	/// </summary>
	public static readonly Vector3 ERRORPOSITIONVEC3 = new Vector3(-10000f, -10000f, -10000f);
	#endregion

	#region Static_Member
	/// <summary>
	/// 最大辐角
	/// </summary>
	public const float SectionCellEulerAngleMax = 360f;

	/// <summary>
	/// 单位距离环长度
	/// </summary>
	public const float SECTIONCELLLENGTH = 1f;

	/// <summary>
	/// 默认查找辐角
	/// </summary>
	public const float DefaultAngleRang = 120f;

	/// <summary>
	/// 圆极坐标距离基
	/// </summary>
	public static readonly float SectionCellCenterDelta = 0.5f;
	/// <summary>
	/// Half-widths of the uniform jitter that SectionCellCoordCenterWithRandom adds to a cell
	/// centre: x moves by up to ±0.1 and y by up to ±0.2.
	/// </summary>
	public static readonly float SectionCellCenterDistanceRandom = 0.1f;
	public static readonly float SectionCellCenterShiftRandom = 0.2f;

	/// <summary>
	/// 半径
	/// </summary>
	public static readonly float SECTIONCELLLENGTHHALF = 0.5f;
	public static readonly float SECTIONCELLLENGTHHALFDELTA = 0.5f + 0.1f;
	/// <summary>
	/// 最大范围
	/// </summary>
	public static readonly float DISTANCEMAX = 18f;

	/// <summary>
	/// 错误坐标定义
	/// </summary>
	public static readonly int ERRORARCINDICATOR = -1;

	/// <summary>
	/// 默认客户端所有猎人的圆心坐标可用位置角度查找辐角
	/// 
	/// 内部计算时 / 2
	/// 
	/// </summary>
	public static readonly float VacantSectionCellCalcAngleRang =
		60f * 3f;
	#endregion

	#region BasePropertyAndValue
	/// <summary>
	/// DistanceMark - ArcIndex 二级索引
	/// </summary>
	private static Dictionary<DistanceMark, Dictionary<int, Vector2>> SectionCellCenterLookUpTable = new Dictionary<DistanceMark, Dictionary<int, Vector2>>();

	#region ValidNeighbors
	/// <summary>
	/// 每个距离环的扇块数量
	/// </summary>
	public static readonly int[] ArcUnitTotalCount = new int[]{
			4,
			4,
			9,
			13,
			18,
			22,
			26,
			8,
			8,
			8,
			8,
			5,
			5,
			5,
			5,
			4,
			4,
			4,
		};
	public const int ArcUnitCountStart = 4;
	/// <summary>
	/// (n + 1) / n
	/// </summary>
	public const float CountFactor = 1.2f;
	/// <summary>
	/// 系数变化率
	/// </summary>
	public const float CountFactorAttenuation = -0.1f;
	/// <summary>
	/// 辐角
	/// </summary>
	public static readonly float[] ArcUnitAngleValue = {
			360f / ArcUnitTotalCount[0],
			360f / ArcUnitTotalCount[1],
			360f / ArcUnitTotalCount[2],
			360f / ArcUnitTotalCount[3],
			360f / ArcUnitTotalCount[4],
			360f / ArcUnitTotalCount[5],
			360f / ArcUnitTotalCount[6],
			360f / ArcUnitTotalCount[7],
			360f / ArcUnitTotalCount[8],
			360f / ArcUnitTotalCount[9],
			360f / ArcUnitTotalCount[10],
			360f / ArcUnitTotalCount[11],
			360f / ArcUnitTotalCount[12],
			360f / ArcUnitTotalCount[13],
			360f / ArcUnitTotalCount[14],
			360f / ArcUnitTotalCount[15],
			360f / ArcUnitTotalCount[16],
			360f / ArcUnitTotalCount[17],
		};
	/// <summary>
	/// 半辐角
	/// </summary>
	public static readonly float[] ArcUnitHalfAngleValue = {
			ArcUnitAngleValue[0] / 2,
			ArcUnitAngleValue[1] / 2,
			ArcUnitAngleValue[2] / 2,
			ArcUnitAngleValue[3] / 2,
			ArcUnitAngleValue[4] / 2,
			ArcUnitAngleValue[5] / 2,
			ArcUnitAngleValue[6] / 2,
			ArcUnitAngleValue[7] / 2,
			ArcUnitAngleValue[8] / 2,
			ArcUnitAngleValue[9] / 2,
			ArcUnitAngleValue[10] / 2,
			ArcUnitAngleValue[11] / 2,
			ArcUnitAngleValue[12] / 2,
			ArcUnitAngleValue[13] / 2,
			ArcUnitAngleValue[14] / 2,
			ArcUnitAngleValue[15] / 2,
			ArcUnitAngleValue[16] / 2,
			ArcUnitAngleValue[17] / 2,
		};
	/// <summary>
	/// 临近机率
	/// </summary>
	public static readonly int RANDOMSEEDRANG = 100;
	/// <summary>
	/// 临近收敛统计点id位置查找过滤字典
	/// </summary>
	public static Dictionary<int, SectionCell>
		_ArcUnitIndexFilter = new Dictionary<int, SectionCell>();
	#endregion
	#endregion

	#region UnexposedVariables
	public ulong ClientID;

	public iCharacterControllerBaseInterface ClientController;

	public float HostReCalcTimeMark = float.MinValue;
	public float ClientReCalcTimeMark = float.MinValue;

	/// <summary>
	/// 位置范围 - 真实world 当前相对真实猎人距离高效计算
	/// </summary>
	public DistanceMark SectionCellDistanceMarkIndicatorValue = DistanceMark.DistanceMark_OutRang;
	/// <summary>
	/// Paired with the OutRang mark above, -1 (ERRORARCINDICATOR) means the cell has no arc yet;
	/// InitObject and Reset put both values back.
	/// </summary>
	public int SectionCellArcIndicatorValue = ERRORARCINDICATOR;

	/// <summary> 部位块是否可用
	/// 
	/// 只有包含有效字段的部位块才有效
	/// 
	/// 默认在 InitObject 函数内被阻止
	/// 
	/// </summary>
	public bool IsValid = false;

	public bool InTable = false;
	public bool InBindTable = false;

	/// <summary>
	/// 绑定字典
	/// 
	/// 内存帧(每帧)绑定
	/// 
	/// </summary>
	public Dictionary<ulong, SectionCell> BindSectionCell = null;
	#endregion


	#region StaticMethods
	/// <summary> 获取坐标对应的临近集合部位
	/// 
	/// 应用角度判断一次
	/// 
	/// </summary>
	/// <param name="_distanceIndicator"></param>
	/// <param name="_arcIndicator"></param>
	/// <param name="_include"></param>
	/// <param name="_rangAngle"></param>
	/// <returns></returns>
	public static void SectionCellArcIndexRange(DistanceMark _distanceIndicator, int _arcIndicator,
		ref List<int> _arcIndexs, bool _include = true,
		float _rangAngle = DefaultAngleRang)
	{
		// The list belongs to the caller and is reused, so it is emptied first. The static filter
		// is shared by every call and is cleared too, so each call starts fresh and wipes whatever
		// the previous call left in it.
		if (_arcIndexs.Count > 0)
		{
			_arcIndexs.Clear();
		}
		if (_ArcUnitIndexFilter.Count > 0)
		{
			_ArcUnitIndexFilter.Clear();
		}

		// When included, the centre arc is always the first entry, and it is not put in the
		// filter.
		if (_include)
		{
			_arcIndexs.Add(_arcIndicator);
		}

		// Ring sizes come from ArcUnitTotalCount, and each arc spans 360 / count degrees. For
		// example, ring index 2 has 9 arcs of 40°, and ring index 0 has 4 arcs of 90°.
		int unitCount = ArcUnitTotalCount[(int)_distanceIndicator];
		float unitAngle = ArcUnitAngleValue[(int)_distanceIndicator];

		// Arcs taken on each side equal the window angle plus half an arc, divided by the arc
		// angle and truncated. For ring index 2 with the default 120°: (120 + 20) / 40 = 3.5 → 3.
		// For ring index 0: (120 + 45) / 90 ≈ 1.83 → 1.
		int halfUnitCount = (int)((_rangAngle + unitAngle / 2f) / (unitAngle));
		// Because the lower bound is the value itself, this clamp only caps the count at the
		// ring's arc total.
		halfUnitCount = Mathf.Clamp(halfUnitCount, halfUnitCount, unitCount);


		int indexCorrected = _arcIndicator;
		// The int overload of Random.Range excludes its upper bound, so 0–49 out of 0–99 gives an
		// even chance that the higher index of each pair is listed before the lower one. The else
		// branch uses the opposite order.
		int randomCompareSlot = UnityEngine.Random.Range(0, RANDOMSEEDRANG);
		if (randomCompareSlot < RANDOMSEEDRANG / 2)
		{
			// 左右统计索引，防止边界遍历无效
			for (int i = 0; i < halfUnitCount; i++)
			{
				// Steps outward and wraps past the last arc: with 9 arcs, centre 7 and i = 1 gives
				// 9 − 9 = 0.
				indexCorrected = _arcIndicator + (i + 1);
				if (indexCorrected >= unitCount)
				{
					indexCorrected -= unitCount;
				}
				// The filter drops indices already listed, which happens once the window wraps
				// round a small ring. With 4 arcs, centre 0 and two steps, +2 and −2 both give 2,
				// so the result is 0, 1, 3, 2.
				if (!_ArcUnitIndexFilter.ContainsKey(indexCorrected))
				{
					_arcIndexs.Add(indexCorrected);
					_ArcUnitIndexFilter.Add(indexCorrected, null);
				}

				// Indices below zero wrap by adding the arc total: centre 0 on a 4-arc ring gives
				// −1 + 4 = 3.
				indexCorrected = _arcIndicator - (i + 1);
				if (indexCorrected < 0)
				{
					indexCorrected = unitCount + indexCorrected;
				}
				if (!_ArcUnitIndexFilter.ContainsKey(indexCorrected))
				{
					_arcIndexs.Add(indexCorrected);
					_ArcUnitIndexFilter.Add(indexCorrected, null);
				}
			}
		}
		else
		{
			// Same outward walk as the branch above, but the lower index of each pair is listed
			// first.
			for (int i = 0; i < halfUnitCount; i++)
			{
				indexCorrected = _arcIndicator - (i + 1);
				if (indexCorrected < 0)
				{
					indexCorrected = unitCount + indexCorrected;
				}
				if (!_ArcUnitIndexFilter.ContainsKey(indexCorrected))
				{
					_arcIndexs.Add(indexCorrected);
					_ArcUnitIndexFilter.Add(indexCorrected, null);
				}

				indexCorrected = _arcIndicator + (i + 1);
				if (indexCorrected >= unitCount)
				{
					indexCorrected -= unitCount;
				}
				if (!_ArcUnitIndexFilter.ContainsKey(indexCorrected))
				{
					_arcIndexs.Add(indexCorrected);
					_ArcUnitIndexFilter.Add(indexCorrected, null);
				}
			}
		}


	}

	/// <summary>
	/// 计算对象中心坐标
	/// </summary>
	/// <param name="_distanceIndicator"></param>
	/// <param name="_arcIndicator"></param>
	/// <param name="_helperTran"></param>
	/// <returns></returns>
	public static Vector2 SectionCellCoordCenterWithRandom(DistanceMark _distanceIndicator,
		int _arcIndicator, Transform _helperTran)
	{
		Vector2 worldCoordinate = ERRORPOSITIONVEC2;

		worldCoordinate = SectionCellCoordCenter(_distanceIndicator, _arcIndicator, _helperTran);

		// Jitter is added only when the lookup did not return the error marker. Each axis offset
		// is drawn separately on every call.
		if (worldCoordinate != ERRORPOSITIONVEC2)
		{
			worldCoordinate.x += UnityEngine.Random.Range(-SectionCellCenterDistanceRandom, SectionCellCenterDistanceRandom);
			worldCoordinate.y += UnityEngine.Random.Range(-SectionCellCenterShiftRandom, SectionCellCenterShiftRandom);
		}

		return worldCoordinate;
	}

	/// <summary>
	/// 
	/// 计算到计算基位的阵地坐标 对应的 区域扇块坐标系 SectionCell
	/// 
	/// 这个函数主要用于生怪时, 筛选 对应阵地坐标附近为指示点在圆心处的 距离, 所以和以阵地位置为中心圆圈的提取器 有冲突
	/// 例如 01distance = 5.5f, 则为一个 以5.5f 为中心半径的圆圈, 这里需要避免
	/// 
	/// </summary>
	/// <param name="_distance">临近距离</param>
	/// <param name="_eulerY">临近角度</param>
	/// <returns></returns>
	public static void SectionCellCoord(float _distance, float _eulerY,
		ref DistanceMark _distanceIndicator, ref int _arcIndicator)
	{
		// Distances below half a unit are clamped up, so zero or negative distances land in the
		// first ring.
		_distanceIndicator = DistanceToMark(_distance);

		// For OutRang the arc argument keeps its previous value, so callers must check the mark
		// before using the arc. Otherwise the arc is the angle in degrees divided by the ring's
		// arc angle, truncated: 5.5 units at 100° gives ring index 5 (22 arcs of about 16.36°) and
		// arc 6.
		if (_distanceIndicator != DistanceMark.DistanceMark_OutRang)
		{
			_arcIndicator = (int)(_eulerY / ArcUnitAngleValue[(int)_distanceIndicator]);
		}
	}

	/// <summary> 计算部位和坐标的矩阵关系
	/// 
	/// 使用这个函数.
	/// 传如的坐标是 部位的 01距离定义为基位 得到的距离
	/// 
	/// </summary>
	/// <param name="_distanceIndicator"></param>
	/// <param name="_arcIndicator"></param>
	/// <param name="_helperTran"></param>
	/// <returns></returns>
	public static Vector2 SectionCellCoordCenter(DistanceMark _distanceIndicator,
		int _arcIndicator, Transform _helperTran)
	{
		Vector2 worldCoordinate = ERRORPOSITIONVEC2;

		// This is a plain table read, so InitLookUpTable must have run first. An OutRang mark, or
		// an arc index that does not exist on that ring, throws KeyNotFoundException.
		return SectionCellCenterLookUpTable[_distanceIndicator][_arcIndicator];
	}

	/// <summary>
	/// 计算对象中心坐标
	/// </summary>
	/// <param name="_distanceIndicator"></param>
	/// <param name="_arcIndicator"></param>
	/// <param name="_helperTran"></param>
	/// <returns></returns>
	private static Vector2 ManualCalcSectionCellCoordCenter(DistanceMark _distanceIndicator,
		int _arcIndicator, Transform _helperTran)
	{
		Vector2 worldCoordinate = ERRORPOSITIONVEC2;

		// The helper is reset to the origin with no rotation, so only the Y rotation set below
		// affects its forward vector. It is left rotated afterwards.
		_helperTran.position = Vector3.zero;
		_helperTran.eulerAngles = Vector3.zero;

		// The radius is the ring's inner edge plus half a unit, which is the middle of the ring:
		// ring index 2 gives 2 + 0.5 = 2.5.
		float distance = Distance(_distanceIndicator) + SectionCellCenterDelta;

		// The arc's start angle plus half its span gives the middle of the arc: ring index 2, arc
		// 0 gives 0 + 20 = 20°.
		float angle = ArcUnitAngleValue[(int)_distanceIndicator] * _arcIndicator + ArcUnitHalfAngleValue[(int)_distanceIndicator];

		Vector3 tempEuler = Vector3.zero;
		tempEuler.y = angle;

		_helperTran.eulerAngles = tempEuler;

		// A transform rotated by θ about Y has forward (sin θ, 0, cos θ), so the example gives
		// (2.5·sin 20°, 2.5·cos 20°) ≈ (0.86, 2.35). Angles grow clockwise from +Z when seen from
		// above.
		Vector3 tempDir = Vector3.zero + _helperTran.forward * distance;

		// The world XZ plane is returned as a Vector2, with z stored in y.
		worldCoordinate.x = tempDir.x;
		worldCoordinate.y = tempDir.z;

		return worldCoordinate;
	}

	/// <summary>
	/// 辅助快速查表
	/// 
	/// </summary>
	/// <param name="_mark"></param>
	/// <returns></returns>
	public static Dictionary<int, Vector2> SectionCellCenterLookUpTableInfo(DistanceMark _mark)
	{
		// Same precondition as SectionCellCoordCenter: the table must be filled and the mark must
		// be one of the 18 rings. The table's own dictionary is returned, so any change to it
		// alters later lookups.
		return SectionCellCenterLookUpTable[_mark];
	}

	/// <summary>
	/// 返回当前距离值
	/// </summary>
	/// <returns></returns>
	public static float Distance(DistanceMark _mark)
	{
		// Max and OutRang return their enum value times the unit length, 18 and 19, without
		// touching the table.
		if (_mark == DistanceMark.DistanceMark_Max
			|| _mark == DistanceMark.DistanceMark_OutRang)
		{
			return (int)_mark * SECTIONCELLLENGTH;
		}
		else
		{
			// The table is built lazily on first use. Each ring mark k maps to k ×
			// SECTIONCELLLENGTH, its inner radius; for example, DistanceMark_6 gives 5.
			if (UnitDistanceTable == null)
			{
				UnitDistanceTable = new float[(int)DistanceMark.DistanceMark_Max];
				for (int i = 0; i < (int)DistanceMark.DistanceMark_Max; i++)
				{
					UnitDistanceTable[i] = i * SECTIONCELLLENGTH;
				}
			}
			return UnitDistanceTable[(int)_mark];
		}
	}
	private static float[] UnitDistanceTable = null;

	/// <summary>
	/// 获得对应距离的索引
	/// </summary>
	/// <param name="_dis"></param>
	/// <returns></returns>
	public static DistanceMark DistanceToMark(float _dis)
	{
		// Clamping up to 0.5 sends zero and negative distances to ring 1. The division then
		// truncates, so 5.5 gives 5 and DistanceMark_6, 17.99 gives DistanceMark_18, and 18 or
		// more gives OutRang.
		_dis = Mathf.Clamp(_dis, SECTIONCELLLENGTHHALF, float.MaxValue);
		switch ((int)(_dis / SECTIONCELLLENGTH))
		{
			case (0):
				return DistanceMark.DistanceMark_1;
			case (1):
				return DistanceMark.DistanceMark_2;
			case (2):
				return DistanceMark.DistanceMark_3;
			case (3):
				return DistanceMark.DistanceMark_4;
			case (4):
				return DistanceMark.DistanceMark_5;
			case (5):
				return DistanceMark.DistanceMark_6;
			case (6):
				return DistanceMark.DistanceMark_7;
			case (7):
				return DistanceMark.DistanceMark_8;
			case (8):
				return DistanceMark.DistanceMark_9;
			case (9):
				return DistanceMark.DistanceMark_10;
			case (10):
				return DistanceMark.DistanceMark_11;
			case (11):
				return DistanceMark.DistanceMark_12;
			case (12):
				return DistanceMark.DistanceMark_13;
			case (13):
				return DistanceMark.DistanceMark_14;
			case (14):
				return DistanceMark.DistanceMark_15;
			case (15):
				return DistanceMark.DistanceMark_16;
			case (16):
				return DistanceMark.DistanceMark_17;
			case (17):
				return DistanceMark.DistanceMark_18;
			default:
				return DistanceMark.DistanceMark_OutRang;
		}
	}
	/// <summary>
	/// 获得对应距离的索引
	/// </summary>
	/// <param name="_disIndex"></param>
	/// <returns></returns>
	public static DistanceMark DistanceToMark(int _disIndex)
	{
		// Index form of the same mapping: 0–17 give the matching ring, and every other value,
		// negatives included, gives OutRang.
		switch (_disIndex)
		{
			case (0):
				return DistanceMark.DistanceMark_1;
			case (1):
				return DistanceMark.DistanceMark_2;
			case (2):
				return DistanceMark.DistanceMark_3;
			case (3):
				return DistanceMark.DistanceMark_4;
			case (4):
				return DistanceMark.DistanceMark_5;
			case (5):
				return DistanceMark.DistanceMark_6;
			case (6):
				return DistanceMark.DistanceMark_7;
			case (7):
				return DistanceMark.DistanceMark_8;
			case (8):
				return DistanceMark.DistanceMark_9;
			case (9):
				return DistanceMark.DistanceMark_10;
			case (10):
				return DistanceMark.DistanceMark_11;
			case (11):
				return DistanceMark.DistanceMark_12;
			case (12):
				return DistanceMark.DistanceMark_13;
			case (13):
				return DistanceMark.DistanceMark_14;
			case (14):
				return DistanceMark.DistanceMark_15;
			case (15):
				return DistanceMark.DistanceMark_16;
			case (16):
				return DistanceMark.DistanceMark_17;
			case (17):
				return DistanceMark.DistanceMark_18;
			default:
				return DistanceMark.DistanceMark_OutRang;
		}
	}
	#endregion

	#region ObjectPoolManager_MembershipFunctions
	/// <summary>
	/// 在对象池管理中, 对象的激活通过 InitObject 函数实现初始化激活
	/// 
	/// 在对象池状态中, 对象需要释放除对象池管理之外的所有资源依赖, 且保持实例状态可访问
	/// </summary>
	public override void InitObject()
	{
		// InitObject and Reset set the same defaults after their base calls: no ring or arc, not
		// valid, in neither table, no binding dictionary, no client, and both time marks at
		// float.MinValue.
		base.InitObject();

		HostReCalcTimeMark = float.MinValue;
		ClientReCalcTimeMark = float.MinValue;

		ClientID = 0;

		ClientController = null;

		SectionCellDistanceMarkIndicatorValue = DistanceMark.DistanceMark_OutRang;
		SectionCellArcIndicatorValue = ERRORARCINDICATOR;

		IsValid = false;

		InTable = false;
		InBindTable = false;

		BindSectionCell = null;
	}

	public override void Reset()
	{
		base.Reset();

		HostReCalcTimeMark = float.MinValue;
		ClientReCalcTimeMark = float.MinValue;

		ClientID = 0;

		ClientController = null;

		SectionCellDistanceMarkIndicatorValue = DistanceMark.DistanceMark_OutRang;
		SectionCellArcIndicatorValue = ERRORARCINDICATOR;

		IsValid = false;

		InTable = false;
		InBindTable = false;

		BindSectionCell = null;
	}
	#endregion

	/// <summary>
	/// 静态部分内部无关的初始化
	/// </summary>
	public static void InitLookUpTable(Transform _helper)
	{
		// Fills one dictionary per ring with a centre for each arc index from 0 to count − 1,
		// computed through the helper transform. Dictionary.Add throws ArgumentException on a
		// duplicate key, so calling this a second time without clearing the table throws.
		for (int i = 0; i < (int)DistanceMark.DistanceMark_Max; i++)
		{
			SectionCellCenterLookUpTable.Add(
				DistanceToMark(i),
				new Dictionary<int, Vector2>());
			for (int j = 0; j < ArcUnitTotalCount[i]; j++)
			{
				SectionCellCenterLookUpTable[DistanceToMark(i)].Add(
					j,
					ManualCalcSectionCellCoordCenter(DistanceToMark(i), j, _helper));
			}
		}
	}
}
