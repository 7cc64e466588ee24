/*
 * Generic item icon cell. AddReference finds the sprite, texture and fragment sprite under the
 * P_UIItemIcon child, and SetData binds an ItemDataBase and hooks click and press. _SetIcon
 * chooses between an atlas sprite and a loaded texture based on ItemType. For plain items it also
 * checks the ItemStruct's view type and item type, and it uses a gray shader or atlas when grey is
 * set. A click passes the data to OnIconClick, and a press passes the pressed state, the template
 * id and this transform to ShowItemInfo.
 */
using UnityEngine;

//通用UI模块，装备预设显示模块组件
public class UIItemTemplete : UIItemTempleteBase
{
    /// <summary>
    /// Press callback: isPress is true on press and false on release. It also receives the item
    /// template and this cell's transform.
    /// </summary>
    public delegate void _ShowItemInfo(bool isPress, int itemTemplate, Transform trans);

    public UIDelegate.Dele<object> OnIconClick;
    public _ShowItemInfo ShowItemInfo;

    protected UISprite _iconSprite;//装备图片
    protected UITexture _iconTexture;
    protected  UISprite _chipSprite;
    protected GameObject _itemObj;//在装备槽中放置合成完物品的物体

    /// <summary>
    /// Returns the UIItemTemplete already on go, or adds a new one.
    /// </summary>
    public static UIItemTemplete Get( GameObject go) {
        UIItemTemplete component = go.GetComponent<UIItemTemplete>();
        if (component == null) {
            component = go.AddComponent<UIItemTemplete>();
        }
        return component;
    }
    public override void AddReference()
    {
        base.AddReference();
        _InitIcon();
    }

    void _TryLoadIcon( string fileName ) {
        // The file name is turned into a PNG path and loaded as a dynamic UI texture.
        string path = SysInfosVars.GetPNGFileName(fileName);

        Texture2D tt = ResourceMoudle.LoadAsset<Texture2D>(path, ResType.T_UIDynamicTexture);

        _iconTexture.mainTexture = tt;
        _iconTexture.mbReleaseResWhenDestroyManualFlag = true;

        // Grey data uses the Unlit/Transparent Greyed shader and other data uses Unlit/Transparent
        // Colored, so one texture can show both states.
        if( ((ItemDataBase)_data).grey ) {
            _iconTexture.shader = Shader.Find("Unlit/Transparent Greyed");
        }
        else {
            _iconTexture.shader = Shader.Find("Unlit/Transparent Colored");
        }
    }

    protected virtual void _InitIcon(){
        // The icon parts must sit under P_UIItemIcon as Sprite, Texture and SuiPianIcon. A missing
        // child throws here.
        _itemObj = transform.FindChild("P_UIItemIcon").gameObject;

        _iconSprite = _itemObj.transform.FindChild("Sprite").GetComponent<UISprite>();
        _iconTexture = _itemObj.transform.FindChild("Texture").GetComponent<UITexture>();
        _chipSprite = _itemObj.transform.FindChild("SuiPianIcon").GetComponent<UISprite>();
    }

	public override void AddEventListener()
	{
	    base.AddEventListener();	
	}
	
	public override void RemoveEventListener()
	{
	    base.RemoveEventListener();
	}

	public override void Show(){
	    base.Show();
	}

	public override void Hide()
	{
	    base.Hide();
	}

    public virtual void SetSelected( bool bActive ) {

    }

	public override void SetData(object data)
	{
	    base.SetData(data);

	    // Handlers are set by assignment, so repeated SetData calls do not stack them.
	    _AddEvent();
	}

	protected override void _Bind()
	{
	    base._Bind();
	    _SetIcon();
    }

