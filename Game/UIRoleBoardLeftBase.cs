/*
 * Base class for the left-hand role-board sub panels. It keeps the entity id from SetData, where 0
 * means the local player. It listens for changes to the local player's resources, items and hero
 * properties, and sends each change to an empty virtual hook that subclasses can override.
 * _GetMateCommonInfo builds a MateCommonInfo for a hero from its property and table rows,
 * including fragment counts. The upgrade checks build on that data and on local-player helpers,
 * and each returns false when the board shows the local player.
 */
using UnityEngine;

public class UIRoleBoardLeftBase : BaseSubPanelComp
{
    protected ulong _id;
    private RoleBoardCompoentType _child;

    /// <summary>
    /// AddEventListener attaches these three callback holders and RemoveEventListener calls End on
    /// each, so the two overrides are meant to be called as a pair.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _resUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _packageSlotUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty> _servantSlotUpdateCallBack = new ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty>();

    public override void AddEventListener()
    {
        base.AddEventListener();
        Player.LocalPlayer.Property.ResValueList.CallbackList.Attach(_resUpdateCallBack, _OnResUpdateCallBack);
        Player.LocalPlayer.Property.ItemList.CallbackList.Attach(_packageSlotUpdateCallBack, _PackageSlotUpdateCallBack);
        Player.LocalPlayer.Property.HeroPropertyList.UpdateArrayCallbackList.Attach(_servantSlotUpdateCallBack, _ServantSlotUpdateCallBack);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _resUpdateCallBack.End();
        _packageSlotUpdateCallBack.End();
        _servantSlotUpdateCallBack.End();
    }

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public override void AddReference()
	{
		base.AddReference();
	}

    /// <summary>
    /// The changed node is not inspected, so a change to any resource leads to _OnShengShuiChanged.
    /// </summary>
    private void _OnResUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _OnShengShuiChanged();
    }

    private void _PackageSlotUpdateCallBack(uint eventID, ViReceiveDataNode node, object val)
    {
        _OnPackageChanged();
    }

    private void _ServantSlotUpdateCallBack(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty Value)
    {
        _OnServantChanged();
    }

    /// <summary>
    /// This hook and the two below are empty here; a subclass overrides the one it needs to refresh
    /// its view.
    /// </summary>
    protected virtual void _OnShengShuiChanged()
    {

    }

    protected virtual void _OnPackageChanged()
    {

    }

    protected virtual void _OnServantChanged()
    {

    }

    /// <summary>
    /// An id of 0 stands for the local player: SetData(0) stores the local entity id, so
    /// _IsPlayer() then returns true.
    /// </summary>
    public virtual void SetData(ulong id)
    {
        if (id == 0)
        {
            _id = LocalPlayerControler.Instance.GetLocalPlayerEntityID();
        }
        else
        {
            _id = id;
        }
    }

    protected bool _IsPlayer()
    {
        return _id == LocalPlayerControler.Instance.GetLocalPlayerEntityID();
    }

    protected MateCommonInfo _GetMateCommonInfo(ulong id)
    {
        // The battle-camp hero property gives the template id, which selects the HeroStruct table
        // row used for the name, prefab, icon and element.
        HeroProperty tInfo = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(id);//本地玩家信息中的英

        HeroStruct heroTable = ViSealedDB<HeroStruct>.Data(tInfo.TemplateId);

        // Formatting with string.Empty leaves the icon name as the table's IconName.
        string iconName = string.Format("{0}{1}", heroTable.IconName, string.Empty);
        int color = LocalPlayerControler.Instance.GetColorOfEnitity(id);

        MateCommonInfo ret = new MateCommonInfo(id,
            tInfo.TemplateId,
            heroTable.DefinitionType,
            color, 
            UICommon.GetTextName(heroTable.NameID),
            heroTable.PrefabName,
            iconName);

        ret.SetLocked(false);
        ret.SetLevel(tInfo.Level);
        ret.SetPower(AttributeList.HeroBasePower(tInfo));
        ret.SetFragIcon(heroTable.ChipID.Data.m_Icon);
        ret.SetElementType(heroTable.ElementType);
        HeroStarRequest star = heroTable.StarRequest.Data;
        // needChip stays 0 unless the player's hero of this template has a nonzero TemplateId, so
        // SetFrag then gets (owned pieces, 0).
        int needChip = 0;
        int curpiece = Player.LocalPlayer.GetItemCount(heroTable.ChipID.Value);
		// The hero is looked up again by the table ID, and its Star selects the piece requirement,
		// separately from tInfo.
		HeroProperty heroProperty = (HeroProperty)Player.LocalPlayer.GetHero(heroTable.ID);
        if (heroProperty.TemplateId > 0) {
            needChip = star.GetHerotStarNeedPiece(heroProperty.Star);
        }
        ret.SetFrag(curpiece, needChip);
        return ret;
    }

    protected virtual bool _IsArriveMaxLevel(MateCommonInfo info)
    {
        // Returns true only for a non-negative level that has reached the local servant level cap.
        return info.Level >= LocalPlayerControler.Instance.GetLocalServantLevel() && !(info.Level < 0);
    }

    /// <summary>
    /// Always false in this base class; subclasses that support level-up override it.
    /// </summary>
    protected virtual bool _IsWaterEnoughForLevelUP(MateCommonInfo info)
    {
        return false;
    }

    protected bool _IsChipEnoughForUpGrade(MateCommonInfo info)
    {
        return LocalPlayerControler.Instance.IsChipEnoughForUpGrade(info);
    }

    protected bool _IsQualityNotArrivedMax(MateCommonInfo info)
    {
        return LocalPlayerControler.Instance.IsServantQualityNotArrivedMax(info);
    }

    protected virtual bool _IsCanStarUP()
    {

        return LocalPlayerControler.Instance.IsChipEnoughForStarUP(_id);
    }

    /// <summary>
    /// Returns true only if the hero is not the local player, has enough chips and has not reached
    /// maximum quality.
    /// </summary>
    protected virtual bool _IsCanUpGrade()
    {
        if (_IsPlayer()) {
            return false;
        }

        MateCommonInfo info = _GetMateCommonInfo(_id);
        bool enoughUpgrdae = _IsChipEnoughForUpGrade(info);
        bool notArrivedFinality = _IsQualityNotArrivedMax(info);
        return enoughUpgrdae && notArrivedFinality;
    }

    /// <summary>
    /// Both branches return false in this base class, so level-up is never offered unless a
    /// subclass overrides this.
    /// </summary>
    protected virtual bool _IsCanLevelUpOperate()
    {
        if (_IsPlayer()) {
            return false;
        }
        return false;
    }
}
