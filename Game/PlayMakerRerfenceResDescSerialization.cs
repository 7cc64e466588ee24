/*
 * Loads a prefab carrying PlayMakerControllerDepDescCollect components, initializes each one, and
 * keeps the host GameObject itself rather than a single component. GetPlayMakerPrefabDepResCollect
 * then picks the collector component for a given controller resource type.
 */
using UnityEngine;


public class PlayMakerRerfenceResDescSerialization
{
    public static readonly string ConfigDataPrefab = "PlayMakerRerfenceResDescData";

    static GameObject ConfigDataHostObject;

    public static void BindData()
    {
        if (ConfigDataHostObject != null)
        {
            return;
        }
        // Unlike the other loaders, no required component is checked here; any loaded object
        // becomes the host, even one with no collectors.
        ConfigDataHostObject = ResourceMoudle.LoadGameObject(PlayMakerRerfenceResDescSerialization.ConfigDataPrefab, ResType.T_ConfigData);
        // A failed load leaves the field null, so a later call retries.
        if (ConfigDataHostObject == null)
        {
            return;
        }
        // Each collector is initialized, then disabled if enabled, before the object is parented
        // and deactivated.
        PlayMakerControllerDepDescCollect[] collects = ConfigDataHostObject.GetComponents<PlayMakerControllerDepDescCollect>();
        foreach (PlayMakerControllerDepDescCollect tempItem in collects)
        {
            tempItem.Init();
            if (tempItem.enabled)
            {
                tempItem.enabled = false;
            }
        }
        UnityLayerAndTags.ProcessLogicGameObjectSetting(ConfigDataHostObject, "PlayMakerResDependDescSerialization");
        ConfigDataHostObject.transform.parent = ConfigDataModuleManager.Root.transform;
        ConfigDataHostObject.SetActive(false);
    }

    public static void ReBindData()
    {
        if (ConfigDataHostObject != null)
        {
            GameObject.Destroy(ConfigDataHostObject);
        }
        ConfigDataHostObject = null;
        BindData();
    }

    public static PlayMakerControllerDepDescCollect GetPlayMakerPrefabDepResCollect(ResType _hostResType)
    {
        // Returns null before a successful bind, and also for resource types not listed below.
        if (ConfigDataHostObject == null)
        {
            return null;
        }
        switch (_hostResType)
        {
            // Each controller resource type maps to one collector component type; GetComponent
            // returns the first such component, or null.
            case ResType.T_Inner_SkillPrimaryController:

                return ConfigDataHostObject.GetComponent<SkillControllerDepDescCollect>();

            case ResType.T_Inner_BuffController:

                return ConfigDataHostObject.GetComponent<BuffControllerDepDescCollect>();

            case ResType.T_Inner_LevelMainLogicController:

                return ConfigDataHostObject.GetComponent<LevelControllerDepDescCollect>();

            case ResType.T_Inner_MovieController:

                return ConfigDataHostObject.GetComponent<MovieControllerDepDescCollect>();

            case ResType.T_Inner_SkillShowController:

                return ConfigDataHostObject.GetComponent<SkillShowControllerDepDescCollect>();
        }
        return null;
    }
}
