/*
 * Answers ground and walkability questions in three ways: downward physics raycasts started at
 * height 1000 against the Ground and Nav layers, Unity NavMesh sampling and path queries, and a
 * static grid of 0.3-unit cells indexed from LowerLeft. The grid arrays, map corners and lengths
 * are shared static state that other code must fill before the grid checks mean anything, and
 * assigning AStarData also rebuilds the per-cell dynamic block bytes. Failures come back as
 * sentinels rather than exceptions: ERRORGROUNDHEIGHT, ERRORNEARESTNAVGROUNDPOSITION,
 * SectionCell.ERRORPOSITIONVEC3, an empty string or float.MinValue, and callers must compare
 * against the one each method uses.
 */
using System.Collections.Generic;
using UnityEngine;

public class NavigationCommon  {
    /// <summary>
    /// Sampling radius for GetNearestValidNavGroundPosition and GetValidNavPosition(Ray); when no
    /// NavMesh point lies within it they fall back to NavMesh.FindClosestEdge.
    /// </summary>
    public static readonly float MaxEdgeFromGroundDistance = 20f;
    public static readonly float MaxSamplePositionDistance = 1.5f;                                       //获取导航层网格上特定点时，点偏离导航层网格合法范围的最大长度(没有考虑Y)
    public static readonly float MaxValidPositionSampleDelta = 1f;                                       //检测点是否合法点的 采样的 点 与 检测点之间的最大容许长度(没有考虑Y)
    public static readonly float MaxValidPositionDelta = 0.01f;                                          //检测一个点 是否 合法点的时候，采样的作为标准的点 与 检测的点 之间的距离(没有考虑Y)
    public static readonly float MINGROUNDHEIGHT = 1000f;                                                 //射线检测地面高度的射线起点的高度
    public static readonly float ERRORGROUNDHEIGHT = -100f;                                               //射线检测地面高度的错误高度结果
    public static readonly Vector3 ERRORNEARESTNAVGROUNDPOSITION = new Vector3(float.MaxValue, float.MinValue, float.MaxValue);    //距离给定点最近的导航网格位置的错误位置
    /// <summary>
    /// Wider sampling radius used only by
    /// GetClosestEdgeValidNavGroundPositionForSyncRemotePosition, so a synced position up to 4
    /// units off the mesh still snaps onto it.
    /// </summary>
    public static readonly float MaxSamplePositionDistanceForSyncRemotePosition = 4f;

    /// <summary>
    /// One NavMeshPath reused by every CalcPath call; CalcPath clears its corners before
    /// recomputing and copies the Vector3 corners into the caller's list, so that list keeps its
    /// values after later calls.
    /// </summary>
    private static NavMeshPath Path = new NavMeshPath();



    /// <summary>
    /// 地图的左上角坐标（与检测寻路网格的规则略有区别，这个坐标点是 寻路网格的 左上角再往左和往上 都缩减了寻路尺寸的一半，
    /// 所以这个点，才被称为是地图的左上角，实际寻路网格可以通过位置计算到）
    /// </summary>
    public static Vector3 UpperLeft = Vector3.zero;
    /// <summary>
    /// 地图的左下角坐标（与检测寻路网格的规则略有区别，这个坐标点是 寻路网格的 左下角再往左和往下 都缩减了寻路尺寸的一半，
    /// 所以这个点，才被称为是地图的左下角，实际寻路网格可以通过位置计算到）
    /// </summary>
    public static Vector3 LowerLeft = Vector3.zero;
    /// <summary>
    /// 地图的右上角坐标（与检测寻路网格的规则略有区别，这个坐标点是 寻路网格的 右上角再往右和往上 都增加了寻路尺寸的一半，
    /// 所以这个点，才被称为是地图的右上角，实际寻路网格可以通过位置计算到）
    /// </summary>
    public static Vector3 UpperRight = Vector3.zero;
    /// <summary>
    /// 地图的右下角坐标（与检测寻路网格的规则略有区别，这个坐标点是 寻路网格的 右下角再往右和往下 都增加了寻路尺寸的一半，
    /// 所以这个点，才被称为是地图的右下角，实际寻路网格可以通过位置计算到）
    /// </summary>
    public static Vector3 LowerRight = Vector3.zero;
    /// <summary>
    /// 地图空间的中心点
    /// </summary>
    public static Vector3 SpaceCenter = Vector3.zero;
    /// <summary>
    /// 地图X轴向长度
    /// </summary>
    public static float LenghtX = 0f;
    /// <summary>
    /// 地图Z轴向长度
    /// </summary>
    public static float LenghtZ = 0;

    /// <summary>
    /// Side length of one grid cell in world units; with LowerLeft it converts between positions
    /// and cell indices, e.g. a point 0.95 right of LowerLeft.x falls in column 3.
    /// </summary>
    public const float ASTARDATAUNITSIZE = 0.3f;
    /// <summary>
    /// A*寻路网格数据
    /// </summary>
    public static int[] mAStarData = null;
    /// <summary>
    /// One byte per grid cell in the same layout as mAStarData; a nonzero byte marks the cell as
    /// dynamically blocked even where the static value allows movement.
    /// </summary>
    public static byte[] DynamicBlockData = null;
    
    /// <summary>
    /// A*寻路网格数据中 X 轴向的网格数量
    /// </summary>
    public static int AStarDataLenghtX = 0;
    /// <summary>
    /// A*寻路网格数据中 Y 轴向的网格数量
    /// </summary>
    public static int AStarDataLenghtZ = 0;



