/*
 * Records the NGUI panels and atlases found under a window's root so the window can be re-layered
 * and its atlas textures unloaded. CollectAndSave clears the lists and walks the hierarchy
 * depth-first, gathering every UIPanel and one sprite per distinct atlas name. mAtalsSpts and
 * mAtlasReleaseMarks are kept index-aligned, so the mark at index i refers to the atlas of sprite
 * i. Forward, Back, SetMinDepth and SetMaxDepth shift every collected panel's depth by one amount
 * and add it to a running delta that RecoverDepth undoes. MarkAtlasTag sets the marks that
 * ReleaseMarkedAtlas acts on, skipping the shared atlases in PublicAtlasKeyDefine.
 */
using UnityEngine;
using System.Collections.Generic;


[ExecuteInEditMode]
public class UIWndManageComp : MonoBehaviour 
{
	[SerializeField]
	int mMinDepth;
	[SerializeField]
	int mMaxDepth;
	/// <summary>
	/// Net depth shift applied through Forward and Back since the last RecoverDepth; each step is
	/// cast to short before it is added.
	/// </summary>
	short mDepthDelta;
	[SerializeField]
	List<UIPanel> mSubPanels = new List<UIPanel>();
	[SerializeField]
	List<UISprite> mAtalsSpts = new List<UISprite>();
	[SerializeField]
	List<bool> mAtlasReleaseMarks = new List<bool>();

	
	/// <summary>
	/// Atlas names shared across windows; IsPublicAtlas matches them case-insensitively and
	/// ReleaseAtlas never unloads them.
	/// </summary>
	public static readonly string[] PublicAtlasKeyDefine = {
		"UICommonAtlas",
		"UIItemAtlas",
		"UISkillAtlas",
		"UIMasterWndAtlas",
		"UIDominateEquipAtlas",
		"UIDominateStoneAtlas",
		"UITitleAtlas",
		"ReHeroMain"
	};
	
	/// <summary>
	/// Built lazily from PublicAtlasKeyDefine on the first IsPublicAtlas call; only the keys are
	/// used, as a set of lowercase names.
	/// </summary>
	static Dictionary<string, string> PublicAtlasKeyDict = null;
	
	public UIPanel rootPanel
	{
		get {
			// Looked up on each access, so it is null when the root object has no UIPanel.
			return gameObject.GetComponent<UIPanel>();
		}
	}
	
    public void AddPanel(UIPanel srcPanel)
    {
        // A panel already in the list is not added again, but the depth bounds are recomputed in
        // both cases.
        for (int i = 0; i < mSubPanels.Count; i++) {
            if (mSubPanels[i] == srcPanel) {
                RefreshMinMax();
                return;
            }
        }
        mSubPanels.Add(srcPanel);
        RefreshMinMax();
    }

    /// <summary>
    /// Removes matching entries without recomputing the depth bounds; they are next updated by
    /// AddPanel, Forward, Back or RecoverDepth.
    /// </summary>
    public void RemovePanel(UIPanel srcPanel)
    {
        if (srcPanel == null) {
            return;
        }
        for (int i = 0; i < mSubPanels.Count; ++i) {
            if (mSubPanels[i] == srcPanel) { 
                mSubPanels.RemoveAt(i);
            } else {
            }
        }
    }

    /// <summary>
    /// Compares by atlas name only, so two atlas objects with the same name count as one; null
    /// sprites or null atlases are skipped.
    /// </summary>
    public bool HasAtlas(string strAtlasName) {
	    for (int i = 0; i < mAtalsSpts.Count; i++) {
		    if (null != mAtalsSpts[i] && null != mAtalsSpts[i].atlas && 
		        mAtalsSpts[i].atlas.name == strAtlasName) {
			    return true;
		    }
	    }   
        return false;
    }

	void AddSprite(UISprite srcSprite) {
		// Sprites without an atlas are ignored; for each atlas name only the first sprite met
		// during traversal is kept, paired with a false release mark.
		if (null != srcSprite.atlas && !HasAtlas(srcSprite.atlas.name)) {
		    mAtalsSpts.Add(srcSprite);
            mAtlasReleaseMarks.Add(false);
		}
	}
	
