/*
 * Builds a pop-up menu of buttons laid out from an anchor point in one of four directions, with a
 * background sized to the item count. AddReference must run before SetData, which uses the
 * children it finds. SetDele must also come before SetData, because each item receives the
 * delegate when it is created. Each SetData call destroys the previous items, clones the template
 * once per entry and positions each clone. Clicking the cover object or calling Clear removes the
 * items and hides the background.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPopMenuComponent : BaseSubPanelComp
{
    private UIDelegate.Dele<int> _dele;
    private GameObject _templete;
    private GameObject _root;
    private UIAnchor.Side _side;
    private int _count;
    private UISprite _bgSprite;
    private GameObject _cover;
    /// <summary>
    /// Items currently shown, owned by this component; _Destroy is the only place they are removed.
    /// </summary>
    private List<UIPopMenuItem> _menuItemList = new List<UIPopMenuItem>();

    private Vector3 _startPos = Vector3.zero;
    private Vector3 _position = Vector3.zero;
    /// <summary>
    /// Spacing of one item along the menu, and the padding before the first item; both feed the
    /// background size and the item offsets.
    /// </summary>
    private int _width = 80;
    private int _baseWidth = 18;

    public static UIPopMenuComponent Get(GameObject obj)
    {
        UIPopMenuComponent comp = obj.GetComponent<UIPopMenuComponent>();
        if (comp == null)
        {
            comp = obj.AddComponent<UIPopMenuComponent>();
        }

        return comp;
    }

    public override void AddReference()
    {
        base.AddReference();
        _bgSprite = transform.Find("Root/Background").GetComponent<UISprite>();
        _templete = transform.Find("TempleteBtn").gameObject;
        _root = transform.Find("Root").gameObject;
        _cover = transform.Find("Root/Touch").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_cover).onClick = _Close;
    }

    private void _Close(GameObject go)
    {
        this.Clear();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void InitTemplete(GameObject obj,GameObject root)
    {
    }

    public void SetDele(UIDelegate.Dele<int> delel)
    {
        _dele = delel;
    }

    public void Clear()
    {
        _Destroy();
        _bgSprite.gameObject.SetActive(false);
    }

    public void SetData(List<MenuItemStruct> popMenus, UIAnchor.Side dir, Vector3 startPos, Vector3 position)
    {
        _position = position;
        _startPos = startPos;
        _side = dir;
        _Destroy();
        // Set before the items are added, because _GetDeltaVector reads it for the Top layout.
        _count = popMenus.Count;
        for (int i = 0; i < popMenus.Count; i++)
        {
            _AddItem(popMenus[i], _dele, i);
        }
        _SetBGSize(_side, _count);
        _bgSprite.gameObject.SetActive(true);
        transform.position = _position;
        _root.transform.localPosition = startPos;
    }

    /// <summary>
    /// Example for Top or Bottom with three items: height is 80*3 + 18*2 = 276 and width 79,
    /// pivoted at the edge nearest the anchor and shifted 40 toward the items. Every other side
    /// grows the width the same way, to the left of a Right pivot.
    /// </summary>
    private void _SetBGSize(UIAnchor.Side dir,int count)
    {
        switch (dir)
        {
            case UIAnchor.Side.Top:
                _bgSprite.pivot = UIWidget.Pivot.Bottom;
                _bgSprite.height = _width * count + _baseWidth * 2;
                _bgSprite.width = 79;
                _bgSprite.transform.localPosition = new Vector3(0,_width/2,0);
                break;
            case UIAnchor.Side.Bottom:
                _bgSprite.pivot = UIWidget.Pivot.Top;
                _bgSprite.height = _width * count + _baseWidth * 2;
                _bgSprite.width = 79;
                _bgSprite.transform.localPosition = new Vector3(0, -(_width / 2), 0);
                break;
            default:
                _bgSprite.pivot = UIWidget.Pivot.Right;
                _bgSprite.width = _width * count + _baseWidth * 2;
                _bgSprite.height = 79;
                _bgSprite.transform.localPosition = new Vector3(-(_width / 2), 0, 0);
                break;
        }
    }

    private void _AddItem(MenuItemStruct data,UIDelegate.Dele<int> itemDele,int index)
    {
        // Cloned under _root from the template and activated. AddReference has to come before
        // SetData, which writes to the icon and label that AddReference finds.
        GameObject itemObj = NGUITools.AddChild(_root, _templete);
        UIPopMenuItem comp = UIPopMenuItem.Get(itemObj);
        comp.gameObject.SetActive(true);
        comp.AddReference();
        comp.SetData(data);
        comp.SetDele(itemDele);
        comp.AddEventListener();
        Vector3 deltaVec = _GetDeltaVector(index);
        // The clone's object name is set to the item's icon name.
        comp.name = data.Icon;
        itemObj.transform.localPosition = deltaVec;
        _menuItemList.Add(comp);
    }

    private void _Destroy()
    {
        // Destroys every item's object and empties the list, so calling it twice in a row is
        // harmless.
        for (int i = _menuItemList.Count - 1; i >= 0; i--)
        {
            NGUITools.Destroy(_menuItemList[i].gameObject);
        }
        _menuItemList.Clear();
    }

    private Vector3 _GetDeltaVector(int index)
    {
        // Bottom stacks downward from the anchor: index 0 at y = -98, index 1 at -178. Top lays
        // out a centered row 85 above the anchor; with three items, x is -80, 0 and 80. Left and
        // Right run along x with the same 98 offset for index 0.
        switch (_side)
        {
            case UIAnchor.Side.Bottom:
                return new Vector3(0, -((index + 1f) * _width + _baseWidth), 0);
            case UIAnchor.Side.Top:
                return new Vector3((-(_count - 1) * _width / 2) + index * _width ,_width+5,0);
            case UIAnchor.Side.Left:
                return new Vector3(-(index + 1) * _width - _baseWidth, 0, 0);
            case UIAnchor.Side.Right:
                return new Vector3((index + 1f) * _width + _baseWidth, 0, 0);
            default:
                return Vector3.zero;

        }
    }
}