    void _SetIcon() {

        ResValueType type = ((ItemDataBase)_data).ItemType;
        bool grey = ((ItemDataBase)_data).grey;
        string icon = _GetIcon();
        // Heroes and beasts always use a loaded texture. Every other type starts as a sprite with
        // the icon name, which the checks below may change.
        switch( type ) {
            case ResValueType.RES_VALUE_HERO:
            case ResValueType.RES_VALUE_BEAST:
                _iconSprite.gameObject.SetActive(false);
                _iconTexture.gameObject.SetActive(true);
                _TryLoadIcon(icon);
                break;
            default:
                _iconSprite.gameObject.SetActive(true);
                _iconTexture.gameObject.SetActive(false);
                _iconSprite.spriteName = icon;
                break;
        }

        // Plain items look up their ItemStruct. If none is found, a warning with the id and type
        // is logged and the sprite keeps its previous atlas.
        if( type == ResValueType.RES_VALUE_ITEM ) {
            ItemStruct itemStruct = ViSealedDB<ItemStruct>.GetData(((ItemDataBase)_data).ItemTemplate);
            if (itemStruct == null)
            {
                HayUtil.Debug.LogWarning(string.Format("无法显示，ID：{0}，Type：{1}", ((ItemDataBase)_data).ItemTemplate, (int)((ItemDataBase)_data).ItemType));
                return;
            }

            // View type 3 shows the item as a loaded texture instead of a sprite. The texture is
            // loaded by the ItemStruct's m_Icon rather than by _GetIcon.
            if( itemStruct.m_viewType == 3 ) {
                _iconSprite.gameObject.SetActive(false);
                _iconTexture.gameObject.SetActive(true);

                _iconTexture.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(ViSealedDB<ItemStruct>.Data(((ItemDataBase)_data).ItemTemplate).m_Icon), ResType.T_UIDynamicTexture);
                _iconTexture.mbReleaseResWhenDestroyManualFlag = true;

                if( ((ItemDataBase)_data).grey ) {
                    _iconTexture.shader = Shader.Find("Unlit/Transparent Greyed");
                }
                else {
                    _iconTexture.shader = Shader.Find("Unlit/Transparent Colored");
                }
            }
            else if (itemStruct.m_Type.Value == System.Convert.ToInt32(ItemType.CHIP_QI_ITEM)) {//装备碎片
                _iconSprite.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Equip,grey);
                _iconSprite.spriteName = _GetIcon();
            }
            else {
                _iconSprite.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item, grey);
                _iconSprite.spriteName = _GetIcon();
            }
        }
        else if( type == ResValueType.RES_VALUE_MASTER_EQUIP ) {
            _iconSprite.atlas= AtlasResourceManager.Instance.GetAtlas(AtlasEnum.MasterEquip, grey);
            _iconSprite.spriteName = _GetIcon();
        }
        else if( type == ResValueType.RES_VALUE_DOMINATE_STONE ) {
            _iconSprite.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Stone, grey);
            _iconSprite.spriteName = _GetIcon();
        }
        else if (type == ResValueType.RES_VALUE_MASTER_PLATE) {
            _iconSprite.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Stone, grey);
            _iconSprite.spriteName = _GetIcon();
        }
    }

    protected virtual bool _useGrayAtlas() {
        return false;
    }

    private void _AddEvent()
    {
        UIEventListener.Get(_iconSprite.gameObject).onClick = new UIEventListener.VoidDelegate(_IconOnClick);
        // Assignment replaces earlier handlers, so rebinding keeps exactly one click handler and
        // one press handler.
        UIEventListener.Get(_iconSprite.gameObject).onPress = new UIEventListener.BoolDelegate(_IconOnPress);
    }

    private void _IconOnPress(GameObject go, bool isPress)
    {
        // Does nothing unless ShowItemInfo is set.
        if (ShowItemInfo!=null)
        {
            ShowItemInfo(isPress, ((ItemDataBase)_data).ItemTemplate, transform);
        }
    }
    private void _IconOnClick(GameObject go)
    {
        if (OnIconClick!=null)
        {
            OnIconClick(_data);
        }
    }
}
