/*
 * Keeps a static, name-keyed registry of SceneEffectObjectController instances so other code can
 * show, hide or fetch scene effect objects by name. Controllers are added with
 * RegisterSceneEffectObject and removed with UnregisterSceneEffectObject. Every lookup ignores
 * null, empty or unknown names rather than throwing. The show and hide methods change only the
 * GameObject's active flag. CleanAllLevelObjects forgets every entry at once.
 */
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;

#region Class LevelObjectManager

public class LevelObjectManager : iMemoryEventInterface
{
    #region LevelObject Event Handle

    #region Field

    /// <summary>
    /// Static, so one registry is shared by all callers, and entries stay until they are
    /// unregistered or cleared.
    /// </summary>
    private static Dictionary<string, SceneEffectObjectController> SceneEffectObjectDict =
        new Dictionary<string, SceneEffectObjectController>();

    #endregion

    #region SceneEffectObjectDict

    #region SceneEffectObjectDict

    public static void RegisterSceneEffectObject(string _name,
        SceneEffectObjectController _controller)
    {
        if (string.IsNullOrEmpty(_name))
        {
            return;
        }

        // A second registration under a name already in use is dropped silently, so the first
        // controller keeps that name.
        if (SceneEffectObjectDict.ContainsKey(_name))
        {
            return;
        }

        SceneEffectObjectDict.Add(_name, _controller);
    }

    public static void UnregisterSceneEffectObject(string _name)
    {
        if (string.IsNullOrEmpty(_name))
        {
            return;
        }

        if (!SceneEffectObjectDict.ContainsKey(_name))
        {
            return;
        }

        SceneEffectObjectDict.Remove(_name);
    }

    /// <summary>
    /// Active SceneObject properly.
    /// </summary>
    public static void ActiveSceneEffectObject(string _name)
    {
        if (string.IsNullOrEmpty(_name))
        {
            return;
        }

        if (!SceneEffectObjectDict.ContainsKey(_name))
        {
            return;
        }

        SceneEffectObjectController controller = SceneEffectObjectDict[_name];
        // SetActive is called only when the state would actually change, so an already active
        // object is left untouched.
        if (!controller.gameObject.activeSelf)
        {
            controller.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// All SceneObject deactive properly.
    /// </summary>
    public static void DeactiveAllSceneEffectObject()
    {
        if (SceneEffectObjectDict.Count == 0)
        {
            return;
        }

        foreach (KeyValuePair<string, SceneEffectObjectController> o in SceneEffectObjectDict)
        {
            // Hidden objects stay registered, so ActiveSceneEffectObject can show them again later
            // by name.
            if (o.Value.gameObject.activeSelf)
            {
                o.Value.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Deactive SceneObject Properly.
    /// </summary>
    public static void DeactiveSceneEffectObject(string _name)
    {
        if (string.IsNullOrEmpty(_name))
        {
            return;
        }

        if (!SceneEffectObjectDict.ContainsKey(_name))
        {
            return;
        }

        SceneEffectObjectController controller = SceneEffectObjectDict[_name];
        if (controller.gameObject.activeSelf)
        {
            controller.gameObject.SetActive(false);
        }
    }

    public static GameObject GetSceneEffectObject(string _name)
    {
        if (string.IsNullOrEmpty(_name))
        {
            return null;
        }

        if (!SceneEffectObjectDict.ContainsKey(_name))
        {
            return null;
        }

        // Returns null for empty or unregistered names, so callers must check the result before
        // using it.
        return SceneEffectObjectDict[_name].gameObject;
    }

    #endregion

    #endregion

    #endregion

    #region CleanAllObject

    /// <summary>
    /// clean all level object.
    /// </summary>
    public static void CleanAllLevelObjects()
    {
        // Only the references are dropped; the objects themselves keep whatever active state they
        // had.
        if (SceneEffectObjectDict.Count > 0)
        {
            SceneEffectObjectDict.Clear();
        }
    }

    #endregion
}

#endregion