    /// <summary>
    /// 获取最近的Ground层物体的高度
    /// </summary>
    /// <param name="_pos"></param>
    /// <returns></returns>
    public static float GetGroundHeight(Vector2 _pos) {
        // The Vector2's y holds the world Z. The ray starts at height 1000 with no length limit,
        // so it finds the highest Ground or Nav surface below that height; surfaces above 1000 are
        // never hit and a miss gives -100.
        RaycastHit hitInfo;
        Vector3 _originPos = Vector3.zero;
        _originPos.x = _pos.x;
        _originPos.y = MINGROUNDHEIGHT;
        _originPos.z = _pos.y;
        if (Physics.Raycast(_originPos, Vector3.down, out hitInfo, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Ground_LayerMask | UnityLayerAndTags.mUnityLayer_Nav_LayerMask)) {
            return hitInfo.point.y;
        }
        return ERRORGROUNDHEIGHT;
    }

    /// <summary>
    /// 获取最近的Ground层物体的高度
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static float GetGroundHeight(float _x, float _z) {
        // Same cast as the Vector2 overload, with X and Z passed separately.
        RaycastHit hitInfo;
        Vector3 _originPos = Vector3.zero;
        _originPos.x = _x;
        _originPos.y = MINGROUNDHEIGHT;
        _originPos.z = _z;
        if (Physics.Raycast(_originPos, Vector3.down, out hitInfo, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Ground_LayerMask | UnityLayerAndTags.mUnityLayer_Nav_LayerMask)) {
            return hitInfo.point.y;
        }
        return ERRORGROUNDHEIGHT;
    }



    /// <summary>
    /// 获取最近的导航层物体的高度
    /// </summary>
    /// <param name="_pos"></param>
    /// <returns></returns>
    public static float GetNavGroundHeight(Vector2 _pos) {
        // Unlike GetGroundHeight, only the Nav layer is hit, so a point with only Ground-layer
        // colliders beneath it gives -100.
        RaycastHit hitInfo;
        Vector3 _originPos = Vector3.zero;
        _originPos.x = _pos.x;
        _originPos.y = MINGROUNDHEIGHT;
        _originPos.z = _pos.y;
        if (Physics.Raycast(_originPos, Vector3.down, out hitInfo, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Nav_LayerMask)) {
            return hitInfo.point.y;
        }
        return ERRORGROUNDHEIGHT;
    }

    /// <summary>
    /// 获取最近的导航层物体的高度
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static float GetNavGroundHeight(float _x, float _z) {
        // Same Nav-only cast as the Vector2 overload, with X and Z passed separately.
        RaycastHit hitInfo;
        Vector3 _originPos = Vector3.zero;
        _originPos.x = _x;
        _originPos.y = MINGROUNDHEIGHT;
        _originPos.z = _z;
        if (Physics.Raycast(_originPos, Vector3.down, out hitInfo, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Nav_LayerMask)) {
            return hitInfo.point.y;
        }
        return ERRORGROUNDHEIGHT;
    }

    /// <summary>
    /// 获取最近的导航层物体的名字
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static string GetNavGroundName(float _x, float _z) {
        // Yields the object name of the first Nav-layer collider straight below the point, or an
        // empty string on a miss; NavBlockMessage computes the same result.
        RaycastHit hitInfo;
        Vector3 _originPos = Vector3.zero;
        _originPos.x = _x;
        _originPos.y = MINGROUNDHEIGHT;
        _originPos.z = _z;
        if (Physics.Raycast(_originPos, Vector3.down, out hitInfo, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Nav_LayerMask)) {
            return hitInfo.collider.gameObject.name;
        }
        return string.Empty;
    }



    /// <summary>
       /// 通过规定的两点，获取 起始点 到 结束点 之间的无阻挡的 最远可达 位置的坐标
       /// </summary>
       /// <param name="_From"></param>
       /// <param name="_To"></param>
       /// <param name="_BaseFromPos">true:以起始点为检测基础点；false:以结束点为检测基础点</param>
       /// <returns></returns>
    public static Vector3 TryGetValidGroundPositionByPath(Vector3 _From, Vector3 _To, bool _BaseFromPos = true) {
        // With _BaseFromPos false the walk runs from _To back toward _From. A zero-length segment
        // normalizes to a zero direction, and the loop then tests only the base point.
        Vector3 _Dir = (_BaseFromPos ? (_To - _From) : (_From - _To)).normalized;
        Vector3 _Base = _BaseFromPos ? _From : _To;
        float _Distance = Vector3.Distance(_From, _To);
        Vector3 _Result = _Base;
        // From the start (true) each clear sample replaces the result until the first blocked or
        // groundless one after it; from the end (false) the first clear sample is taken.
        bool _Found = false;
        const float _StepLenght = 0.5f;          //危险检测物之间的检测间距
        // Samples sit at 0, 0.5, 1.0 and so on up to _Distance, so the far point is tested only
        // when the distance is a multiple of 0.5; a distance of 1.2 gives samples at 0, 0.5 and
        // 1.0.
        for (float _CurStepLenght = 0f; _CurStepLenght <= _Distance; _CurStepLenght += _StepLenght) {
            Vector3 p = _Base + _Dir * _CurStepLenght;
            // A sample qualifies only if the grid marks its cell walkable and a Ground or Nav
            // collider lies beneath it; its Y then becomes that ground height.
            if (IsBlock(p.x, p.z)) {
                if (_Found) {
                    break;
                }
                continue;
            }
            float height = GetGroundHeight(p.x, p.z);
            if (height == ERRORGROUNDHEIGHT) {
                if (_Found) {
                    break;
                }
                continue;
            }
            p.y = height;
            _Result = p;
            _Found = true;
            if (!_BaseFromPos) {
                break;
            }
        }
        // If no sample qualified, this is the base point unchanged, still carrying its original Y.
        return _Result;
    }

