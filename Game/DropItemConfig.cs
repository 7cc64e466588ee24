/*
 * Holds one drop item template's settings: template ID and prefab name from the constructor,
 * pickup radius (default 0.5), and touch effect name and length.
 */
using UnityEngine;

public class DropItemConfig
{
    public int mDropItemTemplateID;
    public string mDropItemPrefabName;
    public float mDropItemRadius = mDefaultDropItemRadius;
    public string mTouchedEffectName = string.Empty;
    public float mTouchedEffectLenght = 1.0f;

    public static readonly float mDefaultDropItemRadius = 0.5f;

    public DropItemConfig(int dropItemTemplateID, string dropItemPrefabName)
    {
        mDropItemTemplateID = dropItemTemplateID;
        mDropItemPrefabName = dropItemPrefabName;
    }

}
