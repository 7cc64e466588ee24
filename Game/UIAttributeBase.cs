/*
 * Builds the single-attribute row widget and the data it shows. UIAttributeBase receives an
 * AttrbuiteData through SetData, and its _Bind looks up a localized name by attribute type and a
 * display value from AttributeDicManager, then writes both into the Caption label. AttrbuiteData
 * and AttributePlusData carry the type and value pairs that feed it. UIAttributeListTempleteBase
 * is a separate list-shaped base: its SetData and UpdateData replace the whole list and then call
 * _Bind or _UpdateBind, which subclasses fill in. AddReference must run before SetData, because
 * _Bind writes to the caption that AddReference finds.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 属性的基类
/// </summary>
public class UIAttributeBase : UIAttributeTemplete<object> {

    public UIDelegate.BoolDele IsOnUpdateDele;  //属性刷新终止条件
    public UIDelegate.Dele OnRefleshEnd;//刷新一轮属性后调用
    protected UILabel _caption;

    public override void AddReference() {
        base.AddReference();
        // Needs a child named Caption with a UILabel. Without it, Find returns null and
        // GetComponent throws, and _Bind would have no label to write to.
        _caption = transform.Find("Caption").GetComponent<UILabel>();

    }

    public override void AddEventListener() {
        base.AddEventListener();
    }

    public override void RemoveEventListener() {
        base.RemoveEventListener();
    }

    public override void Show() {
        base.Show();
    }

    public override void Hide() {
        base.Hide();
    }

    public override void SetData(object data) {
        base.SetData(data);
    }

    protected override void _Bind() {
        base._Bind();
        // The name and the value each get their own NGUI color tag, four spaces apart. For
        // example, name N with display value 12 gives "[FCFBD2]N[-]    [00ff00]+12[-]".
        string attrName = "[FCFBD2]{0}[-]";
        attrName = string.Format(attrName, _GetAttributeName());
        
        string captionText = string.Format("{0}    [00ff00]+{1}[-]", attrName, AttributeDicManager.Instance().GetAttValue(_GetAttributeType(), _GetAttributeValue()));
        _caption.text = captionText;
    }

    protected virtual string _GetAttributeName() {
        int type = _GetAttributeType();
        string name = string.Empty;
        // Only types 1, 3, 4, 5 and 9 map to a text id here. Any other type returns an empty name,
        // so the caption shows only the value.
        switch (type) {
            case 1:
                name = _GetTextName(15113);
                break;
            case 3:
                name = _GetTextName(15114);
                break;
            case 4:
                name = _GetTextName(15115);
                break;
            case 5:
                name = _GetTextName(15116);
                break;
            case 9:
                name = _GetTextName(15117);
                break;
        }
        return name;
    }

    /// <summary>
    /// This overload asks AttributeDicManager for the name, instead of using the fixed text ids in
    /// the parameterless version.
    /// </summary>
    protected virtual string _GetAttributeName(int attributeType) {
        return AttributeDicManager.Instance().GetAttrName(attributeType);
    }

    protected virtual int _GetAttributeType() {
        // The cast has no check, so SetData must be given an AttrbuiteData or a subclass of it.
        // The value getter below relies on the same cast.
        return ((AttrbuiteData)_data).AttributeType;
    }

    protected virtual int _GetAttributeValue() {
        return ((AttrbuiteData)_data).AttributeValue;
    }
}
/// <summary>
/// 由DB数据表中获取的ID和Value的数据来源
/// </summary>
public class AttrbuiteData {
    public int AttributeType;
    public int AttributeValue;
}

/// <summary>
/// 由DB数据表中获取的ID和Value还有PlusValue的数据来源
/// </summary>
public class AttributePlusData : AttrbuiteData {
    public int AttributePlusValue;
}


/// <summary>
/// 属性模板
/// </summary>
public class UIAttributeListTempleteBase<T> : BaseSubPanelComp {
    protected List<T> _data = new List<T>();

    public override void AddReference(){
        base.AddReference();

    }
    public override void AddEventListener() {
        base.AddEventListener();
    }

    public override void RemoveEventListener() {
        base.RemoveEventListener();
    }

    public override void Show() {
        base.Show();
    }

    public override void Hide() {
        base.Hide();
    }

    public virtual void SetData(List<T> data) {
        // The list is stored by reference, not copied, so later changes the caller makes to it
        // show up in _data.
        _data = data;
        _Bind();
    }

    public virtual void UpdateData(List<T> data) {
        _data = data;
        _UpdateBind();
    }

    protected virtual void _Bind() {

    }

    protected virtual void _UpdateBind() {
        
    }
}
