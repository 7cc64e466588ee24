/*
 * Serializable per-prefab resource dependency lists, and an abstract MonoBehaviour that indexes
 * them by PlayMaker prefab name. Subclasses expose the serialized array through Descs; Init turns
 * it into a dictionary and drops the array, after which QueryDesc looks entries up by name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 动态Load
/// </summary>
[Serializable]
public class CommonPlayMakerPrefabResDepDesc
{
    [HideInInspector]
    public string PlayMakerPrefabName;

    [HideInInspector]
    public ResDepDesc[] NormalEffects;

    [HideInInspector]
    public ResDepDesc[] AttackObjectEffects;

    [HideInInspector]
    public ResDepDesc[] Sounds;

    [HideInInspector]
    public ResDepDesc[] NPCs;

    [HideInInspector]
    public ResDepDesc[] ShowModels;
    [HideInInspector]
    public ResDepDesc[] MovieModels;
    [HideInInspector]
    public ResDepDesc[] Movies;
}

public abstract class PlayMakerControllerDepDescCollect : MonoBehaviour
{
    [SerializeField]
    [HideInInspector]
    protected CommonPlayMakerPrefabResDepDesc[] mDescs = null;

    [NonSerialized]
    [HideInInspector]
    private Dictionary<string, CommonPlayMakerPrefabResDepDesc> DescDict = null;

    abstract public CommonPlayMakerPrefabResDepDesc[] Descs { get; set; }

    public  void Init() {
        // Reset first so that an early return leaves no dictionary and every query returns null.
        DescDict = null;

        if (mDescs == null)
            return;

        if (mDescs.Length == 0)
            return;

        DescDict = new Dictionary<string, CommonPlayMakerPrefabResDepDesc>();

        // Entries with no name are skipped, and a later entry with a repeated name replaces the
        // earlier one: names A, B, A give two keys, with A mapped to the third entry.
        foreach (CommonPlayMakerPrefabResDepDesc _desc in mDescs) {
            if (string.IsNullOrEmpty(_desc.PlayMakerPrefabName))
                continue;

            if (DescDict.ContainsKey(_desc.PlayMakerPrefabName))
            {
                DescDict[_desc.PlayMakerPrefabName] = _desc;
            }
            else {
                DescDict.Add(_desc.PlayMakerPrefabName, _desc);
            }
        }

        // Once the array is dropped, the Descs getter returns null and a second Init leaves
        // DescDict null.
        mDescs = null;
    }
    public CommonPlayMakerPrefabResDepDesc QueryDesc(string _controllerName) {
        if (DescDict == null)
            return null;

        if (DescDict.Count == 0)
            return null;

        if (string.IsNullOrEmpty(_controllerName))
            return null;

        if (DescDict.ContainsKey(_controllerName))
        {
            return DescDict[_controllerName];
        }

        return null;
    }
}