	/// <summary>
	/// Drops the mark at the same index as each removed sprite so both lists stay aligned.
	/// </summary>
	void RemoveSprite(UISprite srcSprite) {
		    if (null != srcSprite.atlas) {
	        for (int i = 0; i < mAtalsSpts.Count; ++i) {
	            if (mAtalsSpts[i].atlas.name == srcSprite.atlas.name) { 
	                mAtalsSpts.RemoveAt(i);
                    mAtlasReleaseMarks.RemoveAt(i);
	            } else {
	            }
	        }
	    }
	}

    /// <summary>
    /// Unloads every marked non-public atlas, then drops only the marked entries. i--
    /// re-checks the slot that shifted down after a removal.
    /// </summary>
    public void ReleaseMarkedAtlas()
    {
        // The first pass only unloads textures; entries are removed in the second pass so the
        // indexes passed to ReleaseAtlas still match the marks.
        for (int i = 0; i < mAtlasReleaseMarks.Count; i++) {
            if (mAtlasReleaseMarks[i]) {
                ReleaseAtlas(i);
            }
        }

        //删除已释放的图集标志
        for (int i = 0; i < mAtlasReleaseMarks.Count; i++) {
            if (mAtlasReleaseMarks[i]) {
                mAtlasReleaseMarks.RemoveAt(i);
                mAtalsSpts.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Returns false for any name, so ReleaseAtlas unloads the texture of each non-public marked
    /// atlas it reaches.
    /// </summary>
    bool IsAtlasBeingUsed(string strAtlasName) {

        return false;
    }

    /// <summary>
    /// Expects an already lowercased name because the keys are stored lowercase; e.g.
    /// "UICommonAtlas(Clone)" lowered to "uicommonatlas(clone)" loses "(clone)" and matches
    /// "uicommonatlas".
    /// </summary>
    public static bool IsPublicAtlas(string lowerAtlasName) {

		if (null == PublicAtlasKeyDict) {
			PublicAtlasKeyDict = new Dictionary<string, string>();
			foreach (string atlasKey in PublicAtlasKeyDefine) {
				if (string.IsNullOrEmpty(atlasKey)) {
					continue;
				}
				string loweratlasKey = atlasKey.ToLower();
				if (PublicAtlasKeyDict.ContainsKey(loweratlasKey)) {
					continue;
				}
				PublicAtlasKeyDict.Add(loweratlasKey, null);
			}
		}
		
		// Only the lowercase "(clone)" form is stripped, so a name that was not lowered first
		// keeps its "(Clone)" suffix and does not match.
		lowerAtlasName = lowerAtlasName.Replace("(clone)", string.Empty);
		
		return PublicAtlasKeyDict.ContainsKey(lowerAtlasName);
    }

    /// <summary>
    /// Out-of-range indexes, null sprites or atlases and public atlases are ignored; otherwise the
    /// sprite material's main texture is unloaded, while the list entry stays for
    /// ReleaseMarkedAtlas to remove.
    /// </summary>
    void ReleaseAtlas(int index) {
       if (mAtalsSpts.Count <= index ||
       	   null == mAtalsSpts[index] || null == mAtalsSpts[index].atlas) {
			return;
		}
		
		string strAtlasName = mAtalsSpts[index].atlas.name.ToLower();
		if (IsPublicAtlas(strAtlasName)) {
			return;
		}
		
		if (!IsAtlasBeingUsed(mAtalsSpts[index].atlas.name)) {
            Resources.UnloadAsset(mAtalsSpts[index].atlas.spriteMaterial.mainTexture);
		}
	}

	/// <summary>
	/// Builds a new list on each read from the non-null entries, in collection order.
	/// </summary>
	public List<string> atlasList {
		get { 
			List<string> atlasList = new List<string>();
			if (null != mAtalsSpts) {
				for (int i = 0; i < mAtalsSpts.Count; i++) {
					if (null != mAtalsSpts[i] && null != mAtalsSpts[i].atlas) {
						atlasList.Add(mAtalsSpts[i].atlas.name);
					}
				}
			}
			return atlasList; 
		}
	}

    /// <summary>
    /// Out-of-range indexes are ignored; the index is a position in atlasReleaseMarks.
    /// </summary>
    public void MarkAtlasTag(int atlasIndex, bool bTag) {
        if (atlasIndex >= 0 && atlasIndex < mAtlasReleaseMarks.Count) {
            mAtlasReleaseMarks[atlasIndex] = bTag;
        }
    }

    /// <summary>
    /// Returns the live list rather than a copy, so changes made through it affect
    /// ReleaseMarkedAtlas.
    /// </summary>
    public List<bool> atlasReleaseMarks {
        get { return mAtlasReleaseMarks; }
    }

    public List<UIPanel> subPanels { get { return mSubPanels; } }
    public bool isValid { get { return mSubPanels.Count > 0; } }
	public int subPanelCount {	get { return mSubPanels.Count; } }
	public int minDepth { get  { return mMinDepth; }}
	public int maxDepth { get { return mMaxDepth; } }
	public int atlasCount { get { return mAtalsSpts.Count; } }
    
	/// <summary>
	/// With bMarkReset false the release marks survive while panels and sprites are cleared;
	/// mDepthDelta is not reset here.
	/// </summary>
	public void Reset(bool bMarkReset = true)
    {
        mSubPanels.Clear();
		mAtalsSpts.Clear();
        if (bMarkReset) {
            mAtlasReleaseMarks.Clear();
        }
        mMinDepth = 0;
		mMaxDepth = 0;
    }
    
    /// <summary>
    /// Moves all panels so the shallowest reaches baseDepth: with min 13 and baseDepth 20,
    /// Forward(7) moves panels at 13 and 18 to 20 and 25.
    /// </summary>
    public void SetMinDepth(int baseDepth)
    {
        Forward(baseDepth - minDepth);
    }

    /// <summary>
    /// Moves all panels so the deepest reaches baseDepth: with max 18 and baseDepth 12, Back(6)
    /// moves panels at 13 and 18 to 7 and 12.
    /// </summary>
    public void SetMaxDepth(int baseDepth)
    {
        Back(maxDepth - baseDepth);
    }

    /// <summary>
    /// Example: panels at 10 and 15 are at 13 and 18 after Forward(3), with min 13, max 18 and
    /// delta 3.
    /// </summary>
    public void Forward(int depth = 1)
    {
        for (int i = 0; i < mSubPanels.Count; i++) {
            if (mSubPanels[i] != null) {
                mSubPanels[i].depth += depth;
            }
        }
        RefreshMinMax();
        mDepthDelta += (short)depth;
    }

    public void Back(int depth = 1)
    {
        for (int i = 0; i < mSubPanels.Count; i++) {
            if (mSubPanels[i] != null) {
                mSubPanels[i].depth -= depth;
            }
        }
        RefreshMinMax();
        mDepthDelta -= (short)depth;
    }


    /// <summary>
    /// Subtracts the accumulated delta: after Forward(3) then Back(1) the delta is 2, so panels at
    /// 12 and 17 return to 10 and 15; panels added after the shifts are moved too.
    /// </summary>
    public void RecoverDepth()
    {
        for (int i = 0; i < mSubPanels.Count; i++) {
            if (mSubPanels[i] != null) {
                mSubPanels[i].depth -= mDepthDelta;
            }
        }
        RefreshMinMax();
        mDepthDelta = 0;
    }

	
	/// <summary>
	/// With no panels the previous bounds are kept; otherwise they start at the short limits and
	/// narrow to the smallest and largest non-null panel depth.
	/// </summary>
	void RefreshMinMax()
	{
        if (mSubPanels.Count > 0) {
            mMinDepth = short.MaxValue;
            mMaxDepth = short.MinValue;
            for (int i = 0; i < mSubPanels.Count; i++) {
                if (mSubPanels[i] != null) {
                    mMinDepth = (short)Mathf.Min(mMinDepth, mSubPanels[i].depth);
                    mMaxDepth = (short)Mathf.Max(mMaxDepth, mSubPanels[i].depth);
                }
            }
        }
	}
	
	public void CollectAndSave(bool bMarkReset = true)
	{
		Reset(bMarkReset);
		TraverseNode(gameObject.transform);
        if (mSubPanels.Count > 0) {
            mMinDepth = short.MaxValue;
            mMaxDepth = short.MinValue;
            for (int i = 0; i < mSubPanels.Count; i++) {
                if (mSubPanels[i] != null) {
                }
                mMinDepth = (short)Mathf.Min(mMinDepth, mSubPanels[i].depth);
                mMaxDepth = (short)Mathf.Max(mMaxDepth, mSubPanels[i].depth);
            }
        }
	}
	
	/// <summary>
	/// Pre-order walk: a node's own panels and sprites are added before its children, which are
	/// visited in child index order.
	/// </summary>
	void TraverseNode(Transform tsRoot) {
		if (null == tsRoot) {
			return;
		}
		
		UIPanel[] panelArray = tsRoot.gameObject.GetComponents<UIPanel>();
		for (int i = 0; i < panelArray.Length; i++) {
			UIPanel panel = panelArray [i];
			AddPanel(panel);	
		}
		

		UISprite[] sprtArray = tsRoot.gameObject.GetComponents<UISprite>();
		for (int i = 0; i < sprtArray.Length; ++i) {
			UISprite spt = sprtArray [i];
			AddSprite(spt);
		}
		
		for (int i = 0; i < tsRoot.childCount; ++i) {
			TraverseNode(tsRoot.GetChild(i));
		}
	}
	
	public void CollectAtlasReferenceInfo()
	{
       // Unity's Invoke with zero delay runs _CollectAtlasReferenceInfo later in the frame loop
       // instead of inside this call.
       Invoke("_CollectAtlasReferenceInfo", 0);
	}
	
	void _CollectAtlasReferenceInfo()
	{
        // Passing true clears the release marks as well, so earlier tags are lost.
        CollectAndSave(true);
        if (mAtalsSpts.Count > 0) {
            // The owning window is found by walking up from the first collected sprite's parent to
            // the nearest BaseSubPanelComp that has a Controller; WND_None is used when no
            // component is found.
            Transform t = mAtalsSpts[0].transform.parent;
            BaseSubPanelComp bComp = null;
            if (t != null) {
                bComp = t.GetComponent<BaseSubPanelComp>();
                while ((bComp == null || bComp.Controller == null) && t != null) {
                    t = t.parent;
                    if (t != null) {
                        bComp = t.GetComponent<BaseSubPanelComp>();
                    }
                }
            }
            WndModuleDefine.WNDMODULE wnd = WndModuleDefine.WNDMODULE.WND_None;
            if (bComp != null) {
                wnd = bComp.Controller.mWndModule;
            }
            // Keyed by sprite material name, so each material is recorded once per call even when
            // several sprites share it.
            Dictionary<string, UIAtlas> atlasDic = new Dictionary<string, UIAtlas>();
            for (int i = 0; i < mAtalsSpts.Count; i++) {
                if (mAtalsSpts[i].atlas.spriteMaterial != null) {
                    if (!atlasDic.ContainsKey(mAtalsSpts[i].atlas.spriteMaterial.name)) {
                        atlasDic[mAtalsSpts[i].atlas.spriteMaterial.name] = mAtalsSpts[i].atlas;
                        
                        List<WndModuleDefine.WNDMODULE> windmoduleList = null;
                        // cWndManager keeps two static maps, material name to the windows using it
                        // and window to its atlases; entries are created on first sight and
                        // extended without duplicates.
                        if (cWndManager.AtlasViewControllerDic.ContainsKey(mAtalsSpts[i].atlas.spriteMaterial.name)) {
                            windmoduleList = cWndManager.AtlasViewControllerDic[mAtalsSpts[i].atlas.spriteMaterial.name];
                            if (!windmoduleList.Exists(v => v == wnd)) {
                                windmoduleList.Add(wnd);
                            }
                        } else {
                            windmoduleList = new List<WndModuleDefine.WNDMODULE>();
                            windmoduleList.Add(wnd);
                            cWndManager.AtlasViewControllerDic[mAtalsSpts[i].atlas.spriteMaterial.name] = windmoduleList;
                        }
                        
                        List<UIAtlas> atlasList = null;
                        if (cWndManager.ViewControllerAtlasDic.ContainsKey(wnd)) {
                            atlasList = cWndManager.ViewControllerAtlasDic[wnd];
                            if (!atlasList.Exists(a => a.spriteMaterial.name == mAtalsSpts[i].atlas.spriteMaterial.name)) {
                                atlasList.Add(mAtalsSpts[i].atlas);
                            }
                        } else {
                            atlasList = new List<UIAtlas>();
                            atlasList.Add(mAtalsSpts[i].atlas);
                            cWndManager.ViewControllerAtlasDic[wnd] = atlasList;
                        }
                    }
                }
            }
        }
	}

}
