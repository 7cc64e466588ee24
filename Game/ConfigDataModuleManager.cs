/*
 * Lazily built singleton plus a lazily built shared parent GameObject; the config data loaders in
 * this document attach their loaded prefabs under Root, so they sit in one place in the hierarchy.
 */
using UnityEngine;

public class ConfigDataModuleManager : iMemoryEventInterface
{
    static GameObject _configDataModuleRoot;

    static ConfigDataModuleManager _mInstance = null;

    public static ConfigDataModuleManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                // Registration for memory events happens only on this first creation.
                _mInstance = new ConfigDataModuleManager();
                _mInstance.RegisterListenMemoryEvent();
            }
            return _mInstance;
        }
    }

    public static GameObject Root
    {
        get
        {
            if (_configDataModuleRoot == null)
            {
                // Rebuilt if Unity reports the old one destroyed, then parented under the
                // dispatcher's main root.
                _configDataModuleRoot = new GameObject();
                UnityLayerAndTags.ProcessLogicGameObjectSetting(_configDataModuleRoot, "ConfigData");
                _configDataModuleRoot.transform.parent = cGameChiefDispatcher.Instance.MainRoot.transform;
            }
            return _configDataModuleRoot;
        }
    }

    public void Init(bool _initHere = false)
    {
    }
}
