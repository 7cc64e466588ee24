/*
 * Runs as a lazily created singleton; before Init the template tables are empty, so Valid is false
 * for every id. Init makes a helper object under the system dispatcher and builds the template
 * tables from BuffStruct3. Creating a context checks the template, takes an instance from
 * PoolManager under the template id's text and stamps it with a unique id chosen by the caller.
 * Discarding clears that id and returns the instance to the pool. The two lookup dictionaries are
 * filled and emptied only through their own Add and Del calls.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Buff控制器容器管理器，管理世界中存在的Buff控制器（同 SkillControllerContextManager）
/// Builds the buff templates from the BuffStruct3 table, hands out pooled BuffControllerContext
/// instances and unique ids, and keeps the lookups from a buff's primary controller object and
/// from its unique id back to the running context.
/// </summary>
public class BuffControllerContextManager : iMemoryEventInterface
{
    /// <summary>
    /// Marker values for an unknown template and for a context not in use; a discarded context
    /// carries ErrorUniqueBuffID.
    /// </summary>
    public const int ErrorBuffTemplateID = -2147483648;
    public const int ErrorUniqueBuffID = -2147483648;
    /// <summary>
    /// Bounds of the unique id counter; the ids actually handed out run from one above the minimum
    /// up to one below the maximum.
    /// </summary>
    public const int mGlobalUniqueBuffControllerContextIDPoolMinLimit = 10000;
    public const int mGlobalUniqueBuffControllerContextIDPoolMaxLimit = 1073741823;

    public static readonly string BuffControllerContextManagerHelperObjectName = "BuffControllerContextManager";
    public static GameObject mBuffControllerContextManagerHelperRef = null;

    private static BuffControllerContextManager _mInstance = null;
    private static int mGlobalUniqueBuffControllerContextIDPool = mGlobalUniqueBuffControllerContextIDPoolMinLimit;

    private Dictionary<int, BuffControllerContextConfigData> mConfigDataDict = new Dictionary<int, BuffControllerContextConfigData>(new IntCompare());
    private Dictionary<string, BuffControllerContextConfigData> mConfigDataDictStringID = new Dictionary<string, BuffControllerContextConfigData>();
    private Dictionary<GameObject, BuffControllerContext> mLookBackBuffControllerDict = new Dictionary<GameObject, BuffControllerContext>();
    private Dictionary<int, BuffControllerContext> mBuffControllerInstanceDict = new Dictionary<int, BuffControllerContext>(new IntCompare());

    public static BuffControllerContextManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new BuffControllerContextManager();
            }
            return _mInstance;
        }
    }

    /// <summary>
    /// Every read uses up one id; ids wrap back to the minimum like the skill ids do.
    /// </summary>
    public static int BuffContorllerContextGlobalUniqueID
    {
        get
        {
            // Incremented before it is returned, so the first id is 10001; when the counter
            // reaches the maximum it restarts, so 1073741822 is followed by 10001 and 1073741823
            // is never returned.
            mGlobalUniqueBuffControllerContextIDPool++;
            if (mGlobalUniqueBuffControllerContextIDPool >= mGlobalUniqueBuffControllerContextIDPoolMaxLimit)
            {
                mGlobalUniqueBuffControllerContextIDPool = mGlobalUniqueBuffControllerContextIDPoolMinLimit + 1;
            }
            return mGlobalUniqueBuffControllerContextIDPool;
        }
    }

    public void Init()
    {
        mBuffControllerContextManagerHelperRef = new GameObject();
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mBuffControllerContextManagerHelperRef, BuffControllerContextManagerHelperObjectName);
        mBuffControllerContextManagerHelperRef.transform.parent = cGameChiefDispatcher.Instance.SystemChiefDispatcher.transform;
        InitBuffDict();
    }

    /// <summary>
    /// Only rows with a positive ID and a controller prefab become buff templates.
    /// </summary>
    private void InitBuffDict()
    {
        // Cleared first, so calling Init again rebuilds the tables instead of mixing in old rows.
        mConfigDataDict.Clear();
        mConfigDataDictStringID.Clear();
        foreach (BuffStruct3 _struct in ViSealedDB<BuffStruct3>.Datas)
        {
            if (_struct.ID <= 0 || string.IsNullOrEmpty(_struct.PrefabName))
            {
                continue;
            }
            BuffControllerContextConfigData _configData = new BuffControllerContextConfigData();
            _configData.BuffTemplateID = _struct.ID;
            _configData.BuffControllerName = _struct.PrefabName;
            // A non-zero table flag becomes true.
            _configData.EnableDamageMonitor = _struct.DamageMonitor != 0;
            _configData.BuffNeedControlCharacter = _struct.Control != 0;
            // A row with the same ID as an earlier one overwrites it, and both tables hold the
            // same entries, one keyed by the number and one by its text.
            mConfigDataDict[_configData.BuffTemplateID] = _configData;
            mConfigDataDictStringID[_configData.BuffTemplateID.ToString()] = _configData;
        }
    }

    public bool Valid(int _templateID)
    {
        // The error id is rejected outright; any other id must have a loaded template.
        return _templateID != ErrorBuffTemplateID && mConfigDataDict.ContainsKey(_templateID);
    }

    public string GetBuffMainControllerName(int _templateID)
    {
        BuffControllerContextConfigData _data = null;
        if (mConfigDataDict.TryGetValue(_templateID, out _data))
        {
            return _data.BuffControllerName;
        }
        return string.Empty;
    }

    public BuffControllerContextConfigData GetBuffControllerContextConfigData(int _templateID)
    {
        BuffControllerContextConfigData _data = null;
        mConfigDataDict.TryGetValue(_templateID, out _data);
        return _data;
    }

    public BuffControllerContextConfigData GetBuffControllerContextConfigData(string _templateID)
    {
        BuffControllerContextConfigData _data = null;
        mConfigDataDictStringID.TryGetValue(_templateID, out _data);
        return _data;
    }

    /// <summary>
    /// The pool is keyed by the template id's string form; the context reads its config by it.
    /// </summary>
    public BuffControllerContext CreateBuffControllerContext(int _buffTemplateID, int _buffUniqueID)
    {
        // An unknown template is logged with the time and gives null.
        if (mConfigDataDict.ContainsKey(_buffTemplateID) == false)
        {
            HayUtil.Debug.LogError("<<|BUFF 出现错误|>> --  < BUFF ID 没有定义 ><BUFF ID : " + _buffTemplateID + "><时间点 : " + Time.realtimeSinceStartup + ">");
            return null;
        }
        // The pool key is the template id as text, matching the string-keyed table.
        BuffControllerContext _context = PoolManager.Instance.GetObject<BuffControllerContext>(_buffTemplateID.ToString());
        if (_context == null)
        {
            return null;
        }
        // The caller chooses the unique id; BuffContorllerContextGlobalUniqueID is one source of
        // ids.
        _context.mUniqueBuffControllerContextID = _buffUniqueID;
        return _context;
    }

    public void DiscardBuffControllerContext(BuffControllerContext _context)
    {
        // The id is cleared before pooling so a pooled instance never carries a live id; the
        // lookup dictionaries are left untouched here.
        _context.mUniqueBuffControllerContextID = ErrorUniqueBuffID;
        PoolManager.Instance.Discard<BuffControllerContext>(_context);
    }

    /// <summary>
    /// Fills the pool ahead of use: creates the instances, then discards them all.
    /// </summary>
    public void PreLoadBuff(int _buffTemplateID, int _count)
    {
        // Every instance is held until the loop ends, so none is taken, returned and taken again
        // within it, and each one uses up a unique id; an unknown template or a _count of zero or
        // less preloads nothing.
        List<BuffControllerContext> _spawner = new List<BuffControllerContext>();
        for (int index = 0; index < _count; index++)
        {
            BuffControllerContext _context = CreateBuffControllerContext(_buffTemplateID, BuffContorllerContextGlobalUniqueID);
            if (_context != null)
            {
                _spawner.Add(_context);
            }
        }
        for (int index = 0; index < _spawner.Count; index++)
        {
            DiscardBuffControllerContext(_spawner[index]);
        }
    }

    public void AddInLookBackDict(BuffControllerContext _context)
    {
        // A context without a primary controller is never entered.
        if (_context == null || _context.mBuffPrimaryController == null)
            return;
        // Keyed by the buff's primary controller object; adding again for the same object replaces
        // the entry.
        mLookBackBuffControllerDict[_context.mBuffPrimaryController] = _context;
    }

    public void DelFromLookBackDict(BuffControllerContext _context)
    {
        if (_context == null || _context.mBuffPrimaryController == null)
            return;
        mLookBackBuffControllerDict.Remove(_context.mBuffPrimaryController);
    }

    public BuffControllerContext GetBuffControllerContext(GameObject _obj)
    {
        BuffControllerContext _context = null;
        // A null object gives null without a dictionary lookup.
        if (_obj != null)
        {
            mLookBackBuffControllerDict.TryGetValue(_obj, out _context);
        }
        return _context;
    }

    public void AddInInstanceDict(BuffControllerContext _context)
    {
        if (_context == null)
            return;
        // Keyed by the context's UniqueID; a later context with the same id replaces it.
        mBuffControllerInstanceDict[_context.UniqueID] = _context;
    }

    public void DelFromInstanceDict(BuffControllerContext _context)
    {
        if (_context == null)
            return;
        mBuffControllerInstanceDict.Remove(_context.UniqueID);
    }

    public BuffControllerContext GetBuffControllerContext(int _uniqueID)
    {
        BuffControllerContext _context = null;
        // An unknown id gives null.
        mBuffControllerInstanceDict.TryGetValue(_uniqueID, out _context);
        return _context;
    }
}
