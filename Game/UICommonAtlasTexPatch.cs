/*
 * Holds a fixed list of atlas texture names and answers whether a given name is one of them. The
 * lookup set is built lazily on first use from UICommonAtlasTexKey, skipping empty and repeated
 * names. Every entry's texture is left null, so VerifyCommonAtlasTex checks names only.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICommonAtlasTexPatch
{
    /// <summary>
    /// Some names appear twice, such as UIMasterWndAtlas and UICommonSuccessWndAtlas; the pool
    /// builder skips repeats, which keeps Dictionary.Add from throwing.
    /// </summary>
    public static readonly string[] UICommonAtlasTexKey = 
    {  
       "UICommonAtlas",
       "UITitleEffectAtlas",
       "UICommonSuccessWndAtlas",
       "UISkillAtlas",
       "UITitleAtlas",
       "UIItemAtlas",
       "UILoadingIconNewAtlas",
       "UIActivityNewFontAtlas",

       "UIMasterWndAtlas",
       "UIMasterWndAtlas",
       "UISystemIconAtlas",
       "UIShowBattleResultWnd",
       "UIMonsterHuntWndAtlas",
       "UILoginWndAtlas",
       "UIDialogGuideAtlas",
       "UIMasterEquipRankMedalAtlas",
       "UICommonSuccessWndAtlas",
       "UIFormationAtlas",
       "UINameplateAtlas",
       "UITaskWndAtlas",
       "UIHeroNew",
       "ReHeroMain",
       "UIChouKaWndAtlas",
       "Arena_Atlas",
       "UIMapWndAtlas",
       "UIBagWndAtlas"

    };

    static private Dictionary<string, Texture> mUICommonAtlasTexPool = null;

    static public bool PatchUICommonAtlasTex(Material _AtlasMat)
    {
        return false;
    }

    static public bool VerifyCommonAtlasTex(string _TexName)
    {
        if (string.IsNullOrEmpty(_TexName))
        {
            return false;
        }

        // The lookup uses the default string comparer, so a match must be exact and
        // case-sensitive.
        return UICommonAtlasTexPool.ContainsKey(_TexName);
    }

    static private Dictionary<string, Texture> UICommonAtlasTexPool
    {
        get
        {
            // Built once and kept for the rest of the run; later changes to the elements of
            // UICommonAtlasTexKey are not picked up.
            if (mUICommonAtlasTexPool == null)
            {
                mUICommonAtlasTexPool = new Dictionary<string, Texture>();
                if (UICommonAtlasTexKey != null && UICommonAtlasTexKey.Length > 0)
                {
                    foreach (string _TexKey in UICommonAtlasTexKey)
                    {
                        if (string.IsNullOrEmpty(_TexKey))
                        {
                            continue;
                        }

                        if (mUICommonAtlasTexPool.ContainsKey(_TexKey))
                        {
                            continue;
                        }

                        mUICommonAtlasTexPool.Add(_TexKey, null);
                    }
                }
            }
            return mUICommonAtlasTexPool;
        }
    }
}
