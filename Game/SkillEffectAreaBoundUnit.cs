/*
 * Pooled circular barrier on the ground plane, using world X and Z as the 2D axes. Each
 * TickProcess walks the battle character list and skips unavailable or static characters. It keeps
 * registered roles inside the circle and pushes every other role out to its rim, leaving height
 * untouched. Roles are registered by ID in a list mirrored by a dictionary for quick lookup.
 * Timing properties decide TimeOut, and Reset restores every field for reuse from
 * SimpleObjectPoolManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillEffectAreaBoundUnit : iSimpleManagedObjectInterface
{

    ulong mMasterID = 0UL;
    float mBoundKeepTime;
    public float mRadius ;
    uint mUniqueID = SkillEffectAreaBoundManager.ErrorBoundUintUniqueID;
    bool mExcludeSelf = true;
    List<ulong> BoundRoles = new List<ulong>();
    Dictionary<ulong, ulong> BoundRolesDict = new Dictionary<ulong, ulong>();
    float mBoundStartTime = float.MaxValue;
    public Vector2 Center = Vector2.zero;

    public void TickProcess()
    {

        // An empty battle list ends the tick at once.
        List<iCharacterControllerBaseInterface> _netAllRoles = cCharacterManager.BattleAll;
        if (_netAllRoles.Count == 0)
        {
            return;
        }
        for (int _i = 0; _i < _netAllRoles.Count; _i++)
        {
            iCharacterControllerBaseInterface _oneChar = _netAllRoles[_i];
            if (!_oneChar.AvailableTarget)
                continue;

            if (_oneChar.IsStatic)
                continue;

            if (HasRole(_oneChar.ID))
            {
                BoundAreaInner(_oneChar);
            }
            else
            {
                BoundAreaOuter(_oneChar);
            }
        }

    }

    void BoundAreaInner(iCharacterControllerBaseInterface _role)
    {
        if (_role == null)
            return;
        Vector2 _pos = Vector2.zero;
        _pos.x = _role.RootPosition.x;
        _pos.y = _role.RootPosition.z;
        float _dis = Vector2.Distance(_pos, Center);
        if (_dis <= mRadius)
            return;
        // Lerp with t = radius / distance places the role on the rim along its own direction. For
        // example, center (0,0), position (10,0) and radius 4 give t 0.4 and a result of (4,0).
        Vector2 _finalPos = Vector2.Lerp(Center, _pos, mRadius / _dis);
        Vector3 _fianlPos = _role.RootPosition;
        _fianlPos.x = _finalPos.x;
        _fianlPos.z = _finalPos.y;
        _role.Root.transform.position = _fianlPos;
    }

    void BoundAreaOuter(iCharacterControllerBaseInterface _role)
    {
        if (_role == null)
            return;
        Vector2 _pos = Vector2.zero;
        _pos.x = _role.RootPosition.x;
        _pos.y = _role.RootPosition.z;
        float _dis = Vector2.Distance(_pos, Center);
        if (_dis >= mRadius)
            return;
        // A role within 0.1 of the center is left alone, since a near-zero offset gives no usable
        // outward direction.
        if (_dis <= 0.1f)
            return;
        // Projects the role outward onto the rim. With the center at the origin, position (1,0)
        // and radius 4 give (4,0).
        Vector2 _finalPos = Center + (_pos - Center).normalized * mRadius ;
        Vector3 _fianlPos = _role.RootPosition;
        _fianlPos.x = _finalPos.x;
        _fianlPos.z = _finalPos.y;
        _role.Root.transform.position = _fianlPos;
    }

    /// <summary>
    /// ID 0 and repeated IDs are ignored, which keeps the list and the dictionary in step.
    /// </summary>
    public void AddBoundRole(ulong _id)
    {
        if (_id == 0UL)
            return;
        if (!BoundRolesDict.ContainsKey(_id))
        {
            BoundRolesDict.Add(_id, _id);
            BoundRoles.Add(_id);
        }
    }

    public bool HasAnyRoles()
    {
        return BoundRoles.Count > 0;
    }

    public bool HasRole(ulong _id)
    {
        if (_id == 0UL)
            return false;
        if (BoundRolesDict.Count > 0)
        {
            return BoundRolesDict.ContainsKey(_id);
        }
        return false;
    }

    public bool TimeOut
    {
        get
        {
            // With the default start time of float.MaxValue the difference is hugely negative, so
            // TimeOut stays false until BoundStartTime is set.
            return Time.time - mBoundStartTime >= mBoundKeepTime;
        }
    }

    public uint UniqueID
    {
        get { return mUniqueID; }
        set { mUniqueID = value; }
    }
    public ulong MasterID
    {
        get { return mMasterID; }
        set { mMasterID = value; }
    }

    public bool ExcludeSelf
    {
        get { return mExcludeSelf; }
        set { mExcludeSelf = value; }
    }

    public float BoundStartTime
    {
        get { return mBoundStartTime; }
        // Clamped to the range 0 to Time.time, so a start time can never lie in the future.
        set { mBoundStartTime = Mathf.Clamp(value, 0f, Time.time); }
    }
    
    public float BoundKeepTime
    {
        get { return mBoundKeepTime; }
        set { mBoundKeepTime = Mathf.Clamp(value, 0f, float.MaxValue); }
    }

    public float Radius
    {
        get { return mRadius; }
        // Values under 1 are raised to 1. The public mRadius field and Reset write the backing
        // value directly and skip this clamp.
        set { mRadius = Mathf.Clamp(value, 1f, float.MaxValue); }
    }

    public override void Reset()
    {
        mUniqueID = SkillEffectAreaBoundManager.ErrorBoundUintUniqueID;
        if (BoundRoles.Count > 0)
        {
            BoundRoles.Clear();
        }
        if (BoundRolesDict.Count > 0)
        {
            BoundRolesDict.Clear();
        }
        mBoundStartTime = float.MaxValue;
        mBoundKeepTime = 0f;
        Center = Vector2.zero;
        mRadius = 0f;
        mMasterID = 0UL;
        mExcludeSelf = true;

        // Base Reset runs last, after this type's own fields are back to their defaults.
        base.Reset();
    }
    public static SkillEffectAreaBoundUnit GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<SkillEffectAreaBoundUnit>(16, 16, 0);
    }

    public static void Discard(SkillEffectAreaBoundUnit _obj)
    {
        SimpleObjectPoolManager.Instance.Discard(_obj);
    }
}