    /// <summary>
    /// 获取距离参考位置最近的导航层格子的位置
    /// </summary>
    /// <param name="_checkCenter"></param>
    /// <param name="_radius"></param>
    /// <param name="_original"></param>
    /// <param name="_maxDis"></param>
    public static Vector3 GetNearestNavGroundPosition(Vector3 _checkCenter, float _radius, Vector3 _original, float _maxDis) {
        // The sphere is swept down from height 1000, so the input Y is ignored and only Nav-layer
        // colliders within _radius of the vertical line through the X/Z can be hit.
        _checkCenter.y = MINGROUNDHEIGHT;
        RaycastHit[] hitInfoArray = Physics.SphereCastAll(_checkCenter, _radius, Vector3.down, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Nav_LayerMask);
        if (hitInfoArray == null) {
            return ERRORNEARESTNAVGROUNDPOSITION;
        }
        if (hitInfoArray.Length == 0) {
            return ERRORNEARESTNAVGROUNDPOSITION;
        }

        // Distances to _original are measured on the XZ plane only.
        Vector2 origin = Vector2.zero;
        origin.x = _original.x;
        origin.y = _original.z;
        // With a single hit the limit is inclusive: a point exactly _maxDis away is still
        // returned.
        if (hitInfoArray.Length == 1) {
            Vector3 pos = hitInfoArray[0].point;
            Vector2 vec2 = Vector2.zero;
            vec2.x = pos.x;
            vec2.y = pos.z;
            if (ArpgAUX.PositionDistanceIsLessEqual(origin, vec2, _maxDis)) {
                return pos;
            } else {
                return ERRORNEARESTNAVGROUNDPOSITION;
            }
        }

        // This tracks the smallest squared distance seen so far. Among hits within _maxDis, the one
        // kept is the nearest to _original, and on ties the first one found.
        float suitMinDistance = float.MaxValue;
        // Distance2's result is compared against this squared limit, so _maxDis of 3 gives a limit
        // of 9.
        float maxDistanceSquared = _maxDis * _maxDis;
        Vector3 retval = ERRORNEARESTNAVGROUNDPOSITION;
        for (int i = 0, count = hitInfoArray.Length; i < count; ++i) {
            Vector3 p = hitInfoArray[i].point;
            Vector2 vec2 = Vector2.zero;
            vec2.x = p.x;
            vec2.y = p.z;
            float distance = UnityAssisstant.Distance2(origin, vec2);
            if (distance > maxDistanceSquared) {
                continue;
            }
            if (distance >= suitMinDistance) {
                continue;
            } else {
                suitMinDistance = distance;
                retval = p;
            }
        }
        // Stays ERRORNEARESTNAVGROUNDPOSITION when every hit lies beyond _maxDis.
        return retval;
    }



    /// <summary>
    /// 获取距离最近的可用导航层位置(不可以随意的位于导航层的任意位置)
    /// </summary>
    /// <param name="_originPos"></param>
    /// <returns></returns>
    public static Vector3 GetNearestValidNavGroundPosition(Vector3 _originPos) {
        // Tries the nearest NavMesh point within 20 units first, then the closest mesh edge;
        // failure returns SectionCell.ERRORPOSITIONVEC3, not ERRORNEARESTNAVGROUNDPOSITION.
        NavMeshHit _navMeshHit;
        if (NavMesh.SamplePosition(_originPos, out _navMeshHit, MaxEdgeFromGroundDistance, NavigationDataDefine.NavLayer)) {
            return _navMeshHit.position;
        }
        if (NavMesh.FindClosestEdge(_originPos, out _navMeshHit, NavigationDataDefine.NavLayer)) {
            return _navMeshHit.position;
        }
        return SectionCell.ERRORPOSITIONVEC3;
    }

