/*
 * Fills a role's left-hand info board with a role icon, a total value label and an attribute list.
 * AddReference finds these children once and sets the captions. Show reruns _ShowInfo every time,
 * so the board is rebuilt on each display. The max HP, attack and defence update callbacks each
 * rebuild the whole attribute list, and RemoveEventListener ends all three.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRoleBaseInfo : UIRoleBoardLeftBase
{
    private UnityEngine.GameObject _totalSwardObj;

    private UILabel _infoHPLabel;
    private UILabel _infoAttackLabel;
    private UILabel _infoDefenceLabel;
    private UILabel _infoHPCaption;
    private UILabel _infoAttackCaption;
    private UILabel _infoDefenceCaption;
    private UILabel _detailInfoCaption;
    private UILabel _magicDefenceCaption;
    private UILabel _magicDefenceLabel;

    private UIRoleIconBase _roleIcon;
    private EnitityAttributeList _attributeList;

    ViAsynCallback<ViReceiveDataNode, object> _maxhpUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _attackUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ViReceiveDataNode, object> _defenceUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _maxhpUpdateCallBack.End();
        _attackUpdateCallBack.End();
        _defenceUpdateCallBack.End();
    }

    public override void Show()
    {
        base.Show();
        _ShowInfo();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        // The icon needs its own AddReference here before _ShowIconInfo calls Show and SetData on
        // it.
        _roleIcon = transform.Find("AnchorTop/RoleIcon").GetComponent<UIRoleIconBase>();
        _roleIcon.AddReference();
        
        _totalSwardObj = transform.Find("AnchorCenter/TotalSward").gameObject;
        _attributeList = transform.Find("AnchorCenter").GetComponent<EnitityAttributeList>();
        _attributeList.AddReference();

        _SetHPCaption();
        _SetAttackCaption();
        _SetDefenceCaption();
    }


    private void _GetAttributePlus(ref Dictionary<int, int> dic)
    { 
        
    }

    /// <summary>
    /// Splits a total value into a base part and a bonus part. For type 1 with value 500 and dic
    /// {1:120}, this gives AttributeValue 380 and AttributePlusValue 120. A type missing from dic
    /// gets a bonus of 0 and keeps the full value as its base.
    /// </summary>
    private AttributePlusData _CreateAttributePlusData(int type, int value, Dictionary<int, int> dic)
    {
        int plusValue = 0;
        if (dic.ContainsKey(type))
        {
            plusValue = dic[type];
        }
        return new AttributePlusData() { AttributeType = type, AttributeValue = value-plusValue, AttributePlusValue = plusValue };
    }

    private void _SetAttrList()
    {
        Dictionary<int, int> dic = new Dictionary<int, int>();
        // The entity id is mapped to a colour struct id, which is then looked up in the
        // GameUnitRankStruct table.
        int colorId = LocalPlayerControler.Instance.GetColorStructIDByEnitityID(_id);
        GameUnitRankStruct colorStruct = ViSealedDB<GameUnitRankStruct>.Data(colorId);

        // The empty dictionary is passed by reference so _GetAttributePlus can fill in bonus
        // values by attribute type.
        _GetAttributePlus(ref dic);
        List<AttrbuiteData> attrList = new List<AttrbuiteData>();

        
        _attributeList.SetData(attrList);
    }

    private void _TotalSwardValue()
    {
        // Writes the total value as the string "0".
        _totalSwardObj.transform.Find("Label").GetComponent<UILabel>().text = string.Format("{0}", 0);
    }

    private void _ShowInfo()
    {
        // Captions and values are set first, then the icon, and the attribute list is built last.
        _SetMagicDefenceCaption();
        _SetMagicDefence(100);
        _TotalSwardValue();
        _ShowIconInfo();

        _SetAttrList();
    }

    private void _ShowIconInfo()
    {
        _roleIcon.Show();
        // A new RoleIconDataBase carrying the current _id is built on every show, so the icon
        // always reflects the role now on the board.
        RoleIconDataBase roleData = new RoleIconDataBase();
        roleData.ID = _id;
        _roleIcon.SetData(roleData);
    }

    private void _SetMaxHP(long value)
    {
    }

    private void _SetAttack(long value)
    {
    }

    public void _SetDefence(long value)
    {
    }

    public void _SetMagicDefence(long value)
    {
    }

    public void _SetMagicDefenceCaption()
    {
    }

    private void _SetHPCaption()
    {
    }

    private void _SetAttackCaption()
    {
    }

    private void _SetDefenceCaption()
    {
    }

    private void _SetDetailInfoCaption()
    {
    }

    private void _OnMaxHPUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Each of the three update callbacks rebuilds the entire attribute list rather than only
        // the attribute that changed.
        _SetAttrList();
    }
    private void _OnAttackUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _SetAttrList();
    }

    private void _OnDefenceUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _SetAttrList();
    }
}
