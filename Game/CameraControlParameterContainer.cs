/*
 * Keeps static registries of camera zones and, each time the camera is computed, bends a base
 * camera offset, look-at and field of view toward zone-specific values. Components register scene
 * zones into a list, filtered later by group activity and rider mode, and named boss cameras into
 * a dictionary, where the first registration of a name wins. BindBossCamera moves a boss entry
 * into the active list, and SyncBossPosition and SetBossRadius update it. UnbindBossCamera or
 * TerminateBossCamera take it out again, the first only after a delay enforced in Update.
 * CalcCameraParameter tries the nearest active boss first and falls back to the nearest scene
 * zone, with distances measured on the XZ plane. All data is static, so it outlives instances and
 * is wiped by Clean when the component is disabled or destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraControlParameterContainer : MonoBehaviour
{
    /// <summary>
    /// Bounds for BossRadius as fractions of the inner part of the range, Range * (1 -
    /// BossCameraTranFactor); see the Radius setter.
    /// </summary>
    public static readonly float BossRadiusMinValueFactor = 0.05f;
    public static readonly float BossRadiusMaxValueFactor = 0.5f;
    /// <summary>
    /// Seconds an unbound boss camera stays active before Update removes it; compared against
    /// differences of Time.time.
    /// </summary>
    public static readonly float BossCameraUnbindDelayTimeLenght = 1.5f;

    /// <summary>
    /// One registered scene zone, built by RegisterSceneCameraControlParamter from a
    /// CameraControlParameter component.
    /// </summary>
    public class SceneCameraParameterData
    {
        public int GroupID;

        /// <summary>
        /// Zones with a group above zero start inactive on registration; _CalcSceneCameraParameter
        /// skips inactive zones.
        /// </summary>
        public bool IsActived = true;

        /// <summary>
        /// A zone applies only when this matches cCharacterManager.LocalPlayerEquipRiderMode.
        /// </summary>
        public bool EquipRiderMode;

        /// <summary>
        /// Horizontal position only: x holds world x and y holds world z.
        /// </summary>
        public Vector2 Position = Vector2.zero;

        public Vector3 CameraRelativelyPosition = Vector3.zero;

        public Vector3 CameraRelativelyLookAt = Vector3.zero;

        public float CameraFov = 45.0f;

        /// <summary>
        /// Radius of influence in world units, clamped to 1–1000 on registration.
        /// </summary>
        public float Range = 20.0f;


        /// <summary>
        /// Optional; when set it is sampled at (1 - factor) * CurveLenght, so its time axis runs
        /// from the zone edge at 0 to the centre at CurveLenght.
        /// </summary>
        public AnimationCurve Curve;

        public float CurveLenght;

        public bool HasCurve { get { return Curve != null; } }
    }

    /// <summary>
    /// One named boss camera: offsets and field of view interpolated between a start set, used at
    /// the outer range, and an end set, used at the boss radius, plus runtime binding state.
    /// </summary>
    public class BossCameraParameterData
    {
        public string BossCameraName = string.Empty;

        /// <summary>
        /// Boss position on the XZ plane, updated by SyncBossPosition.
        /// </summary>
        public Vector2 BossPosition = Vector2.zero;

        /// <summary>
        /// Fraction of the range, counted from its outer edge, used to blend back to the base
        /// camera; with 0.1 the band from factor 0.9 to 1 is the blend zone.
        /// </summary>
        public float BossCameraTranFactor = 0.1f;

        public float CameraRelativelyStartPositionDistance = 7.2f;

        public float CameraRelativelyStartPositionHeight = 6.1f;

        public float CameraRelativelyStartLookAtDistance = 0.0f;

        public float CameraRelativelyStartLookAtHeight = 0.7f;

        public float CameraStartFov = 45.0f;

        public float CameraRelativelyEndPositionDistance = 7.2f;

        public float CameraRelativelyEndPositionHeight = 6.1f;

        public float CameraRelativelyEndLookAtDistance = 0.0f;

        public float CameraRelativelyEndLookAtHeight = 0.7f;

        public float CameraEndFov = 45.0f;

        public float Range = 30.0f;

        public float BossRadius = 1.0f;

        /// <summary>
        /// float.MaxValue means no unbind is pending; otherwise it holds the Time.time at which
        /// UnbindBossCamera was called.
        /// </summary>
        public float UnbindTime = float.MaxValue;

        public AnimationCurve Curve;

        public float CurveLenght;

        /// <summary>
        /// Id of the bound character, 0 when none.
        /// </summary>
        public ulong BindBossID;

        public bool HasCurve { get { return Curve != null; } }

        /// <summary>
        /// Clamps the boss radius into a window of the inner range; with Range 30 and
        /// BossCameraTranFactor 0.1 the inner range is 27, so any value lands in 1.35 to 13.5.
        /// Range and BossCameraTranFactor must already hold their final values.
        /// </summary>
        public float Radius
        { set { BossRadius = Mathf.Clamp(value, Range * (1.0f - BossCameraTranFactor) * BossRadiusMinValueFactor, Range * (1.0f - BossCameraTranFactor) * BossRadiusMaxValueFactor); } }
    }

    /// <summary>
    /// All registered scene zones in registration order; at equal distance the earlier zone wins,
    /// because the search uses a strict less-than.
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    private static List<SceneCameraParameterData> mSceneCameraParameters = new List<SceneCameraParameterData>();

    /// <summary>
    /// Boss cameras by name; a repeated name is ignored on registration.
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    private static Dictionary<string, BossCameraParameterData> mBossCameraParameters = new Dictionary<string, BossCameraParameterData>();

    /// <summary>
    /// Boss cameras currently in effect, a subset of the dictionary's values, added by binding and
    /// removed by TerminateBossCamera or by Update after an unbind delay.
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    private static List<BossCameraParameterData> mActivedBossCameraParameters = new List<BossCameraParameterData>();

    public static bool EnableBossCameraProcess = true;

    /// <summary>
    /// Writes the relative camera position, look-at and FOV to use, plus a possibly adjusted player
    /// position in _calcPos; returns true only when a boss camera took effect. While the victory
    /// movie plays, base values pass through unchanged and no zone applies.
    /// </summary>
    public static bool CalcCameraParameter(Vector3 _originalPos, Vector3 _cameraRelativelyBasePosition, Vector3 _cameraRelativelyBaseLookAt, float _baseFov, Vector3 _cameraRelativelyCurrentPosition, Vector3 _cameraRelativelyCurrentLookAt, float _currentFov, ref Vector3 _cameraRelativelyCalcPosition, ref Vector3 _cameraRelativelyCalcLookAt, ref float _calcFov, ref Vector3 _calcPos)
    {
        _calcPos = _originalPos;

        if (cMainCameraManager.VictoryMovieIsProcess)
        {
            _cameraRelativelyCalcPosition = _cameraRelativelyBasePosition;

            _cameraRelativelyCalcLookAt = _cameraRelativelyBaseLookAt;

            _calcFov = _baseFov;

            return false;
        }

        // Boss cameras take priority; a scene zone is only considered when no active boss is in
        // range, and even then the result reports false.
        if (!_CalcBossCameraParameter(_originalPos, _cameraRelativelyBasePosition, _cameraRelativelyBaseLookAt, _baseFov, _cameraRelativelyCurrentPosition, _cameraRelativelyCurrentLookAt, _currentFov, ref _cameraRelativelyCalcPosition, ref _cameraRelativelyCalcLookAt, ref _calcFov, ref _calcPos))
        {
            _CalcSceneCameraParameter(_originalPos, _cameraRelativelyBasePosition, _cameraRelativelyBaseLookAt, _baseFov, ref _cameraRelativelyCalcPosition, ref _cameraRelativelyCalcLookAt, ref _calcFov);

            return false;
        }

        return true;
    }

    /// <summary>
    /// Turns on every registered zone in the group; nothing changes when none match.
    /// </summary>
    public static void ActivedSceneCameraParameterGroup(int _group)
    {
        if (mSceneCameraParameters.Count > 0)
        {
            for(int i=0; i<mSceneCameraParameters.Count; ++i)
            {
                if (mSceneCameraParameters[i].GroupID == _group)
                {
                    mSceneCameraParameters[i].IsActived = true;
                }
            }
        }
    }

    /// <summary>
    /// Turns off every zone in the group, including zones of group 0 if 0 is passed.
    /// </summary>
    public static void DectivedSceneCameraParameterGroup(int _group)
    {
        if (mSceneCameraParameters.Count > 0)
        {
            for (int i = 0; i < mSceneCameraParameters.Count; ++i)
            {
                if (mSceneCameraParameters[i].GroupID == _group)
                {
                    mSceneCameraParameters[i].IsActived = false;
                }
            }
        }
    }

    /// <summary>
    /// Binds only when the id resolves to an enemy character and the name is registered; the
    /// container entry is activated before the character is told its camera name.
    /// </summary>
    public static void BindBossCamera(ulong _bossID, string _bossCameraName)
    {
        iCharacterControllerBaseInterface boss = cCharacterManager.GetEnemyCharacter(_bossID);

        if (boss == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(_bossCameraName))
        {
            return;
        }

        if (!ValidBossCameraParameter(_bossCameraName))
        {
            return;
        }

        _BindBossCamera(_bossCameraName, _bossID);

        boss.BindBossCameraParameter(_bossCameraName);
    }

    private static void _BindBossCamera(string _bossCameraName, ulong _bossID)
    {
        _BindBossCameraControlParameter(_bossCameraName, _bossID);
    }

    /// <summary>
    /// Does not deactivate at once: it stamps UnbindTime, and Update removes the entry once
    /// BossCameraUnbindDelayTimeLenght seconds have passed, unless a rebind clears the stamp first.
    /// </summary>
    public static void UnbindBossCamera(string _bossCameraName)
    {
        _UnbindBossCameraControlParameter(_bossCameraName);
    }

    /// <summary>
    /// Removes the boss camera from the active list immediately, unlike UnbindBossCamera.
    /// </summary>
    public static void TerminateBossCamera(string _bossCameraName)
    {
        _TerminateBossCameraControlParameter(_bossCameraName);
    }

    /// <summary>
    /// Only x and z of the position are kept; works on any registered camera, active or not.
    /// </summary>
    public static void SyncBossPosition(string _bossCameraName, Vector3 _Position)
    {
        _SyncBossPosition(_bossCameraName, _Position);
    }

    /// <summary>
    /// The value passes through the Radius setter's clamp.
    /// </summary>
    public static void SetBossRadius(string _bossCameraName, float _radius)
    {
        _SetBossRadius(_bossCameraName, _radius);
    }

    public static bool ValidBossCameraParameter(string _bossCameraName)
    {
        if (string.IsNullOrEmpty(_bossCameraName))
        {
            return false;
        }

        return mBossCameraParameters.ContainsKey(_bossCameraName);
    }

    /// <summary>
    /// Instance method that writes to the shared static list; a null parameter is ignored, and
    /// every call adds a new zone, even for the same component.
    /// </summary>
    public void RegisterSceneCameraControlParamter(CameraControlParameter _parameter)
    {
        if (_parameter == null)
        {
            return;
        }

        SceneCameraParameterData spd = new SceneCameraParameterData();

        spd.GroupID = _parameter.GroupID;

        // Grouped zones wait for ActivedSceneCameraParameterGroup; group 0 or below is live
        // immediately.
        if (spd.GroupID > 0)
        {
            spd.IsActived = false;
        }
        else
        {
            spd.IsActived = true;
        }

        spd.EquipRiderMode = _parameter.EquipRiderMode;

        // The horizontal position is captured once here; moving the component later does not move
        // the zone.
        spd.Position.x = _parameter.transform.position.x;

        spd.Position.y = _parameter.transform.position.z;

        spd.CameraRelativelyPosition = _parameter.CameraRelativelyPosition;

        spd.CameraRelativelyLookAt = _parameter.CameraRelativelyLookAt;

        // Out-of-range values are clamped, not rejected.
        spd.CameraFov = Mathf.Clamp(_parameter.CameraFov, 5.0f, 180.0f);

        spd.Range = Mathf.Clamp(_parameter.Range, 1.0f, 1000.0f);

        if (_parameter.HasCurve)
        {
            spd.Curve = _parameter.Curve;

            spd.CurveLenght = _parameter.CurveLenght;
        }
        else
        {
            spd.Curve = null;
        }

        mSceneCameraParameters.Add(spd);
    }

    /// <summary>
    /// Later registrations with an already used name are dropped silently.
    /// </summary>
    public void RegisterBossCameraControlParamter(BossCameraControlParameter _parameter)
    {
        if (_parameter == null)
        {
            return;
        }

        if (mBossCameraParameters.ContainsKey(_parameter.BossCameraName))
        {
            return;
        }

        BossCameraParameterData bcpd = new BossCameraParameterData();

        bcpd.BossCameraName = _parameter.BossCameraName;

        bcpd.BossCameraTranFactor = _parameter.BossCameraTranFactor;

        bcpd.CameraRelativelyStartPositionDistance = _parameter.CameraRelativelyStartPositionDistance;

        bcpd.CameraRelativelyStartPositionHeight = _parameter.CameraRelativelyStartPositionHeight;

        bcpd.CameraRelativelyStartLookAtDistance = _parameter.CameraRelativelyStartLookAtDistance;

        bcpd.CameraRelativelyStartLookAtHeight = _parameter.CameraRelativelyStartLookAtHeight;

        bcpd.CameraStartFov = _parameter.CameraStartFov;

        bcpd.CameraRelativelyEndPositionDistance = _parameter.CameraRelativelyEndPositionDistance;

        bcpd.CameraRelativelyEndPositionHeight = _parameter.CameraRelativelyEndPositionHeight;

        bcpd.CameraRelativelyEndLookAtDistance = _parameter.CameraRelativelyEndLookAtDistance;

        bcpd.CameraRelativelyEndLookAtHeight = _parameter.CameraRelativelyEndLookAtHeight;

        bcpd.CameraEndFov = _parameter.CameraEndFov;

        // Range is set before Radius because the Radius setter clamps against Range and
        // BossCameraTranFactor.
        bcpd.Range = _parameter.CameraRange;

        bcpd.Radius = _parameter.BossRadius;

        if (_parameter.HasCurve)
        {
            bcpd.Curve = _parameter.Curve;

            bcpd.CurveLenght = _parameter.CurveLenght;
        }
        else
        {
            bcpd.Curve = null;
        }

        mBossCameraParameters.Add(bcpd.BossCameraName, bcpd);
    }

    /// <summary>
    /// Picks the nearest active boss within its Range, measured on the XZ plane from _originalPos,
    /// and bends the base camera toward boss-relative offsets; outputs start as base values, so
    /// returning false leaves them unchanged.
    /// </summary>
    public static bool _CalcBossCameraParameter(Vector3 _originalPos, Vector3 _cameraRelativelyBasePosition, Vector3 _cameraRelativelyBaseLookAt, float _baseFov, Vector3 _cameraRelativelyCurrentPosition, Vector3 _cameraRelativelyCurrentLookAt, float _currentFov, ref Vector3 _cameraRelativelyCalcPosition, ref Vector3 _cameraRelativelyCalcLookAt, ref float _calcFov, ref Vector3 _calcPos)
    {
        _cameraRelativelyCalcPosition = _cameraRelativelyBasePosition;

        _cameraRelativelyCalcLookAt = _cameraRelativelyBaseLookAt;

        _calcFov = _baseFov;

        _calcPos = _originalPos;

        bool r = false;

        if (mActivedBossCameraParameters.Count == 0)
        {
            return r;
        }

        Vector2 pos = Vector2.zero;

        pos.x = _originalPos.x; pos.y = _originalPos.z;

        Vector2 bpos = Vector2.zero;

        float dis = float.MaxValue;

        BossCameraParameterData bestBCPD = null;

        for (int i = 0; i < mActivedBossCameraParameters.Count; ++i)
        {
            BossCameraParameterData bcpd = mActivedBossCameraParameters[i];

            // The Distance2 result is compared with the squared range and square-rooted only after
            // the search, so it is used as a squared distance.
            float srange = bcpd.Range * bcpd.Range;

            bpos = bcpd.BossPosition;

            float sdis = UnityAssisstant.Distance2(pos, bpos);

            if (sdis < srange && sdis < dis)
            {
                bestBCPD = bcpd;

                dis = sdis;
            }
        }

        // No active boss is in range; outputs stay at base values.
        if (bestBCPD == null)
        {
            return r;
        }

        r = true;

        dis = Mathf.Sqrt(dis);

        // Within 0.02 of the boss centre the current camera values are kept as they are, and no
        // direction is computed.
        if (dis <= 0.02f)
        {
            _cameraRelativelyCalcPosition = _cameraRelativelyCurrentPosition;

            _cameraRelativelyCalcLookAt = _cameraRelativelyCurrentLookAt;

            _calcFov = _currentFov;

            return r;
        }

        Vector3 cptar = Vector3.zero;

        // Boss position lifted to the player's height so the direction below stays horizontal.
        cptar.x = bestBCPD.BossPosition.x; cptar.y = _originalPos.y; cptar.z = bestBCPD.BossPosition.y;

        // Unit direction from boss to player; the camera offset goes along it and the look-at
        // offset against it.
        Vector3 cpdir = (_originalPos - cptar).normalized;

        // Inside the boss radius the player position is pushed out onto the radius along cpdir,
        // and the distance is treated as exactly the radius.
        if (dis < bestBCPD.BossRadius)
        {
            dis = bestBCPD.BossRadius;

            _calcPos = cptar + cpdir * bestBCPD.BossRadius;
        }

        // 0 at the boss radius, 1 at the range edge; with Range 30, BossRadius 1 and distance
        // 15.5, factor is 0.5.
        float factor = (dis - bestBCPD.BossRadius) / (bestBCPD.Range - bestBCPD.BossRadius);

        float tdis = bestBCPD.CameraRelativelyStartPositionDistance;

        float thei = bestBCPD.CameraRelativelyStartPositionHeight;

        float ldis = bestBCPD.CameraRelativelyStartLookAtDistance;

        float lhei = bestBCPD.CameraRelativelyStartLookAtHeight;

        float fov = bestBCPD.CameraStartFov;

        // With a curve, the curve is sampled at (1 - factor) * CurveLenght and clamped to 0–1 as
        // the start-to-end weight; without one, a linear weight gives end values at the radius and
        // start values at the range edge. Each quantity is interpolated only when its start and
        // end differ.
        if (bestBCPD.HasCurve)
        {
            if (bestBCPD.CameraRelativelyStartPositionDistance != bestBCPD.CameraRelativelyEndPositionDistance)
            {
                tdis = Mathf.Lerp(bestBCPD.CameraRelativelyStartPositionDistance, bestBCPD.CameraRelativelyEndPositionDistance, Mathf.Clamp(bestBCPD.Curve.Evaluate((1.0f - factor) * bestBCPD.CurveLenght), 0.0f, 1.0f));
            }

            if(bestBCPD.CameraRelativelyStartPositionHeight != bestBCPD.CameraRelativelyEndPositionHeight)
            {
                thei = Mathf.Lerp(bestBCPD.CameraRelativelyStartPositionHeight, bestBCPD.CameraRelativelyEndPositionHeight, Mathf.Clamp(bestBCPD.Curve.Evaluate((1.0f - factor) * bestBCPD.CurveLenght), 0.0f, 1.0f));
            }

            if(bestBCPD.CameraRelativelyStartLookAtDistance != bestBCPD.CameraRelativelyEndLookAtDistance)
            {
                ldis = Mathf.Lerp(bestBCPD.CameraRelativelyStartLookAtDistance, bestBCPD.CameraRelativelyEndLookAtDistance, Mathf.Clamp(bestBCPD.Curve.Evaluate((1.0f - factor) * bestBCPD.CurveLenght),0.0f, 1.0f));
            }

            if (bestBCPD.CameraRelativelyStartLookAtHeight != bestBCPD.CameraRelativelyEndLookAtHeight)
            {
                lhei = Mathf.Lerp(bestBCPD.CameraRelativelyStartLookAtHeight, bestBCPD.CameraRelativelyEndLookAtHeight, Mathf.Clamp(bestBCPD.Curve.Evaluate((1.0f - factor) * bestBCPD.CurveLenght), 0.0f, 1.0f));
            }

            if(bestBCPD.CameraStartFov != bestBCPD.CameraEndFov)
            {
                fov = Mathf.Lerp(bestBCPD.CameraStartFov, bestBCPD.CameraEndFov, Mathf.Clamp(bestBCPD.Curve.Evaluate((1.0f - factor) * bestBCPD.CurveLenght), 0.0f, 1.0f));
            }
        }
        else
        {
            if (bestBCPD.CameraRelativelyStartPositionDistance != bestBCPD.CameraRelativelyEndPositionDistance)
            {
                tdis = Mathf.Lerp(bestBCPD.CameraRelativelyEndPositionDistance, bestBCPD.CameraRelativelyStartPositionDistance, factor);
            }

            if(bestBCPD.CameraRelativelyStartPositionHeight != bestBCPD.CameraRelativelyEndPositionHeight)
            {
                thei = Mathf.Lerp(bestBCPD.CameraRelativelyEndPositionHeight, bestBCPD.CameraRelativelyStartPositionHeight, factor);
            }

            if(bestBCPD.CameraRelativelyStartLookAtDistance != bestBCPD.CameraRelativelyEndLookAtDistance)
            {
                ldis = Mathf.Lerp(bestBCPD.CameraRelativelyEndLookAtDistance, bestBCPD.CameraRelativelyStartLookAtDistance, factor);
            }

            if (bestBCPD.CameraRelativelyStartLookAtHeight != bestBCPD.CameraRelativelyEndLookAtHeight)
            {
                lhei = Mathf.Lerp(bestBCPD.CameraRelativelyEndLookAtHeight, bestBCPD.CameraRelativelyStartLookAtHeight, factor);
            }

            if(bestBCPD.CameraStartFov != bestBCPD.CameraEndFov)
            {
                fov = Mathf.Lerp(bestBCPD.CameraEndFov, bestBCPD.CameraStartFov, factor);
            }
        }

        // The camera offset lies cpdir * tdis horizontally at height thei, on the player's side
        // away from the boss.
        Vector3 tposoffset = cpdir * tdis;

        tposoffset.y = thei;

        // The look-at offset points toward the boss by ldis at height lhei.
        Vector3 lposoffset = -cpdir * ldis;

        lposoffset.y = lhei;

        // Blend weight toward the base is Clamp(factor - (1 - tran), 0, 1) / tran; with tran 0.1,
        // a factor of 0.9 or less gives 0 (full boss view), 0.95 gives 0.5 and 1 gives 1 (base
        // view).
        if (_cameraRelativelyBasePosition != tposoffset)
        {
            _cameraRelativelyCalcPosition = Vector3.Lerp(tposoffset, _cameraRelativelyBasePosition, Mathf.Clamp(factor - (1.0f - bestBCPD.BossCameraTranFactor), 0.0f, 1.0f) / bestBCPD.BossCameraTranFactor);
        }

        if(_cameraRelativelyBaseLookAt != lposoffset)
        {
            _cameraRelativelyCalcLookAt = Vector3.Lerp(lposoffset, _cameraRelativelyBaseLookAt, Mathf.Clamp(factor - (1.0f - bestBCPD.BossCameraTranFactor), 0.0f, 1.0f) / bestBCPD.BossCameraTranFactor);
        }

        if (_baseFov != fov)
        {
            _calcFov = Mathf.Lerp(fov, _baseFov, Mathf.Clamp(factor - (1.0f - bestBCPD.BossCameraTranFactor), 0.0f, 1.0f) / bestBCPD.BossCameraTranFactor);
        }

        return r;
    }

    /// <summary>
    /// Same nearest-within-range search as the boss case, over scene zones, skipping inactive zones
    /// and those whose rider mode differs from the local player's; the player position is not
    /// changed here.
    /// </summary>
    private static bool _CalcSceneCameraParameter(Vector3 _calcPos, Vector3 _cameraRelativelyBasePosition, Vector3 _cameraRelativelyBaseLookAt, float _baseFov, ref Vector3 _cameraRelativelyCalcPosition, ref Vector3 _cameraRelativelycalcLookAt, ref float _calcFov)
    {
        _cameraRelativelyCalcPosition = _cameraRelativelyBasePosition;

        _cameraRelativelycalcLookAt = _cameraRelativelyBaseLookAt;

        _calcFov = _baseFov;

        bool r = false;

        if (mSceneCameraParameters.Count == 0)
        {
            return r;
        }

        Vector2 pos = Vector2.zero;

        pos.x = _calcPos.x; pos.y = _calcPos.z;

        Vector2 bpos = Vector2.zero;

        float dis = float.MaxValue;

        SceneCameraParameterData bestSCPD = null;

        for (int i = 0; i < mSceneCameraParameters.Count; ++i)
        {
            SceneCameraParameterData scpd = mSceneCameraParameters[i];

            if (!scpd.IsActived)
            {
                continue;
            }

            if (scpd.EquipRiderMode != cCharacterManager.LocalPlayerEquipRiderMode)
            {
                continue;
            }

            float srange = scpd.Range * scpd.Range;

            bpos = scpd.Position;

            float sdis = UnityAssisstant.Distance2(pos, bpos);

            if (sdis < srange && sdis < dis)
            {
                bestSCPD = scpd;

                dis = sdis;
            }
        }

        if (bestSCPD == null)
        {
            return r;
        }

        r = true;

        dis = Mathf.Sqrt(dis);

        // 0 at the zone centre, 1 at its edge; with Range 20 and distance 5, factor is 0.25.
        float factor = dis / bestSCPD.Range;

        // A curve weight of 1 means full zone values; without a curve the weight is linear, with
        // zone values at the centre fading to base at the edge, so factor 0.25 gives 75% zone and
        // 25% base.
        if (bestSCPD.HasCurve)
        {
            if (_cameraRelativelyBasePosition != bestSCPD.CameraRelativelyPosition)
            {
                _cameraRelativelyCalcPosition = Vector3.Lerp(_cameraRelativelyBasePosition, bestSCPD.CameraRelativelyPosition, Mathf.Clamp(bestSCPD.Curve.Evaluate((1.0f - factor) * bestSCPD.CurveLenght), 0.0f, 1.0f));
            }

            if(_cameraRelativelyBaseLookAt != bestSCPD.CameraRelativelyLookAt)
            {
                _cameraRelativelycalcLookAt = Vector3.Lerp(_cameraRelativelyBaseLookAt, bestSCPD.CameraRelativelyLookAt, Mathf.Clamp(bestSCPD.Curve.Evaluate((1.0f - factor) * bestSCPD.CurveLenght), 0.0f, 1.0f));
            }

            if (_baseFov != bestSCPD.CameraFov)
            {
                _calcFov = Mathf.Lerp(_baseFov, bestSCPD.CameraFov, Mathf.Clamp(bestSCPD.Curve.Evaluate((1.0f - factor) * bestSCPD.CurveLenght), 0.0f, 1.0f));
            }
        }
        else
        {
            if (_cameraRelativelyBasePosition != bestSCPD.CameraRelativelyPosition)
            {
                _cameraRelativelyCalcPosition = Vector3.Lerp(bestSCPD.CameraRelativelyPosition, _cameraRelativelyBasePosition, factor);
            }

            if(_cameraRelativelyBaseLookAt != bestSCPD.CameraRelativelyLookAt)
            {
                _cameraRelativelycalcLookAt = Vector3.Lerp(bestSCPD.CameraRelativelyLookAt, _cameraRelativelyBaseLookAt, factor);
            }

            if (_baseFov != bestSCPD.CameraFov)
            {
                _calcFov = Mathf.Lerp(bestSCPD.CameraFov, _baseFov, factor);
            }
        }

        return r;
    }

    /// <summary>
    /// Unknown or empty names are ignored; an entry that is not yet active is reset and appended to
    /// the active list.
    /// </summary>
    private static void _BindBossCameraControlParameter(string _cameraName, ulong _bossID)
    {
        if (string.IsNullOrEmpty(_cameraName))
        {
            return;
        }

        if (mBossCameraParameters.ContainsKey(_cameraName))
        {
            BossCameraParameterData bcpd = mBossCameraParameters[_cameraName];

            // Rebinding an active camera refreshes the bound boss and clears a pending unbind
            // time.
            if (mActivedBossCameraParameters.Contains(bcpd))
            {
                bcpd.UnbindTime = float.MaxValue;

                bcpd.BindBossID = _bossID;

                return;
            }

            bcpd.UnbindTime = float.MaxValue;

            bcpd.BindBossID = _bossID;

            // Appended at the end; list order only matters for ties in the nearest search.
            mActivedBossCameraParameters.Add(bcpd);
        }
    }

    /// <summary>
    /// Only active entries are stamped, and they keep affecting the camera until Update removes
    /// them.
    /// </summary>
    private static void _UnbindBossCameraControlParameter(string _cameraName)
    {
        if (string.IsNullOrEmpty(_cameraName))
        {
            return;
        }

        if (mBossCameraParameters.ContainsKey(_cameraName))
        {
            BossCameraParameterData bcpd = mBossCameraParameters[_cameraName];

            if (mActivedBossCameraParameters.Contains(bcpd))
            {
                // Update measures the unbind delay from this stamp.
                bcpd.UnbindTime = Time.time;

                bcpd.BindBossID = 0u;
            }
        }
    }

    private static void _TerminateBossCameraControlParameter(string _cameraName)
    {
        if (string.IsNullOrEmpty(_cameraName))
        {
            return;
        }

        if (mBossCameraParameters.ContainsKey(_cameraName))
        {
            BossCameraParameterData bcpd = mBossCameraParameters[_cameraName];

            if (mActivedBossCameraParameters.Contains(bcpd))
            {
                // Looked up across all character groups; a missing character is skipped, and the
                // entry is still removed.
                iCharacterControllerBaseInterface ccb = cCharacterManager.GetCharacterInAllGroup(bcpd.BindBossID);

                if (ccb != null)
                {
                    ccb.TerminateBossCameraParameter();
                }

                bcpd.BindBossID = 0u;

                mActivedBossCameraParameters.Remove(bcpd);
            }
        }
    }

    private static void _SyncBossPosition(string _cameraName, Vector3 _pos)
    {
        BossCameraParameterData bcpd = GetBossCamera(_cameraName);

        if (bcpd != null)
        {
            bcpd.BossPosition.x = _pos.x; bcpd.BossPosition.y = _pos.z;
        }
    }

    private static void _SetBossRadius(string _cameraName, float _radius)
    {
        BossCameraParameterData bcpd = GetBossCamera(_cameraName);

        if (bcpd != null)
        {
            bcpd.Radius = _radius;
        }
    }

    /// <summary>
    /// One-entry lookup cache for GetBossCamera, reset by Clean; dictionary entries are never
    /// replaced after registration, so a cached hit stays valid until then.
    /// </summary>
    private static string mLastBossCameraName = string.Empty;

    private static BossCameraParameterData mLastBossCameraControlParameter = null;

    /// <summary>
    /// Returns the cached entry when the name matches the last lookup, otherwise reads the
    /// dictionary and caches only hits; returns null for empty or unknown names.
    /// </summary>
    private static BossCameraParameterData GetBossCamera(string _bossCameraName)
    {
        if (string.IsNullOrEmpty(_bossCameraName))
        {
            return null;
        }

        if (mLastBossCameraName == _bossCameraName)
        {
            return mLastBossCameraControlParameter;
        }

        if (mBossCameraParameters.ContainsKey(_bossCameraName))
        {
            mLastBossCameraName = _bossCameraName;

            mLastBossCameraControlParameter = mBossCameraParameters[_bossCameraName];

            return mLastBossCameraControlParameter;
        }

        return null;
    }

    protected static CameraControlParameterContainer mInstance = null;

    /// <summary>
    /// Lazily creates a host GameObject carrying this component when no instance is set.
    /// </summary>
    public static CameraControlParameterContainer Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameObject("[CPCCONTAINER]", typeof(CameraControlParameterContainer)).GetComponent<CameraControlParameterContainer>();
            }

            return mInstance;
        }
    }

    /// <summary>
    /// The first instance to wake claims mInstance; later instances leave it untouched but still
    /// run Update.
    /// </summary>
    void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    /// <summary>
    /// Disabling wipes all static registrations, not just those from this instance, and forgets the
    /// singleton.
    /// </summary>
    void OnDisable()
    {
        Clean();

        mInstance = null;
    }

    void OnDestroy()
    {
        Clean();

        mInstance = null;
    }

	/// <summary>
	/// Runs only while this component is enabled, so pending unbinds are not expired otherwise.
	/// </summary>
	void Update ()
    {
        if (mActivedBossCameraParameters.Count > 0)
        {
            for (int i = 0; i < mActivedBossCameraParameters.Count; ++i)
            {
                var bcpd = mActivedBossCameraParameters[i];

                if (bcpd.UnbindTime != float.MaxValue && Time.time - bcpd.UnbindTime > BossCameraUnbindDelayTimeLenght)
                {
                    mActivedBossCameraParameters.Remove(bcpd);

                    // Resets the marker so the entry holds no pending unbind after removal.
                    bcpd.UnbindTime = float.MaxValue;
                }
            }
        }
    }

    /// <summary>
    /// Drops curve references and empties every registry and the lookup cache; zones and boss
    /// cameras must be registered again afterward.
    /// </summary>
    public static void Clean()
    {
        if (mSceneCameraParameters.Count > 0)
        {
            foreach (var spd in mSceneCameraParameters)
            {
                spd.Curve = null;
            }

            mSceneCameraParameters.Clear();
        }

        if (mBossCameraParameters.Count > 0)
        {
            foreach (var bcpd in mBossCameraParameters)
            {
                bcpd.Value.Curve = null;
            }

            mBossCameraParameters.Clear();
        }

        if (mActivedBossCameraParameters.Count > 0)
        {
            mActivedBossCameraParameters.Clear();
        }

        mLastBossCameraName = string.Empty;
        mLastBossCameraControlParameter = null;
    }

    /// <summary>
    /// Empty body; the static fields are initialized where they are declared.
    /// </summary>
    public static void Init()
    {

    }
}
