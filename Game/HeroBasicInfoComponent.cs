/*
 * Sub-panel showing a hero's base stats. AddReference runs Init, which places the panel, wires the
 * return button and fills each caption from the UI text table. SetData then looks up the hero by
 * id and writes the values from the hero's base attribute list into the same rows. Captions and
 * values share row paths under RightAttr/Panel, with Caption and Label children, so a new stat
 * needs a caption line in Init and a value line in FillContent. The lifecycle overrides only pass
 * through to the base panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroBasicInfoComponent : BaseSubPanelComp
{
    private ulong _id;
    private HeroProperty _property;
    private EnitityAttributeList _attributeList;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void AddReference()
    {
        base.AddReference();

        Init();
    }

    /// <summary>
    /// Must come after AddReference. The hero property is read once here and reused by FillContent,
    /// which finds every row by path on each call.
    /// </summary>
    public void SetData(ulong id, Dictionary<int, int> dicPlusValue = null)
    {
        _id = id;
        _property = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id); 
        FillContent();
    }

    /// <summary>
    /// Sets a fixed local position with z -1000, then writes each caption from the text table by
    /// id.
    /// </summary>
    private void Init()
    {
        //transform to the pos needed
        transform.localPosition = new Vector3(0, 0, -1000);

        //back button
        GameObject backBtn = GetGo(gameObject, "Return");
        UIEventListener.Get(backBtn).onClick = _BackBtnOnClick;

        UILabel label = null;
        GameObject attrList = GetGo(gameObject, "RightAttr/Panel");
        label = GetElement<UILabel>(attrList, "Title1");
        label.text = _GetTextName(15107);

        label = GetElement<UILabel>(attrList, "Title2");
        label.text = _GetTextName(15108);

        label = GetElement<UILabel>(attrList, "Life/Caption");
        label.text = _GetTextName(15113);

        label = GetElement<UILabel>(attrList, "PhyAttack/Caption");
        label.text = _GetTextName(15114);

        label = GetElement<UILabel>(attrList, "MagAttack/Caption");
        label.text = _GetTextName(15115);

        label = GetElement<UILabel>(attrList, "PhyDefence/Caption");
        label.text = _GetTextName(15116);

        label = GetElement<UILabel>(attrList, "MagDefence/Caption");
        label.text = _GetTextName(15117);

        label = GetElement<UILabel>(attrList, "BaoJi/Caption");
        label.text = _GetTextName(15110);

        label = GetElement<UILabel>(attrList, "RenXing/Caption");
        label.text = _GetTextName(15112);

        label = GetElement<UILabel>(attrList, "ShanBi/Caption");
        label.text = _GetTextName(15111);

        label = GetElement<UILabel>(attrList, "MingZhong/Caption");
        label.text = _GetTextName(15109);
    }

    /// <summary>
    /// Values are the hero's base attributes computed from the stored property, written as plain
    /// numbers; each row path must match the caption path in Init so the pair lines up.
    /// </summary>
    private void FillContent()
    {
        UILabel label = null;
        GameObject attrList = GetGo(gameObject, "RightAttr/Panel");
        label = GetElement<UILabel>(attrList, "Life/Label");
        AttributeList attr = AttributeList.HeroBaseAttr(_property);
        label.text = attr.Get(PropertyIndex.MaxHP).ToString();

        label = GetElement<UILabel>(attrList, "PhyAttack/Label");
        label.text = attr.Get(PropertyIndex.PhyAttack).ToString();

        label = GetElement<UILabel>(attrList, "MagAttack/Label");
        label.text = attr.Get(PropertyIndex.MagAttack).ToString();

        label = GetElement<UILabel>(attrList, "PhyDefence/Label");
        label.text = attr.Get(PropertyIndex.PhyDefence).ToString();

        label = GetElement<UILabel>(attrList, "MagDefence/Label");
        label.text = attr.Get(PropertyIndex.MagDefence).ToString();

        label = GetElement<UILabel>(attrList, "BaoJi/Label");
        label.text = attr.Get(PropertyIndex.CritVal).ToString();

        label = GetElement<UILabel>(attrList, "RenXing/Label");
        label.text = attr.Get(PropertyIndex.CritDefence).ToString();

        label = GetElement<UILabel>(attrList, "ShanBi/Label");
        label.text = attr.Get(PropertyIndex.Dodge).ToString();

        label = GetElement<UILabel>(attrList, "MingZhong/Label");
        label.text = attr.Get(PropertyIndex.Hit).ToString();
    }

    /// <summary>
    /// Returns through the controller's parent rather than hiding this panel directly.
    /// </summary>
    private void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }
}
