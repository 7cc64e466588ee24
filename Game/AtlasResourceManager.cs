/*
 * Loads UI atlas prefabs per AtlasEnum on first request, caches them, and derives grey and white
 * variants of them. GetAtlas maps the enum to a prefab name through _GetAtlasPath, loads it with
 * ResourceMoudle.LoadGameObject as T_UIWnd, and keeps the GameObject in _resourceDic. The grey and
 * white getters first fetch that base atlas, then clone it with a material that uses another
 * shader, and cache the clone's GameObject in their own dictionary. The three caches are
 * independent, so once a variant is cached for a type it is returned as is, even if the base entry
 * is later reloaded. Everything is reached through the Instance singleton, which is created on
 * first read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class AtlasResourceManager
{

    /// <summary>
    /// Filled on the first read of Instance and kept in this static field afterwards.
    /// </summary>
    static AtlasResourceManager _Instance;

    public static AtlasResourceManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new AtlasResourceManager();
            }
            return _Instance;
        }
    }

    private string _AtlasRoot = "Assets\\ResourcesWorkspace\\SourceRes\\UIRes\\UI\\{0}"; //暂时用不到  放在 ResourceMoudle.cs 里面

    /// <summary>
    /// Base atlas GameObjects keyed by type. A key may hold null after a failed load, and GetAtlas
    /// treats that as missing and loads again.
    /// </summary>
    private Dictionary<AtlasEnum, GameObject> _resourceDic = new Dictionary<AtlasEnum, GameObject>();
    /// <summary>
    /// Grey clones keyed by type, filled by GetGrayAtlas(UIAtlas, AtlasEnum).
    /// </summary>
    Dictionary<AtlasEnum, GameObject> _resourceGreyDic = new Dictionary<AtlasEnum, GameObject>();

    /// <summary>
    /// White clones keyed by type, filled by _GetWhiteAtlas.
    /// </summary>
    Dictionary<AtlasEnum, GameObject> _whiteAtlasDic = new Dictionary<AtlasEnum, GameObject>();
    /// <summary>
    /// 根据不同物品类型获取图集
    /// </summary>
    public AtlasEnum GetAtlasType(BaseCommonItemEnum type)
    {
        // Common, Item and Mail all map to the Item atlas, and any type without a case also falls
        // back to Item, so only Hero gets a different atlas.
        switch (type)
        {
            case BaseCommonItemEnum.Common:
            case BaseCommonItemEnum.Item:
            case BaseCommonItemEnum.Mail://邮件附件也是用物品图集
                return AtlasEnum.Item;
            case BaseCommonItemEnum.Hero:
                return AtlasEnum.Hero;
            default:
                return AtlasEnum.Item;
        }
    }

    private static string _PrefabFileNameExit = ".prefab";

    /// <summary>
    /// Returns the loaded GameObject directly from ResourceMoudle under the T_UIWnd resource type;
    /// a failed load comes back as null.
    /// </summary>
    private GameObject _LoadAtlas(string fileNameStr)
    {
        return ResourceMoudle.LoadGameObject(fileNameStr, ResType.T_UIWnd);
    }

    /// <summary>
    /// Several types share a prefab: Item, NormalAtlas, Hero and NPCFang all give UIItemAtlas. Any
    /// type without a case keeps the starting value through default, so every type gets a non-empty
    /// name.
    /// </summary>
    private string _GetAtlasPath(AtlasEnum type)
    {
        string path = "UIItemAtlas";
        switch (type)
        {
            case AtlasEnum.Item:
                {
                    path = "UIItemAtlas";
                    break;
                }
            case AtlasEnum.NormalAtlas:
                {
                    path = "UIItemAtlas";
                    break;
                }
            case AtlasEnum.Hero:
                {
                    path = "UIItemAtlas";
                    break;
                }
            case AtlasEnum.BattleFont:
                {
                    path = "UIBattleFontAtlas";
                    break;
                }
            case AtlasEnum.Skill:
                {
                    path = "UISkillAtlas";
                    break;
                }
            case AtlasEnum.NPCFang:
                {
                    path = "UIItemAtlas";
                    break;
                }
            case AtlasEnum.RankBox:
                {
                    path = "UIRoleHeadAtlas";
                    break;
                }
            case AtlasEnum.UIActivityAtlas:
                {
                    path = "UIActivityAtlas";
                    break;
                }
            case AtlasEnum.SkillYuan:
                {
                    path = "UISkillYuanAtlas";
                    break;
                }
            case AtlasEnum.Trial:
                {
                    path = "UItrail";
                    break;
                }
            case AtlasEnum.UIMenuIconAtlas:
                {
                    path = "UIMenuIconAtlas";
                    break;
                }
            case AtlasEnum.BeastDaZhuZai:
                {
                    path = "Beast";
                    break;
                }
            case AtlasEnum.Common:
                {
                    path = "UICommonAtlas";
                    break;
                }
            case AtlasEnum.UIGuideAtlas:
                {
                    path = "UIGuideAtlas";
                    break;
                }
            case AtlasEnum.LingZang:
                {
                    path = "UILingZang";
                    break;
                }
            case AtlasEnum.UILiLian:
                {
                    path = "UILiLian";
                    break;
                }
            case AtlasEnum.Equip:
                {
                    path = "UIEquipIconAtlas";
                    break;
                }
            case AtlasEnum.MasterEquip:
                {
                    path = "UIDominateEquipAtlas";
                    break;
                }
            case AtlasEnum.Stone:
                {
                    path = "UIMasterWndAtlas";
                    break;
                }
            default:
                return path;
        }
        return path;
    }
 

    /// <summary>
    /// A cached entry is used only when it passes Unity's != null test, so a destroyed GameObject
    /// also counts as missing and is reloaded. Example: the first call for Skill loads UISkillAtlas
    /// and caches it, and a second call for Skill returns the cached component without loading. The
    /// result is null if the prefab has no UIAtlas component.
    /// </summary>
    public UIAtlas GetAtlas(AtlasEnum type)
    {
        if (_resourceDic.ContainsKey(type) && _resourceDic[type] != null)
        {
            return _resourceDic[type].GetComponent<UIAtlas>();
        }
        else
        {
            string path = _GetAtlasPath(type);
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            GameObject go = _LoadAtlas(path); ;
            // Stored before the null check, so a failed load leaves a null entry under the key
            // rather than no entry.
            _resourceDic[type] = go;
            if (go == null)
            {
                return null;
            }
        }
        return _resourceDic[type].GetComponent<UIAtlas>();
    }

    /// <summary>
    /// The base atlas is fetched, and loaded if needed, even when a grey clone is already cached.
    /// </summary>
    public UIAtlas GetGrayAtlas(AtlasEnum type)
    {
        UIAtlas atlas = GetAtlas(type);
        return GetGrayAtlas(atlas, type);
    }

    /// <summary>
    /// Lets a caller choose the grey or the normal atlas with a single flag.
    /// </summary>
    public UIAtlas GetAtlas(AtlasEnum type, bool grey)
    {
        return grey ? GetGrayAtlas(type) : GetAtlas(type);
    }

    /// <summary>
    /// The type is used only as the cache key, so whatever atlas is passed is cloned and stored
    /// under that type. A cached grey entry wins even when the atlas argument is null.
    /// </summary>
    public UIAtlas GetGrayAtlas(UIAtlas atlas, AtlasEnum type)
    {
        if (_resourceGreyDic.ContainsKey(type) && _resourceGreyDic[type] != null)
        {
            return _resourceGreyDic[type].GetComponent<UIAtlas>();
        }
        if (atlas == null)
        {
            return null;
        }

        Shader shader = Shader.Find("Unlit/Transparent Greyed");
        Material greyMat = new Material(shader);
        // Copies the base material's properties, such as its texture, onto the new material, so
        // the clone differs from the base only in its shader.
        greyMat.CopyPropertiesFromMaterial(atlas.spriteMaterial);

        // Instantiate clones the atlas's whole GameObject. The material change below therefore
        // affects only the clone, not the source atlas.
        UIAtlas greyAtlas = UnityEngine.Object.Instantiate<UIAtlas>(atlas);
        greyAtlas.spriteMaterial = greyMat;
        _resourceGreyDic[type] = greyAtlas.gameObject;

        // Deactivated right after creation, so the clone sits inactive in the scene while its
        // component is returned and cached.
        greyAtlas.gameObject.SetActive(false);

        return greyAtlas;
    }

    /// <summary>
    /// Same steps as the grey path, but using the UI/Default Font shader and the white cache.
    /// </summary>
    public UIAtlas GetWhiteAtlas(AtlasEnum type)
    {
        UIAtlas atlas = GetAtlas(type);
        return _GetWhiteAtlas(atlas, type);
    }

    private UIAtlas _GetWhiteAtlas(UIAtlas atlas, AtlasEnum type)
    {
        if (_whiteAtlasDic.ContainsKey(type) && _whiteAtlasDic[type] != null)
        {
            return _whiteAtlasDic[type].GetComponent<UIAtlas>();
        }
        if (atlas == null)
        {
            return null;
        }

        Shader shader = Shader.Find("UI/Default Font");
        Material whiteMat = new Material(shader);
        whiteMat.CopyPropertiesFromMaterial(atlas.spriteMaterial);

        // The non-generic Instantiate returns UnityEngine.Object, so the result is cast back with
        // as to get the cloned UIAtlas.
        UIAtlas whiteAtlas = UnityEngine.Object.Instantiate(atlas) as UIAtlas;
        whiteAtlas.spriteMaterial = whiteMat;
        _whiteAtlasDic[type] = whiteAtlas.gameObject;

        whiteAtlas.gameObject.SetActive(false);

        return whiteAtlas;
    }

    private void _LoadAtlas(AtlasEnum type)
    {
    }
}
