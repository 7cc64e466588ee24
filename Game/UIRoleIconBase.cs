/*
 * Role icon widget. AddReference caches the icon, colour, name, rank-point and element children.
 * _Bind then fills in the icon, the name and the colour from the bound RoleIconDataBase. The icon
 * comes from the hero table row of the battle-camp hero with the data's ID. The name is the local
 * player's name placed in a rank-coloured format string, and characterID acts as the rank key for
 * the colour and the rank points.
 */
using UnityEngine;

public class UIRoleIconBase : EntityIconBase
{
	protected UISprite _colorSprite;
	protected UILabel _nameLabel;
	protected UISprite _iconSprite;
    RankPoint _rankPoint;
    private UISprite _elmentSprite;
	
	public override void AddReference()
	{
		base.AddReference();
		_iconSprite = transform.FindChild ("Icon").GetComponent<UISprite> ();
		_colorSprite = transform.FindChild ("Color").GetComponent<UISprite> ();
		_nameLabel = transform.FindChild ("NameInfo/NameLabel").GetComponent<UILabel> ();
        _rankPoint = transform.FindChild("ColorPoint").GetComponent<RankPoint>();
        _elmentSprite = transform.FindChild("Elment").GetComponent<UISprite>();
	}
	
	public override void AddEventListener()
	{
		base.AddEventListener();
	}
	
	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}
	
	public override void Show()
	{
		base.Show();
	}
	
	public override void Hide()
	{
		base.Hide();
	}
	
	public override void SetData(object data)
	{
		base.SetData(data);
	}
	
	protected override void _Bind()
	{
		base._Bind();
		// These run after base._Bind and read the bound data through _GetID and _GetRankType.
		_SetRoleIcon();
		_SetName();
		_SetColor();
	}


	
	protected virtual void _SetRoleIcon()
	{
		string icon = _GetIcon();
		// A null or empty icon name falls back to the "TouXiang" sprite.
		if (string.IsNullOrEmpty (icon)) {
			_iconSprite.spriteName = "TouXiang";
		}
		else {
			_iconSprite.spriteName = icon + string.Empty;
		}
	}
	
	protected ulong _GetID()
	{
		// The data must be a RoleIconDataBase; for any other type the as-cast gives null.
		return (_data as RoleIconDataBase).ID;
	}
	
	protected virtual string _GetIcon()
	{
		HeroProperty tInfo = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_GetID());//本地玩家信息中的英
		HeroStruct heroTable = ViSealedDB<HeroStruct>.Data(tInfo.TemplateId);
		return heroTable.IconName;
	}
	
	protected virtual string _GetName()
	{
		return Player.LocalPlayer.Property.PlayerName.Value;
	}
	
	protected virtual int _GetLevel()
	{
		return LocalPlayerControler.Instance.GetLocalServantLevel();
	}
	
	protected virtual void _SetName()
	{
		// The rank's format string is filled with the name as its argument.
		string colorString = _GetColorFormatStr(_GetRankType());
		string paramName = string.Format(colorString, _GetName());
		_nameLabel.text = paramName;
	}
	
	protected virtual void _SetColor()
    {
      
		string colorString = _GetColorFormatStr(_GetRankType());
        // The ColorStruct row is looked up by the rank type, and its Rank, with a first argument
        // of 1, picks the colour sprite, while RankPoint gets the raw rank type.
        ColorStruct colorInfo = ViSealedDB<ColorStruct>.Data(_GetRankType());
		_colorSprite.spriteName = LocalPlayerControler.Instance.GetRankSpriteName(1, colorInfo.Rank);
		_rankPoint.SetData(_GetRankType());
	}
	
	protected virtual int _GetRankType()
	{
		// Reads through _GetData(), while _GetID reads the _data field directly.
		return (_GetData() as RoleIconDataBase).characterID;
	}
}
