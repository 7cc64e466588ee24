/*
 * Static registry that maps names to waypoint path GameObjects. WayPointPathAgent objects add
 * themselves as they wake and remove themselves when destroyed. Paths are activated and
 * deactivated by name. Each method checks its input first; on failure it logs an error with the
 * scene name and cGameChiefDispatcher.SpaceDataID and returns without throwing. The dictionary is
 * static, so entries persist across scene loads until they are unregistered.
 */
using UnityEngine;
using HayUtil;
using Debug = HayUtil.Debug;

using System.Collections.Generic;

public class SwsWayPointManager
{
    /// <summary>
    /// Keyed by GameObject name, so two paths with the same name cannot both be registered.
    /// </summary>
    private static Dictionary<string, GameObject> mWayPointPathDict = new Dictionary<string, GameObject>();

    public static void RegisterWayPoint(string _name, GameObject _path)
    {
        if (string.IsNullOrEmpty(_name))
        {
            Debug.LogError("[路点名称非法][" + Application.loadedLevelName + "][Level: " + cGameChiefDispatcher.SpaceDataID + " ]");
            return;
        }

        if (_path == null)
        {
            Debug.LogError("[路点GameObject空][PATH NAME: " + _name + " ][" + Application.loadedLevelName + "][Level: " + cGameChiefDispatcher.SpaceDataID + " ]");
            return; 
        }

        // The first registration wins. A later object with the same name is logged and ignored,
        // but when it is destroyed its unregister call removes the first object's entry.
        if (mWayPointPathDict.ContainsKey(_name))
        {
            Debug.LogError("[路点重名][PATH NAME: " + _name + " ][" + Application.loadedLevelName + "][Level: " + cGameChiefDispatcher.SpaceDataID + " ]");
            return;
        }

        mWayPointPathDict.Add(_name, _path);
    }

    public static void UnregisterWayPoint(string _name)
    {
        if (string.IsNullOrEmpty(_name))
        {
            Debug.LogError("[路点名称非法][" + Application.loadedLevelName + "][Level: " + cGameChiefDispatcher.SpaceDataID + " ]");
            return;
        }

        if (!mWayPointPathDict.ContainsKey(_name))
        {
            Debug.LogError("[路点不存在][PATH NAME: " + _name + " ][" + Application.loadedLevelName + "][Level: " + cGameChiefDispatcher.SpaceDataID + " ]");
            return;
        }

        mWayPointPathDict.Remove(_name);
    }

    public static void ActivedWayPoint(string _name)
    {
        if (string.IsNullOrEmpty(_name))
        {
            Debug.LogError("[路点名称非法][" + Application.loadedLevelName + "][Level: " + cGameChiefDispatcher.SpaceDataID + " ]");
            return;
        }

        if (!mWayPointPathDict.ContainsKey(_name))
        {
            Debug.LogError("[路点不存在][PATH NAME: " + _name + " ][" + Application.loadedLevelName + "][Level: " + cGameChiefDispatcher.SpaceDataID + " ]");
            return;
        }

        GameObject go = mWayPointPathDict[_name];
        // Toggles only when the state differs. Turning the path on runs its agent's OnEnable,
        // which restarts the highlight pattern.
        if (!go.activeSelf)
        {
            go.SetActive(true);
        }
    }

    public static void DeactivedWayPoint(string _name)
    {
        if (string.IsNullOrEmpty(_name))
        {
            Debug.LogError("[路点名称非法][" + Application.loadedLevelName + "][Level: " + cGameChiefDispatcher.SpaceDataID + " ]");
            return;
        }

        if (!mWayPointPathDict.ContainsKey(_name))
        {
            Debug.LogError("[路点不存在][PATH NAME: " + _name + " ][" + Application.loadedLevelName + "][Level: " + cGameChiefDispatcher.SpaceDataID + " ]");
            return;
        }

        GameObject go = mWayPointPathDict[_name];
        if (go.activeSelf)
        {
            go.SetActive(false);
        }
    }
}