    /// <summary>
    /// Only samples within 4 units of the given point, with no edge search; on failure it returns
    /// false and leaves _ValidPosition as the caller passed it.
    /// </summary>
    public static bool GetClosestEdgeValidNavGroundPositionForSyncRemotePosition(float _X, float _Y, float _Z, ref Vector3 _ValidPosition) {
        NavMeshHit _navMeshHit;
        Vector3 _CheckPoint = Vector3.zero;
        _CheckPoint.x = _X;
        _CheckPoint.y = _Y;
        _CheckPoint.z = _Z;
        if (NavMesh.SamplePosition(_CheckPoint, out _navMeshHit, MaxSamplePositionDistanceForSyncRemotePosition, NavigationDataDefine.NavLayer)) {
            _ValidPosition = _navMeshHit.position;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取射线检测到的Ground层物体范围内最近的可用导航层位置
    /// </summary>
    /// <param name="_ray"></param>
    /// <returns></returns>
    public static Vector3 GetValidNavPosition(Ray _ray) {
        RaycastHit hitInfo;
        // This ray hits the Ground layer only, not Nav; the NavMesh is then sampled within 20
        // units of the hit point, then searched for its closest edge, and a missed ray also gives
        // SectionCell.ERRORPOSITIONVEC3.
        if (Physics.Raycast(_ray, out hitInfo, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Ground_LayerMask)) {
            NavMeshHit _navMeshHit;
            if (NavMesh.SamplePosition(hitInfo.point, out _navMeshHit, MaxEdgeFromGroundDistance, NavigationDataDefine.NavLayer)) {
                return _navMeshHit.position;
            }
            if (NavMesh.FindClosestEdge(hitInfo.point, out _navMeshHit, NavigationDataDefine.NavLayer)) {
                return _navMeshHit.position;
            }
            return SectionCell.ERRORPOSITIONVEC3;
        }
        return SectionCell.ERRORPOSITIONVEC3;
    }

    /// <summary>
    /// 获取射线检测到的Ground层物体上最近的可用导航层位置
    /// </summary>
    /// <param name="_sourcePos"></param>
    /// <returns></returns>
    public static Vector3 GetValidNavPosition(Vector3 _sourcePos) {
        RaycastHit hitInfo;
        Vector3 _originPos = _sourcePos;
        _originPos.y = MINGROUNDHEIGHT;
        NavMeshHit _navMeshHit;
        // Here the downward cast uses the Nav layer and the sampling radius is only 1.5. When no
        // Nav collider lies below, the edge search starts from _sourcePos with its own Y instead
        // of from a hit point.
        if (Physics.Raycast(_originPos, Vector3.down, out hitInfo, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Nav_LayerMask)) {
            if (NavMesh.SamplePosition(hitInfo.point, out _navMeshHit, MaxSamplePositionDistance, NavigationDataDefine.NavLayer)) {
                return _navMeshHit.position;
            }
            if (NavMesh.FindClosestEdge(hitInfo.point, out _navMeshHit, NavigationDataDefine.NavLayer)) {
                return _navMeshHit.position;
            }
            return SectionCell.ERRORPOSITIONVEC3;
        }
        if (NavMesh.FindClosestEdge(_sourcePos, out _navMeshHit, NavigationDataDefine.NavLayer)) {
            return _navMeshHit.position;
        }
        return SectionCell.ERRORPOSITIONVEC3;
    }

    /// <summary>
    /// 判断某个点 是不是 该区域导航层的无效位置
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static bool IsBlockNavLayerGround(float _x, float _z) {
        // Only the Nav-layer raycast decides this; the grid is not consulted, unlike
        // IsBlockNavLayerGroundWithGrid.
        return !ValidPositionNavLayerGround(_x, _z);
    }
    /// <summary>
    /// 检测瞬时点是合法位置
    /// </summary>
    /// <param name="_sourcePos"></param>
    /// <returns></returns>
    public static bool ValidPositionNavLayerGround(Vector3 _sourcePos) {
        // True whenever any Nav-layer collider lies under the X/Z, whatever the NavMesh holds
        // there; the input Y is ignored.
        RaycastHit hitInfo;
        Vector3 _originPos = _sourcePos;
        _originPos.y = MINGROUNDHEIGHT;
        return Physics.Raycast(_originPos, Vector3.down, out hitInfo, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Nav_LayerMask);
    }
    /// <summary>
    /// 检测瞬时点是合法位置
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static bool ValidPositionNavLayerGround(float _x, float _z) {
        RaycastHit hitInfo;
        Vector3 _originPos = Vector3.zero;
        _originPos.x = _x;
        _originPos.y = MINGROUNDHEIGHT;
        _originPos.z = _z;
        return Physics.Raycast(_originPos, Vector3.down, out hitInfo, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Nav_LayerMask);
    }

    /// <summary>
    /// 检测指定点是不是导航层的有效位置 若是，返回该位置导航层物体名，否则返回空字符串
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static string NavBlockMessage(float _x, float _z) {
        // Same result as GetNavGroundName: the Nav collider's object name, or an empty string when
        // nothing is below.
        RaycastHit hitInfo;
        Vector3 _originPos = Vector3.zero;
        _originPos.x = _x;
        _originPos.y = MINGROUNDHEIGHT;
        _originPos.z = _z;
        if (Physics.Raycast(_originPos, Vector3.down, out hitInfo, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Nav_LayerMask)) {
            return hitInfo.collider.gameObject.name;
        }
        return string.Empty;
    }

    /// <summary>
    /// 检测指定点是不是导航层的有效位置
    /// </summary>
    /// <param name="_sourcePos"></param>
    /// <returns></returns>
    public static bool SampleValidPosition(Vector3 _sourcePos) {
        // Stricter than ValidPositionNavLayerGround: a Nav collider must be below, the NavMesh
        // must have a point within 1 unit of the hit, and that point must lie within 0.01 of the
        // input on the XZ plane.
        RaycastHit hitInfo;
        Vector3 _originPos = _sourcePos;
        _originPos.y = MINGROUNDHEIGHT;
        if (Physics.Raycast(_originPos, Vector3.down, out hitInfo, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Nav_LayerMask)) {
            NavMeshHit _navMeshHit;
            if (NavMesh.SamplePosition(hitInfo.point, out _navMeshHit, MaxValidPositionSampleDelta, NavigationDataDefine.NavLayer)) {
                Vector2 _1 = Vector2.zero;
                _1.x = _sourcePos.x;
                _1.y = _sourcePos.z;
                Vector2 _2 = Vector2.zero;
                _2.x = _navMeshHit.position.x;
                _2.y = _navMeshHit.position.z;
                if (ArpgAUX.PositionDistanceIsLess(_1, _2, MaxValidPositionDelta)) {
                    return true;
                }
                return false;
            }
            return false;
        }
        return false;
    }
    /// <summary>
    /// 检测指定点是不是导航层的有效位置
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static bool SampleValidPosition(float _x, float _z) {
        // The same three checks as the Vector3 overload, on separate X and Z.
        RaycastHit hitInfo;
        Vector3 _originPos = Vector3.zero;
        _originPos.x = _x;
        _originPos.y = MINGROUNDHEIGHT;
        _originPos.z = _z;
        if (Physics.Raycast(_originPos, Vector3.down, out hitInfo, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Nav_LayerMask)) {
            NavMeshHit _navMeshHit;
            if (NavMesh.SamplePosition(hitInfo.point, out _navMeshHit, MaxValidPositionSampleDelta, NavigationDataDefine.NavLayer)) {
                Vector2 _1 = Vector2.zero;
                _1.x = _x;
                _1.y = _z;
                Vector2 _2 = Vector2.zero;
                _2.x = _navMeshHit.position.x;
                _2.y = _navMeshHit.position.z;
                if (ArpgAUX.PositionDistanceIsLess(_1, _2, MaxValidPositionDelta)) {
                    return true;
                }
                return false;
            }
            return false;
        }
        return false;
    }



    /// <summary>
    /// 计算寻路路径点节点
    /// </summary>
    /// <param name="_startPos"></param>
    /// <param name="_targetPos"></param>
    /// <param name="_pathNodes"></param>
    public static void CalcPath(Vector3 _startPos, Vector3 _targetPos, ref List<Vector3> _pathNodes) {
        // A null list is left alone; otherwise the caller's list is cleared first, so each early
        // return below leaves it empty.
        if (_pathNodes == null) {
            return;
        }
        _pathNodes.Clear();

        Vector2 startPos = Vector2.zero;
        startPos.x = _startPos.x;
        startPos.y = _startPos.z;
        Vector2 tarPos = Vector2.zero;
        tarPos.x = _targetPos.x;
        tarPos.y = _targetPos.z;
        //判断起始点与目标点之间的距离已经很近了
        if (ArpgAUX.PositionDistanceIsLess(startPos, tarPos, AIDecisionRuntimeContext.MOVEACTION_MINDELTA_DISTANCE)) {
            return;
        }
        //判断目标点高度是否合法
        _targetPos.y = GetNavGroundHeight(_targetPos.x, _targetPos.z);
        // A target with no Nav collider beneath it yields no nodes; otherwise the target's own Y
        // has been replaced by that surface height.
        if (_targetPos.y == ERRORGROUNDHEIGHT) {
            return;
        }
        //获取起始点高度受到有效寻路网格的限制
        NavMeshHit _navMeshHit;
        Vector3 validStartPos = _startPos;
        // If no NavMesh point lies within 1.5 units of the start, no path is built and the list
        // stays empty.
        if (NavMesh.SamplePosition(_startPos, out _navMeshHit, MaxSamplePositionDistance, NavigationDataDefine.NavLayer)) {
            validStartPos = _navMeshHit.position;
            // tarPos is reused as scratch for the snapped start, which becomes the first node only
            // when it moved farther than the minimum move distance from the original start.
            tarPos.x = validStartPos.x;
            tarPos.y = validStartPos.z;
            if (ArpgAUX.PositionDistanceIsGreater(startPos, tarPos, AIDecisionRuntimeContext.MOVEACTION_MINDELTA_DISTANCE)) {
                _pathNodes.Add(validStartPos);
            }
        } else {
            return;
        }
        //计算最终路径
        Path.ClearCorners();
        // The target is snapped to the NavMesh within 1.5 units first; partial paths are accepted
        // and only PathInvalid is rejected. If any step fails, the list may hold just the snapped
        // start.
        if (NavMesh.SamplePosition(_targetPos, out _navMeshHit, MaxSamplePositionDistance, NavigationDataDefine.NavLayer)
            && NavMesh.CalculatePath(validStartPos, _navMeshHit.position, NavigationDataDefine.NavLayer, Path)
            && Path.status != NavMeshPathStatus.PathInvalid) {
            for (int index = 0; index < Path.corners.Length; ++index) {
                tarPos.x = Path.corners[index].x;
                tarPos.y = Path.corners[index].z;
                // Each corner is kept only when it lies beyond the minimum move distance from the
                // original start on the XZ plane, so corners on or right next to the start are
                // dropped.
                if (ArpgAUX.PositionDistanceIsGreater(startPos, tarPos, AIDecisionRuntimeContext.MOVEACTION_MINDELTA_DISTANCE)) {
                    _pathNodes.Add(Path.corners[index]);
                }
            }
        }
    }
    /// <summary>
    /// 探测前方障碍物距离
    /// </summary>
    public static float DetectFrontObstacle(Vector3 _startPos, Vector3 _direction, float _maxDistance) {
        // Zero and negative distances yield float.MinValue, the same value returned when nothing
        // blocks the line.
        if (_maxDistance <= 0f) {
            return float.MinValue;// 非法探测距离（最大探测距离应为正）
        }
        // Raises distances under 0.1 to 0.1 and leaves larger ones as they are, since the upper
        // bound is twice the value; e.g. 0.04 becomes 0.1 and 5 stays 5.
        _maxDistance = Mathf.Clamp(_maxDistance, 0.1f, 2f * _maxDistance);

        // _direction is not normalized here, so the probe length is _maxDistance times its
        // magnitude.
        Vector3 _target = _startPos + _direction * _maxDistance;
        NavMeshHit _hitInfo;
        // NavMesh.Raycast returns true when the line is blocked before the target; this test uses
        // all areas rather than NavLayer, and the distance is measured from _startPos.
        if (NavMesh.Raycast(_startPos, _target, out _hitInfo, NavMesh.AllAreas)) {
            return _hitInfo.distance;
        }
        return float.MinValue;// 没有探测到障碍物
    }





    /// <summary>
    /// 得到战场区域中最大长度的轴向长度
    /// </summary>
    public static float BattleAreaMaxLenght {
        get {
            // e.g. LenghtX 120 and LenghtZ 80 give 120.
            return Mathf.Max(LenghtX, LenghtZ);
        }
    }
    /// <summary>
    /// A*寻路网格数据
    /// </summary>
    public static int[] AStarData {
        get {
            return mAStarData;
        }
        set {
            // The dynamic layer is rebuilt to match: a null or empty array leaves DynamicBlockData
            // null, otherwise a new all-zero byte array of the same length replaces it, discarding
            // any dynamic blocks set before.
            mAStarData = value;
            DynamicBlockData = null;
            if (mAStarData != null && mAStarData.Length > 0) {
                DynamicBlockData = new byte[mAStarData.Length];
            }
            if (DynamicBlockData != null) {
                for (int i = 0; i < DynamicBlockData.Length; ++i) {
                    DynamicBlockData[i] = 0;
                }
            }
        }
    }
    /// <summary>
    /// 是否已经赋值A*寻路网格
    /// </summary>
    public static bool HasAStarData {
        get {
            // Only null counts as missing grid data.
            return (mAStarData != null);
        }
    }

    /// <summary>
    /// 获取最近的导航层物体的高度
    /// </summary>
    /// <param name="_pos"></param>
    /// <returns></returns>
    public static float GetNavGroundHeightWithGrid(Vector2 _pos) {
        // The grid cell must be walkable before the Nav raycast runs; otherwise -100 comes back
        // without casting. _pos.y holds the world Z.
        if (IsValidGrid(_pos.x, _pos.y)) {
            return GetNavGroundHeight(_pos);
        }
        return ERRORGROUNDHEIGHT;
    }
    /// <summary>
    /// 获取最近的导航层物体的高度
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static float GetNavGroundHeightWithGrid(float _x, float _z) {
        // Same grid-then-raycast order, with X and Z passed separately.
        if (IsValidGrid(_x, _z)) {
            return GetNavGroundHeight(_x, _z);
        }
        return ERRORGROUNDHEIGHT;
    }

    /// <summary>
    /// 判断某个点 是不是 该区域导航层的无效位置
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static bool IsBlockNavLayerGroundWithGrid(float _x, float _z) {
        // Out-of-grid or blocked cells count as blocked without casting; inside walkable cells the
        // Nav raycast decides.
        if (IsValidGrid(_x, _z)) {
            return !ValidPositionNavLayerGround(_x, _z);
        }
        return true;
    }
    /// <summary>
    /// 检测瞬时点是合法位置
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static bool ValidPositionNavLayerGroundWithGrid(float _x, float _z) {
        // Both the grid cell and the Nav raycast must agree for the point to be valid.
        if (IsValidGrid(_x, _z)) {
            return ValidPositionNavLayerGround(_x, _z);
        }
        return false;
    }

    /// <summary>
    /// 检测指定点是不是导航层的有效位置 若是，返回该位置导航层物体名，否则返回空字符串
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static string NavBlockMessageWithGrid(float _x, float _z) {
        // A blocked or out-of-grid cell gives an empty string, the same result as a point with no
        // Nav collider below.
        if (IsBlock(_x, _z)) {
            return string.Empty;
        } else {
            RaycastHit hitInfo;
            Vector3 _originPos = Vector3.zero;
            _originPos.x = _x;
            _originPos.y = MINGROUNDHEIGHT;
            _originPos.z = _z;
            if (Physics.Raycast(_originPos, Vector3.down, out hitInfo, float.PositiveInfinity, UnityLayerAndTags.mUnityLayer_Nav_LayerMask)) {
                return hitInfo.collider.gameObject.name;
            }
            return string.Empty;
        }
    }

    /// <summary>
    /// 执行一次 距离参考位置最近的导航层网格的位置的判定计算，找到距离参考点最近的导航层位置所在的格子，
    /// 没有找到任何合法导航层位置所在的格子，就返回一个非法的格子
    /// </summary>
    /// <param name="IndicatorX"></param>
    /// <param name="IndicatorZ"></param>
    public static Grid CalcNearestValidGrid(int IndicatorX, int IndicatorZ) {
        // Searches outward from the given cell in square rings; with no grid data, or no walkable
        // cell found, this input cell is returned unchanged even if it is itself blocked.
        Grid stepper = new Grid(IndicatorX, IndicatorZ);

        if (HasAStarData) {
            // The ring count is half the longer grid side, at least 1; e.g. a 100 by 60 grid
            // searches rings 0 to 49, and a 1 by 1 grid still checks ring 0.
            int maxStep = Mathf.Clamp(Mathf.Max(AStarDataLenghtX, AStarDataLenghtZ) / 2, 1, int.MaxValue);
            // Ring 0 is the cell itself, seen by all four loops; ring s is the border of the
            // square 2s+1 cells wide. The loops walk the minimum-Z row, maximum-X column,
            // maximum-Z row and minimum-X column, so corner cells are seen twice without effect
            // because only a strictly smaller distance replaces the best.
            for (int step = 0; step < maxStep; ++step) {
                int _minX = IndicatorX - step;
                int _maxX = IndicatorX + step;
                int _minZ = IndicatorZ - step;
                int _maxZ = IndicatorZ + step;
                float _suitMaxDistance = float.MaxValue;
                Grid retval = stepper;

                for (int _X = _minX; _X <= _maxX; ++_X) {
                    // These calls pass ints, so they resolve to the index overload of IsValidGrid,
                    // which checks array bounds rather than world coordinates.
                    if (IsValidGrid(_X, _minZ)) {
                        Grid _tmpValue;
                        _tmpValue.x = _X;
                        _tmpValue.z = _minZ;
                        float tmpDistance = Grid.Distance(_tmpValue, stepper);
                        if (tmpDistance < _suitMaxDistance) {
                            _suitMaxDistance = tmpDistance;
                            retval = _tmpValue;
                        }
                    }
                }
                for (int _Z = _minZ; _Z <= _maxZ; ++_Z) {
                    if (IsValidGrid(_maxX, _Z)) {
                        Grid _tmpValue;
                        _tmpValue.x = _maxX;
                        _tmpValue.z = _Z;
                        float tmpDistance = Grid.Distance(_tmpValue, stepper);
                        if (tmpDistance < _suitMaxDistance) {
                            _suitMaxDistance = tmpDistance;
                            retval = _tmpValue;
                        }
                    }
                }
                for (int _X = _minX; _X <= _maxX; ++_X) {
                    if (IsValidGrid(_X, _maxZ)) {
                        Grid _tmpValue;
                        _tmpValue.x = _X;
                        _tmpValue.z = _maxZ;
                        float tmpDistance = Grid.Distance(_tmpValue, stepper);
                        if (tmpDistance < _suitMaxDistance) {
                            _suitMaxDistance = tmpDistance;
                            retval = _tmpValue;
                        }
                    }
                }
                for (int _Z = _minZ; _Z <= _maxZ; ++_Z) {
                    if (IsValidGrid(_minX, _Z)) {
                        Grid _tmpValue;
                        _tmpValue.x = _minX;
                        _tmpValue.z = _Z;
                        float tmpDistance = Grid.Distance(_tmpValue, stepper);
                        if (tmpDistance < _suitMaxDistance) {
                            _suitMaxDistance = tmpDistance;
                            retval = _tmpValue;
                        }
                    }
                }
                // The first ring containing any walkable cell ends the search, returning its cell
                // with the smallest Grid.Distance to the start; on equal distances the first one
                // scanned wins.
                if (_suitMaxDistance != float.MaxValue) {
                    return retval;
                }
            }
        }

        return stepper;
    }

    /// <summary>
    /// 通过格子坐标值 计算出该格子的中点位置坐标
    /// </summary>
    /// <param name="IndicatorX"></param>
    /// <param name="IndicatorZ"></param>
    /// <returns></returns>
    public static Vector2 CalcGridCenter(int IndicatorX, int IndicatorZ) {
        Vector2 retval = Vector2.zero;
        // Index times 0.3, plus LowerLeft, plus half a cell; e.g. with LowerLeft.x 10, column 3
        // spans 10.9 to 11.2 and its center is 11.05.
        retval.x = IndicatorX * ASTARDATAUNITSIZE + NavigationCommon.LowerLeft.x + ASTARDATAUNITSIZE * 0.5f;
        retval.y = IndicatorZ * ASTARDATAUNITSIZE + NavigationCommon.LowerLeft.z + ASTARDATAUNITSIZE * 0.5f;
        return retval;
    }

    /// <summary>
    /// 判断该位置是否是动态障碍格子
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static bool IsDynamicBlock(float _x, float _z) {
        // Also true when no grid data exists, because IsValidDynamicGrid then returns false.
        return !IsValidDynamicGrid(_x, _z);
    }
    /// <summary>
    /// 判断指定点是不是可用于移动的动态格子
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static bool IsValidDynamicGrid(float _x, float _z) {
        // Without grid data every point reads as dynamically blocked.
        if (!HasAStarData) {
            return false;
        }
        //先确定该点是否在有效区域内(越界的点不算动态障碍)
        if (!IsValidArea(_x, _z)) {
            return true;
        }
        int _indicatorX = 0;
        int _indicatorZ = 0;
        //获取该点在存储动态位移格子数据里的下标
        CalcGridkAxis(_x, _z, ref _indicatorX, ref _indicatorZ);
        //返回判断结果
        return _IsValidDynamicGrid(_indicatorX, _indicatorZ);
    }

    /// <summary>
    /// 判断某个点 是不是 该区域寻路数据中的障碍物 
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static bool IsBlock(float _x, float _z) {
        // Points outside the map, or any point when no grid data exists, count as blocked.
        return !IsValidGrid(_x, _z);
    }
    /// <summary>
    /// 判断指定点是不是可用于移动的格子
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    public static bool IsValidGrid(float _x, float _z) {
        if (!HasAStarData) {
            return false;
        }
        //先确定该点是否在有效区域内(如果点越界，当然判定是非法点，是障碍物)
        if (!IsValidArea(_x, _z)) {
            return false;
        }
        int _indicatorX = 0;
        int _indicatorZ = 0;
        //获取该点在存储寻路格子数据里的下标
        CalcGridkAxis(_x, _z, ref _indicatorX, ref _indicatorZ);
        //返回判断结果
        return _IsValidGrid(_indicatorX, _indicatorZ);
    }
    /// <summary>
    /// 通过格子坐标下标判断该格子是不是可用于移动的格子
    /// </summary>
    /// <param name="IndicatorX"></param>
    /// <param name="IndicatorZ"></param>
    /// <returns></returns>
    public static bool IsValidGrid(int IndicatorX, int IndicatorZ) {
        // Index overload: bounds come from the grid sizes rather than the map corners.
        if (!HasAStarData) {
            return false;
        }
        //先确定该点是否在有效区域内(如果点越界，当然判定是非法点，是障碍物)
        if (!IsValidArea(IndicatorX, IndicatorZ)) {
            return false;
        }
        //返回判断结果
        return _IsValidGrid(IndicatorX, IndicatorZ);
    }
    /// <summary>
    /// 判断指定点是否在最小区域能力之内
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <returns></returns>
    private static bool IsValidArea(float _x, float _z) {
        // Bounds are inclusive: X between UpperLeft.x and UpperRight.x, Z between LowerLeft.z and
        // UpperLeft.z; the other corner fields are not read.
        if (_x < UpperLeft.x || _x > UpperRight.x || _z < LowerLeft.z || _z > UpperLeft.z) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 通过格子坐标下标判断该格子是否在最小区域能力之内
    /// </summary>
    /// <param name="IndicatorX"></param>
    /// <param name="IndicatorZ"></param>
    /// <returns></returns>
    private static bool IsValidArea(int IndicatorX, int IndicatorZ) {
        // Valid indices run from 0 to size minus 1 on each axis.
        if (IndicatorX < 0 || IndicatorX >= AStarDataLenghtX || IndicatorZ < 0 || IndicatorZ >= AStarDataLenghtZ) {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 通过位置点获取网格数据下标，注意：与网格大小相关，不需要考虑；无论越界合法与否，都可以进行下标的计算
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <param name="IndicatorX"></param>
    /// <param name="IndicatorZ"></param>
    private static void CalcGridkAxisWithoutAreaLimit(float _x, float _z, ref int IndicatorX, ref int IndicatorZ) {
        // The int cast truncates toward zero, so an offset of -0.2 still gives index 0 while -0.5
        // gives -1, and points past the far edge give indices beyond the grid.
        IndicatorX = (int)((_x - LowerLeft.x) / ASTARDATAUNITSIZE);
        IndicatorZ = (int)((_z - LowerLeft.z) / ASTARDATAUNITSIZE);
    }
    /// <summary>
    /// 通过位置点获取网格数据下标，注意：与网格大小相关，不需要考虑
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_z"></param>
    /// <param name="IndicatorX"></param>
    /// <param name="IndicatorZ"></param>
    private static void CalcGridkAxis(float _x, float _z, ref int IndicatorX, ref int IndicatorZ) {
        // Same conversion clamped into the grid; e.g. with LowerLeft.x 10, X 10.95 gives 0.95 /
        // 0.3 = 3.17, so column 3, and any X left of LowerLeft gives 0.
        IndicatorX = Mathf.Clamp((int)((_x - LowerLeft.x) / ASTARDATAUNITSIZE), 0, AStarDataLenghtX - 1);
        IndicatorZ = Mathf.Clamp((int)((_z - LowerLeft.z) / ASTARDATAUNITSIZE), 0, AStarDataLenghtZ - 1);
    }
    /// <summary>
    /// 判断指定点是不是可用于移动的格子
    /// </summary>
    /// <param name="IndicatorX"></param>
    /// <param name="IndicatorZ"></param>
    /// <returns></returns>
    private static bool _IsValidGrid(int IndicatorX, int IndicatorZ) {
        // Cells are stored X-major: with AStarDataLenghtZ 60, cell (2, 5) is element 125. Indices
        // must already be in range and DynamicBlockData must be allocated.
        int _data = mAStarData[IndicatorX * AStarDataLenghtZ + IndicatorZ];
        int _dyData = DynamicBlockData[IndicatorX * AStarDataLenghtZ + IndicatorZ];
        // Walkable means a nonzero static value whose bits all lie inside
        // NavigationDataDefine.NavLayer and no dynamic block; if NavLayer held bits 1, 2 and 4, a
        // value of 3 would pass and 9 would fail.
        return _data != 0 && (_data & NavigationDataDefine.NavLayer) == _data && _dyData == 0;
    }
    /// <summary>
    /// 判断指定点是否是动态障碍格子
    /// </summary>
    /// <param name="IndicatorX"></param>
    /// <param name="IndicatorZ"></param>
    /// <returns></returns>
    private static bool _IsValidDynamicGrid(int IndicatorX, int IndicatorZ) {
        // Reads only the dynamic byte at the same X-major index; the static cell value is not
        // checked.
        int _dyData = DynamicBlockData[IndicatorX * AStarDataLenghtZ + IndicatorZ];
        return _dyData == 0;
    }
}
