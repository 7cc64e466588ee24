/*
 * Shows one treasure type at a time from the shared MasterTreasureModel type list, paged with left
 * and right buttons and a row of page dots. Init resets the selection, loads the type list, can
 * jump to a pending mTreasureID, subscribes to the local player's DominateLingQiList updates, then
 * builds the dots and draws the selection. The selected index lives in the model, so the dots, the
 * arrow atlases and the displayed content all read it from there. An active record shows
 * ActiveComp and a lazily loaded per-type effect; an inactive one shows ConditionComp.
 * RemoveReference ends the subscription and clears the pending ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIMasterTreasureComp : ActivityBase
{
    public UISprite BtnLeft;
    public UISprite BtnRight;
    public UILabel LblName;
    public UIGrid PageGrid;
    public GameObject PageTemplate;
    public TreasureConditionComp ConditionComp;
    public TreasureActiveComp ActiveComp;
    public GameObject ActiveEffect;
    public UITexture TreasureTexture;
    /// <summary>
    /// Indexed in step with mResourceNameArray; null slots are filled by GetTreasureEffect on first
    /// use and kept for later selections.
    /// </summary>
    public GameObject[] TreasureEffects;

    public UIPanel SelfPanel;
    public TweenAlpha TwAlpha;
    public UIWidget TwAlphaWidget;
    public UIPanel SubPanel;
    public GameObject EffectContainer;

    MasterType m_eType = MasterType.Type_Treasure;
    public MasterType Type { get { return m_eType; } }

    ReceiveDataDominateLingQiProperty mSelectReceive;
    List<UISprite> mPageSpriteList = new List<UISprite>();

    /// <summary>
    /// Captured from the buttons on the first Init: the right button's atlas becomes the normal one
    /// and the left button's the grey one, and CheckArrowState swaps them to mark the ends of the
    /// list.
    /// </summary>
    UIAtlas mNormalTreasureAtlas;
    UIAtlas mGreyTreasureAtlas;

    GameObject mModelObj;
    /// <summary>
    /// The effect currently shown, kept so that a change of selection can hide it.
    /// </summary>
    GameObject mLastTreasureEffect;

    System.String[] mResourceNameArray;

    ViAsynCallback<ViReceiveDataNode, object> _dominateLingQiListUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void AddReference()
    {
    }

    public override void RemoveReference()
    {
        RemoveEventListener();
        Clear();
        mSelectReceive = null;

        // Clears the pending target so that a later Init does not jump to the same type again.
        UIDataMgr.Ins.MasterTreasureModel.mTreasureID = -1;
    }

    private void AddEventListener()
    {
		UIEventListener.Get(BtnLeft.gameObject).onClick = OnBtnLeftClick;
		UIEventListener.Get(BtnRight.gameObject).onClick = OnBtnRightClick;
        // The subscription stays attached until RemoveEventListener calls End on this callback
        // handle.
        Player.LocalPlayer.Property.DominateLingQiList.CallbackList.Attach(_dominateLingQiListUpdateCallBack, _OnDominateLingQiListUpdateCallBack);
    }

    private void RemoveEventListener()
    {
        _dominateLingQiListUpdateCallBack.End();
    }

    /// <summary>
    /// Only a selection that is not yet active gets redrawn; if the update activated it, the
    /// re-read record takes the active branch and ActiveComp.Show receives refresh as true.
    /// </summary>
    private void _OnDominateLingQiListUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        if (mSelectReceive != null)
        {
            if (mSelectReceive.Active.Value != 1)
            {
                RefreshItemForSelect(true);
            }
        }
    }

	private void OnBtnLeftClick(GameObject go)
	{
        SoundManager.Instance.PlayBtnScrollOpenSound();
        int curSelect = UIDataMgr.Ins.MasterTreasureModel.mSelectIndex;
        // At index 0 this gives -1, so the click only plays the sound.
        --curSelect;
        if (curSelect >= 0)
        {
            UIDataMgr.Ins.MasterTreasureModel.mSelectIndex = curSelect;

            TwAlpha.gameObject.SetActive(false);

            RefreshItemForSelect();

            RefreshPageState();
        }
	}

	private void OnBtnRightClick(GameObject go)
	{
        SoundManager.Instance.PlayBtnScrollOpenSound();
        int curSelect = UIDataMgr.Ins.MasterTreasureModel.mSelectIndex;
        ++curSelect;
        // The last valid index is Count - 1; with 7 types, a click at index 6 gives 7 and is
        // ignored.
        int maxValue = UIDataMgr.Ins.MasterTreasureModel.mTypeList.Count;
        if (curSelect < maxValue)
        {
            UIDataMgr.Ins.MasterTreasureModel.mSelectIndex = curSelect;

            TwAlpha.gameObject.SetActive(false);

            RefreshItemForSelect();

            RefreshPageState();
        }
    }

    public override void Init(object data)
    {
        // Looked up by db.ID - 1 in GetTreasureEffect; the empty last entry makes that slot return
        // no effect.
        mResourceNameArray = new string[]{"Effect_UI_ShiLongMoQiang", "Effect_UI_LongFengJinJia", "Effect_UI_XuanGuiYin",
                                        "Effect_UI_WanShouZhen", "Effect_UI_DaXuMiMoZhu", "Effect_UI_MieShengTong", "Effect_UI_JuLingWan", string.Empty};

        // Keeps the sub panel drawn above this panel: with self depth 5 and sub depth 3, the sub
        // depth becomes 8. Equal depths are left alone.
        if (SelfPanel.depth > SubPanel.depth)
        {
            SubPanel.depth += SelfPanel.depth;
        }

        TwAlpha.gameObject.SetActive(false);
        UIDataMgr.Ins.MasterTreasureModel.mSelectIndex = 0;
        // The type list must be loaded here, before the ID search below and before the page dots
        // are built.
        UIDataMgr.Ins.MasterTreasureModel.GetDBTypeList();

        // Filled only when null, so the atlases are taken before CheckArrowState has swapped them;
        // capturing again on a later Init could pick up a swapped atlas.
        if (mNormalTreasureAtlas == null)
        {
            mNormalTreasureAtlas = BtnRight.atlas;
        }

        if (mGreyTreasureAtlas == null)
        {
            mGreyTreasureAtlas = BtnLeft.atlas;
        }

        ConditionComp.OwnerComp = this;

        AddEventListener();

        // -1 means no pending target. If no type matches, the selection stays at 0, and the ID is
        // cleared in either case.
        if (UIDataMgr.Ins.MasterTreasureModel.mTreasureID != -1)
        {
            for (int i = 0; i < UIDataMgr.Ins.MasterTreasureModel.mTypeList.Count; i++)
            {
                DominateLingQiType db = UIDataMgr.Ins.MasterTreasureModel.mTypeList[i];
                if (db.ID == UIDataMgr.Ins.MasterTreasureModel.mTreasureID)
                {
                    UIDataMgr.Ins.MasterTreasureModel.mSelectIndex = i;
                    break;
                }
            }
            UIDataMgr.Ins.MasterTreasureModel.mTreasureID = -1;
        }

        // Starts the view with no effect showing, including effects cached from an earlier open.
        mLastTreasureEffect = null;
        HideTreasureEffectAll();

        RefreshView(true);
    }

    void HideTreasureEffectAll()
    {
        for (int i = 0; i < TreasureEffects.Length; i++)
        {
            GameObject effect = TreasureEffects[i];
            if (effect != null)
            {
                effect.SetActive(false);
            }
        }
    }

    public void Clear()
    {
        mPageSpriteList.Clear();
    }

    public override void ReSetData(object data)
    {
    }

    /// <summary>
    /// Rebuilding the page dots is optional, because a change of selection alone only needs the
    /// content redrawn.
    /// </summary>
    public void RefreshView(bool is_refresh_page = false)
    {
        if (is_refresh_page)
        {
            RefreshPage();
        }

        RefreshItemForSelect();
    }

    /// <summary>
    /// Index 0 greys the left arrow and index Count - 1 greys the right. With a single type, index
    /// 0 takes the first branch, so the right arrow stays normal.
    /// </summary>
    private void CheckArrowState()
    {
        int curSelect = UIDataMgr.Ins.MasterTreasureModel.mSelectIndex;
        int maxValue = UIDataMgr.Ins.MasterTreasureModel.mTypeList.Count;
        if (curSelect == 0)
        {
            BtnLeft.atlas = mGreyTreasureAtlas;
            BtnRight.atlas = mNormalTreasureAtlas;
        }
        else if (curSelect >= (maxValue - 1))
        {
            BtnLeft.atlas = mNormalTreasureAtlas;
            BtnRight.atlas = mGreyTreasureAtlas;
        }
        else
        {
            BtnLeft.atlas = mNormalTreasureAtlas;
            BtnRight.atlas = mNormalTreasureAtlas;
        }
    }

    /// <summary>
    /// Re-fetches the selected record on every call; if the record or its type entry is null,
    /// nothing changes on screen.
    /// </summary>
    private void RefreshItemForSelect(bool refresh = false)
    {
        mSelectReceive = UIDataMgr.Ins.MasterTreasureModel.GetPropertyBySelectIndex();
        if (mSelectReceive != null)
        {
            DominateLingQiType db = UIDataMgr.Ins.MasterTreasureModel.GetDBLingQiType(mSelectReceive.TemplateID.Value);
            if (db != null)
            {
                // Reset before either component is shown, so no stale maximum carries over between
                // types.
                UIDataMgr.Ins.MasterTreasureModel.mChangePropertyListMaxLevel = 0;

                LblName.text = UICommon.GetTextName(db.Note);
                if (mSelectReceive.Active.Value == 1)
                {
                    ConditionComp.Hide();

                    ActiveComp.Show(db, mSelectReceive, refresh);

                    UICommon.GetTextureByName(TreasureTexture, db.ModelID, true, true);
                    TreasureTexture.MakePixelPerfect();

                    // The type ID is 1-based against the effect arrays: ID 3 gives index 2, and ID
                    // 0 is clamped to index 0.
                    int effectNameIndex = db.ID - 1;
                    effectNameIndex = Math.Max(effectNameIndex, 0);
                    GameObject treasureEffect = GetTreasureEffect(effectNameIndex);
                    if (treasureEffect != null)
                    {
                        treasureEffect.SetActive(true);
                    }

                    // The previous effect is hidden only if it differs, so reselecting the same
                    // type leaves its effect running.
                    if (mLastTreasureEffect != null && mLastTreasureEffect != treasureEffect)
                    {
                        mLastTreasureEffect.SetActive(false);
                    }
                    mLastTreasureEffect = treasureEffect;
                }
                else
                {
                    // mLastTreasureEffect is left set, so a later active selection can still hide
                    // or reuse it.
                    if (mLastTreasureEffect != null)
                    {
                        mLastTreasureEffect.SetActive(false);
                    }

                    ConditionComp.Show(db, mSelectReceive);
                    ActiveComp.Hide();

                    UICommon.GetTextureByName(TreasureTexture, db.ModelID, true, true);
                    TreasureTexture.MakePixelPerfect();
                }
            }
        }
    }

    /// <summary>
    /// Returns the cached effect if there is one. Otherwise it loads the named prefab under
    /// EffectContainer, matches its render queue to SelfPanel, moves it to NGUILayer, resets its
    /// scale and position, and caches it. An empty name gives null.
    /// </summary>
    GameObject GetTreasureEffect(int index)
    {
        GameObject effect = TreasureEffects[index];
        if (effect == null)
        {
            string resourceName = mResourceNameArray[index];
            if (string.IsNullOrEmpty(resourceName))
            {
                return null;
            }

            effect = ResourceMoudle.LoadGameObject(resourceName, ResType.T_DynamicUIPrefab);
            effect.transform.parent = EffectContainer.transform;

			UICommon.SetPrefabEffectRenderQueue(effect, SelfPanel);
            NGUITools.SetLayer(effect, LayerMask.NameToLayer("NGUILayer"));
            effect.transform.localScale = Vector3.one;
            effect.transform.localPosition = Vector3.zero;
            TreasureEffects[index] = effect;
        }
        return effect;
    }

    /// <summary>
    /// Changes only the dot sprite names and the arrows, without rebuilding the dots as RefreshPage
    /// does.
    /// </summary>
    void RefreshPageState()
    {
        int curSelect = UIDataMgr.Ins.MasterTreasureModel.mSelectIndex;
        int maxValue = mPageSpriteList.Count;
        for (int i = 0; i < maxValue; i++)
        {
            UISprite item = mPageSpriteList[i];
            if (item != null)
            {
                if (i == curSelect)
                {
                    item.spriteName = "Dian_1";
                }
                else
                {
                    item.spriteName = "Dian_2";
                }
            }
        }

        CheckArrowState();
    }

    /// <summary>
    /// Destroys the existing dot clones and creates one clone of PageTemplate for each type.
    /// DestroyImmediate removes the old clones at once instead of at the end of the frame.
    /// </summary>
    void RefreshPage()
    {
        int count = UIDataMgr.Ins.MasterTreasureModel.mTypeList.Count;
        int curSelect = UIDataMgr.Ins.MasterTreasureModel.mSelectIndex;

        int itemCount = mPageSpriteList.Count;
        for (int i = 0; i < itemCount; i++)
        {
            UISprite item = mPageSpriteList[i];
            if (item != null)
            {
                DestroyImmediate(item.transform.parent.gameObject);
            }
        }
        mPageSpriteList.Clear();

        for (int i = 0; i < count; i++)
        {
            GameObject go = NGUITools.AddChild(PageGrid.gameObject, PageTemplate);
            go.name = PageTemplate.name + "_" + i;

            go.gameObject.SetActive(true);
            // The stored sprite is the clone's Bg child, which is why the destroy loop above
            // removes the sprite's parent.
            UISprite mSpriteBk = go.transform.FindChild("Bg").GetComponent<UISprite>();

            mPageSpriteList.Add(mSpriteBk);

            if (curSelect == i)
            {
                mSpriteBk.spriteName = "Dian_1";
            }
            else
            {
                mSpriteBk.spriteName = "Dian_2";
            }
        }

        // Asks the grid to lay out the new dots again.
        PageGrid.repositionNow = true;
        CheckArrowState();
    }
}
