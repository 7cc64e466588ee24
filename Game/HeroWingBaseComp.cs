/*
 * Base panel for the wing star-up views: it turns the current WingStarUpData into up to three
 * material slots and five property labels, and plays a star-up effect. Show runs a fixed sequence:
 * hide effects, activate, enable the button, RefreshView, rebuild materials, refresh properties,
 * then add listeners; subclasses hook the virtual steps. mIdList and mNumList are parallel lists
 * filled by RefreshMaterialView and read by the enough-check and the effect choice; Hide and
 * Release clear them. Atlases and effect instances are static, so they are loaded once and shared
 * by every instance.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 腰部穿戴界面>>翅膀系统>>脚本
/// </summary>
public class HeroWingBaseComp : UnityEngine.MonoBehaviour
{
    #region 静态
    /// <summary>
    /// Static caches filled on first use by the properties below and then shared by all instances
    /// of the class.
    /// </summary>
    public static UIAtlas greyAtlas = null;
    public static UIAtlas normalAtlas = null;
    public static UIAtlas greyAtlasCommon = null;
    protected UIAtlas _greyAtlas
    {
        get
        {
            if (greyAtlas == null) greyAtlas = ResourceMoudle.LoadGameObject("UIItemGreyAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            return greyAtlas;
        }
    }
    protected UIAtlas _normalAtlas 
	{
		get 
		{
			if(normalAtlas==null)normalAtlas=ResourceMoudle.LoadGameObject("UIItemAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
			return normalAtlas;
		}
	}
    protected UIAtlas _greyAtlasCommon
    {
        get
        {
            if(greyAtlasCommon == null)greyAtlasCommon = ResourceMoudle.LoadGameObject("UICommonGrayAtlas", ResType.T_UIWnd).GetComponent<UIAtlas>();
            return greyAtlasCommon;
        }
       
    }
    #endregion

    #region 特效
    public static bool IsNeedUpgradeEffect = false;
    /// <summary>
    /// One cached effect instance per material count: slot 0 for one material, slot 1 for two, slot
    /// 2 for three.
    /// </summary>
    protected static GameObject[] UpgradeEffectArray = new GameObject[3];
    /// <summary>
    /// 隐藏所有特效所在的面板
    /// </summary>
    protected void HideUpgradeEffectAll()
    {
        foreach (var upgradeEffect in UpgradeEffectArray)
        {
            if (upgradeEffect != null)
            {
                upgradeEffect.SetActive(false);
            }
        }
    }
    
    public UISprite NormalAtlasCommonSprite;//图集
    public UILabel LblPropertyTitle;//属性标题
    public UITable[] EachPropertyTables;//每个属性的容器(数组)
    public UILabel[] LblPropertyNames;//属性名字
    public UILabel[] LblPropertyValues;//属性值
    public UIPanel UpgradeEffectPanel;//特效面板
    public GameObject UpgradeEffectContainer;//特效容器
    public GameObject[] MaterialContainers;//每个材料的容器(数组)
    public UIGrid MaterialContainersGrid;//材料容器的网格容器
    public UnityEngine.GameObject BtnEffect;//按钮特效
    public UISprite BtnSprite;
    public UnityEngine.BoxCollider BtnBoxCollider;
    [HideInInspector]
    public WingStarUpData mWingStarUpData;
    [HideInInspector]
    public ReceiveDataHeroProperty mReceiveData;
    protected List<int> mIdList = new List<int>();//当前材料Id列表vaule
    protected List<int> mNumList = new List<int>();//当前材料数量列表value

    public bool IsRefreshMaterial = true;

    /// <summary>
    /// 播放特效
    /// </summary>
    protected void PlayUpgradeEffect(int num)
    {
        if (UpgradeEffectContainer == null || num <= 0)
        {
            return;
        }

        // Maps the count to a cache slot; for example, num 2 uses slot 1 and, when not cached yet,
        // the prefab Effect_UI_Wing_StarUp2.
        int index = num - 1;
        index = Math.Max(index, 0);

        GameObject upgradeEffect = UpgradeEffectArray[index];

        if (upgradeEffect != null)
        {
            // Turning a cached effect off and on again restarts it instead of loading another
            // copy.
            upgradeEffect.SetActive(false);
            upgradeEffect.SetActive(true);
            return;

        }

        string prefabName;

        switch (num)
        {
            case 1:
                prefabName = "Effect_UI_Wing_StarUp";
                break;
            case 2:
                prefabName = "Effect_UI_Wing_StarUp2";
                break;
            default:
                prefabName = "Effect_UI_Wing_StarUp3";
                break;
        }

        upgradeEffect = ResourceMoudle.LoadGameObject(prefabName, ResType.T_DynamicUIPrefab);
        upgradeEffect.transform.parent = UpgradeEffectContainer.transform;
        upgradeEffect.transform.localScale = Vector3.one;
        // Placed at the container origin but pushed forward on z, then put on the NGUI layer and
        // given a render queue based on UpgradeEffectPanel so it draws together with that panel.
        upgradeEffect.transform.localPosition = new Vector3(0f, 0f, 500f);

        NGUITools.SetLayer(upgradeEffect, LayerMask.NameToLayer("NGUILayer"));
        UICommon.SetPrefabEffectRenderQueue(upgradeEffect,UpgradeEffectPanel, 30);

        upgradeEffect.SetActive(true);
        UpgradeEffectArray[index] = upgradeEffect;
    }

    public void PlayUpgradeEffect()
    {
        // The effect variant follows how many materials the current star-up needs.
        PlayUpgradeEffect(mIdList.Count);
    }

    /// <summary>
    /// 是否已经满足材料升星的条件
    /// </summary>
    /// <returns></returns>
    protected bool IsEnoughForMaterialNumAll()
    {
        // Stops at the first material the player lacks; with no materials listed, count and nTotal
        // are both 0, so the result is true.
        int count = 0;
        int nTotal = mIdList.Count;

        for (int i = 0; i < nTotal; i++)
        {
            if (ReHeroHelper.IsEnoughForMaterialNum(mIdList[i], mNumList[i]))
            {
                count++;
            }
            else
            {
                return false;
            }
        }

        return count >= nTotal;
    }

    protected bool SetMaterial(GameObject materialItem, int materialId, int materialNum, UIEventListener.VoidDelegate click_func)
    {
        int count = materialNum;
        int have = ReHeroHelper.GetMaterialNum(materialId);

        // An existing icon child is handed to the factory for reuse, so repeated refreshes do not
        // stack new icons under the container.
        Transform item = materialItem.transform.Find("P_UIRoleItemIcon");

        item = UIItemTempleteFactory.CreateItemTemplete(
            UICommon.GetConsumeItems(materialId, 101, 0, string.Empty),
            Vector3.one * 0.81f,
            Vector3.zero,
            materialItem.transform,
            0,
            0,
            false,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Format("{0}/{1}", have, count),
            item == null ? null : item.gameObject,
            false).transform;

        UIEventListener.Get(item.gameObject).onClick = click_func;

        bool enough = have >= count;

        // The Add marker appears only when the player holds fewer than required.
        materialItem.transform.Find("Add").gameObject.SetActive(!enough);

        UILabel lb_count = item.transform.Find("RightDown").GetComponent<UILabel>();

        if (enough)
        {
            UIItemTempleteFactory.GetIcon(item.gameObject).atlas = _normalAtlas;
            UIItemTempleteFactory.ResetFrame(item.gameObject);
            UIItemTempleteFactory.ResetDi(item.gameObject);
        }
        else
        {
            UIItemTempleteFactory.GetIcon(item.gameObject).atlas = _greyAtlas;
            UIItemTempleteFactory.SetFrameGrey(item.gameObject);
            UIItemTempleteFactory.SetDiGrey(item.gameObject);
        }

        // Owned and required counts are wrapped in separate NGUI colour tags; for example, have 3
        // and need 5 gives [87f34b]3[-][ffffff]/5[-].
        lb_count.text = "[87f34b]" + have + "[-][ffffff]/" + count + "[-]";

        return enough;
    }

    protected virtual void RefreshPropertyView()
    {
        // Needs at least five entries in each label array; with no data the labels keep their
        // previous text.
        if (mWingStarUpData != null)
        {
            string mLifeText = UICommon.GetTextName(90110230);
            string phyAttackText = UICommon.GetTextName(90110240);
            string magAttackText = UICommon.GetTextName(90110250);
            string phyDefenceText = UICommon.GetTextName(90110260);
            string magDefenceText = UICommon.GetTextName(90110270);

            LblPropertyNames[0].text = mLifeText;
            LblPropertyNames[1].text = phyAttackText;
            LblPropertyNames[2].text = magAttackText;
            LblPropertyNames[3].text = phyDefenceText;
            LblPropertyNames[4].text = magDefenceText;

            LblPropertyValues[0].text = "+"+mWingStarUpData.MaxHP;
            LblPropertyValues[1].text ="+"+ mWingStarUpData.PhyAttack.ToString();
            LblPropertyValues[2].text = "+" + mWingStarUpData.MagAttack.ToString();
            LblPropertyValues[3].text = "+" + mWingStarUpData.PhyDefence.ToString();
            LblPropertyValues[4].text = "+" + mWingStarUpData.MagDefence.ToString();
        }
    }

    /// <summary>
    /// 刷新材料视图
    /// </summary>
    public virtual void RefreshMaterialView()
    {
        // Both lists are cleared even when there is no data, so a later enough-check or effect
        // choice sees an empty list.
        mNumList.Clear();
        mIdList.Clear();

        if (mWingStarUpData != null)
        {
            int count = 0;

            // An item ID of 0 marks an unused slot; ID and count are added together so the two
            // lists stay index-aligned.
            if (mWingStarUpData.ItemID1 != 0)
            {
                count++;
                mIdList.Add(mWingStarUpData.ItemID1);
                mNumList.Add(mWingStarUpData.ItemNum1);
            }

            if (mWingStarUpData.ItemID2 != 0)
            {
                count++;
                mIdList.Add(mWingStarUpData.ItemID2);
                mNumList.Add(mWingStarUpData.ItemNum2);
            }

            if (mWingStarUpData.ItemID3 != 0)
            {
                count++;
                mIdList.Add(mWingStarUpData.ItemID3);
                mNumList.Add(mWingStarUpData.ItemNum3);
            }

            // Filled slots are packed to the front. For example, if only ItemID2 and ItemID3 are
            // set, container 0 shows item 2, container 1 shows item 3 and container 2 is hidden.
            int i = 0;
            for (; i < count; i++)
            {
                GameObject materialItem = MaterialContainers[i];
                materialItem.SetActive(true);
                SetMaterial(materialItem, mIdList[i], mNumList[i], OnMaterialClick);
            }

            //若材料数量有效，则需要更新表格预置的排序
            if (count > 0)
            {
                // Asks the grid to lay out again now that the set of active containers may have
                // changed.
                MaterialContainersGrid.repositionNow = true;
            }

            // Starts where the fill loop stopped, so MaterialContainers must hold at least three
            // entries.
            for (int j = i; j < 3; j++)
            {
                MaterialContainers[j].SetActive(false);
            }
        }
    }

    public virtual void Show()
    {
        HideUpgradeEffectAll();
        NGUITools.SetActive(gameObject, true);
        // The button is re-enabled before the material refresh, so a subclass's
        // RefreshMaterialView can then decide whether the button effect shows.
        SetButtonState(true);
        RefreshView();

        // Setting IsRefreshMaterial to false skips the material rebuild for one Show only, because
        // it is reset to true here.
        if (IsRefreshMaterial)
        {
            RefreshMaterialView();
        }
        else
        {
            IsRefreshMaterial = true;
        }
        RefreshPropertyView();
        // Listeners are added last, after every view holds current data.
        AddEventListeners();
    }

    public virtual void Hide()
    {
        NGUITools.SetActive(gameObject, false);
        RemoveEventListeners();
        mNumList.Clear();
        mIdList.Clear();
    }

    protected void OnMaterialClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The clicked icon carries its item ID in a UIItemTempleteData component; an ID with no
        // item record is logged and ignored.
        int id = go.GetComponent<UIItemTempleteData>().Id;//去的材料id
        ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(id);
        if (itemStruct == null)
        {
            HayUtil.Debug.LogError("HeroWingBaseComp,OnMaterialClick,itemId:"+id);
            return;
        }
        // Opens the item source window and hands it the item together with the hero main window
        // instance.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd);
        AllWndInstance.Instance.ItemSourceWndInstance.Comp.SetItemData(itemStruct, AllWndInstance.Instance.ReHeroMainIns);
    }
    #endregion

    #region 需要子类实现的方法

    /// <summary>
    /// 刷新视图
    /// </summary>
    protected virtual void RefreshView()
    {
    }

    /// <summary>
    /// 添加事件监听
    /// </summary>
    protected virtual void AddEventListeners()
    {
    }

    /// <summary>
    /// 移除事件监听
    /// </summary>
    protected virtual void RemoveEventListeners()
    {
    }
    public virtual void Release()
    {
        // Drops the material lists and the data references; the visible views are not touched
        // here.
        mNumList.Clear();
        mIdList.Clear();
        mWingStarUpData = null;
        mReceiveData = null;
    }
    #endregion

    protected void SetButtonState(bool value)
    {
        // Does nothing unless both the button sprite and its collider are assigned.
        if (BtnSprite == null || BtnBoxCollider == null)return;
        if (value)
        {
            // The enabled state borrows the atlas of NormalAtlasCommonSprite, while the disabled
            // state uses the shared grey atlas and hides the button effect.
            BtnSprite.atlas = NormalAtlasCommonSprite.atlas;
        }
        else
        {
            BtnSprite.atlas = _greyAtlasCommon;
            if (BtnEffect != null)BtnEffect.SetActive(false);
        }
        // The collider follows the state, so a greyed button also stops receiving clicks.
        BtnBoxCollider.enabled = value;
    }
}
