/*
 * Base slot view for an item. Init finds the optional Icon, YuanIcon and Name children and hides
 * the icons. SetData stores the item, then shows its icon for the player's job along with its note
 * text. A click on either icon plays a sound and passes the item to OnIconClick.
 */
using UnityEngine;

public class UISlotBase : MonoBehaviour 
{
    public UIDelegate.Dele<ReceiveDataItemProperty> OnIconClick;

	protected ReceiveDataItemProperty _data;

    private UISprite _iconSprite;
    protected UISprite _yuanIconSprite;
    private UILabel _nameLabel;

	public virtual void Init()
	{
        if (transform.Find("Icon") != null)
		{
            _iconSprite = transform.Find("Icon").GetComponent<UISprite>();         
			_iconSprite.spriteName = string.Empty;
			_iconSprite.gameObject.SetActive(false);
		}
        if (transform.Find("YuanIcon") != null)
		{
            _yuanIconSprite = transform.Find("YuanIcon").GetComponent<UISprite>();
			_yuanIconSprite.spriteName = string.Empty;
            _yuanIconSprite.gameObject.SetActive(false);
		}
        if (transform.Find("Name") != null)
        {
            _nameLabel = transform.Find("Name").GetComponent<UILabel>();
        }
		
		// 监听事件
		_AddEvent();
	}
	/// <summary>
	/// Adding the listeners again here is harmless, because each assignment replaces the previous
	/// onClick handler.
	/// </summary>
	public virtual void SetData(ReceiveDataItemProperty data)
	{
        _data = data;
        _Bind();
		_AddEvent();
	}
	protected virtual void _Bind()
	{
        // 图标
        byte jobid = Player.LocalPlayer.Property.Occupation.Value;
        ItemStruct itemTemplate = ViSealedDB<ItemStruct>.Data(_data.Template.Value);
        string iconname = itemTemplate.GetIcon(jobid);
        if(_nameLabel != null)
        {
            _nameLabel.text = UICommon.GetTextName(itemTemplate.NoteLocalID);
        }
        ViDebuger.Note("jobid:"+jobid+",iconName:"+iconname);
        // The plain icon takes precedence. The round icon is used only when there is no Icon
        // child, with "_yuan" appended, so icon abc becomes abc_yuan. Only the plain icon gets its
        // atlas set here.
        if (_iconSprite != null)
        {
            _iconSprite.gameObject.SetActive(true);
            _iconSprite.spriteName = iconname;
            _iconSprite.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item);
        }
        else if (_yuanIconSprite != null)
        {
            _yuanIconSprite.gameObject.SetActive(true);
            _yuanIconSprite.spriteName = string.Format("{0}{1}",iconname,"_yuan");
        }

	}

	private void _AddEvent()
	{
        if (_iconSprite != null)
        {
            UIEventListener.Get(_iconSprite.gameObject).onClick = _IconOnClick;
        }
        if (_yuanIconSprite != null)
        {
            UIEventListener.Get(_yuanIconSprite.gameObject).onClick = _IconOnClick;
        }
    }


    private void _IconOnClick(GameObject go)
    {
        // The sound plays only when a listener is set.
        if (OnIconClick != null)
        {
            _PlaySelectSound();
            OnIconClick(_data);
        }
    }
    private void _PlaySelectSound()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
    }

    /// <summary>
    /// Assumes Init found a Name child.
    /// </summary>
    public void _SetNameLabel(string name)
    {
        _nameLabel.text = name;
    }
}
