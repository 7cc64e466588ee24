/*
 * Fills one mate's basic info panel. Awake looks up the icon sprite and stat labels by fixed child
 * paths and keeps them in fields. SetData then writes the icon, the quality-coloured name with
 * level, the type text, and the power, attack, defense and HP values into those labels, and stores
 * the info. SetData uses the cached references directly, so it must run after Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMateBasicInfo : MonoBehaviour
{
    UILabel _nameLab;
    UILabel _topPowerLab;
    UILabel _attackLab;
    UILabel _typeLab;
    UILabel _maxlvLab;
    UILabel _defenseLab;
    UILabel _bloodLab;
    UISprite _iconSprite;
    MateCommonInfo _info;

    List<GameObject> skills = new List<GameObject>();
    Dictionary<string, GameObject> _models = new Dictionary<string, GameObject>();

    /// <summary>
    /// Child paths are fixed; a renamed child in the prefab makes the lookup throw here.
    /// </summary>
    void Awake()
    {
        _iconSprite = this.transform.Find("IconInfo/Icon").GetComponent<UISprite>();

        _nameLab = this.transform.Find("IconInfo/LabName").GetComponent<UILabel>();

        _topPowerLab = this.transform.Find("IconInfo/Power").GetComponent<UILabel>();

        _attackLab = this.transform.Find("RightAttr/Values/Attack").GetComponent<UILabel>();

        _defenseLab = this.transform.Find("RightAttr/Values/Defense").GetComponent<UILabel>();

        _typeLab = this.transform.Find("RightAttr/Values/Type").GetComponent<UILabel>();

        _maxlvLab = this.transform.Find("RightAttr/Values/MaxLv").GetComponent<UILabel>();

        _bloodLab = this.transform.Find("RightAttr/Values/HP").GetComponent<UILabel>();
    }

    public void SetData(MateCommonInfo info)
    {

        _iconSprite.spriteName = info.Icon;
        // Level zero is shown as level 1.
        GetLabColor(_nameLab, info.Quality).text = string.Format("{0} Lv.{1}", info.Name,info.Level == 0 ? 1 : info.Level);
        _typeLab.text = _Type(info.Type);
        _topPowerLab.text = string.Format("{0}", info.Power);
        _attackLab.text = string.Format("{0}", info.Attack);
        _defenseLab.text = string.Format("{0}", info.Defense);
        _bloodLab.text = string.Format("{0}", info.Blood);
        // The info is stored only after every label is set, so if a line above throws, _info keeps
        // its earlier value.
        _info = info;
    }

    /// <summary>
    /// Types outside 0 to 3 show an empty label.
    /// </summary>
    private string _Type(int type)
    {
        switch (type)
        {
            case 0:
                // Each string begins with an NGUI colour tag in brackets, so the label shows the
                // type in that colour with no closing tag.
                return "[faf300]攻击型";
            case 1:
                return "[2881bf]防守型";
            case 2:
                return "[00e421]辅助型";
            case 3:
                return "[ad3cfd]控制型";
        }

        return string.Empty;
    }

    /// <summary>
    /// Sets the colour and returns the same label so the call can be chained; quality above 3 falls
    /// back to yellow.
    /// </summary>
    private UILabel GetLabColor(UILabel lab, int quality)
    {
        // For example, quality 1 turns the name label green.
        switch (quality)
        {
            case 0:
                lab.color = Color.white;
                return lab;
            case 1:
                lab.color = Color.green;
                return lab;
            case 2:
                lab.color = Color.blue;
                return lab;
            case 3:
                lab.color = Color.magenta;
                return lab;
            case 4:
                lab.color = Color.yellow;
                return lab;
            default:
                lab.color = Color.yellow;
                return lab;
        }
    }
}
