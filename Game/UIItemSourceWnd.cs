/*
 * Window controller for the item source view. AddReference finds the UIItemSourceComponent under
 * the Anchors child, adding one when the prefab lacks it, and registers it as a sub panel. Two
 * helpers map an item rank to a sprite name and to a label colour.
 */
using UnityEngine;

public class UIItemSourceWnd : ViewController
{
    UIItemSourceComponent _comp;

    public UIItemSourceComponent Comp
    {
        get { return _comp; }
    }

    public UIItemSourceWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
       
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
       
        // The existing component is reused, and one is only added when the prefab has none, so the
        // window gets exactly one component to register.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIItemSourceComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIItemSourceComponent>();
        }

        AddSubPanel(_comp);
    }

    /// <summary>
    /// Ranks 0 to 7 each get their own name; any other rank, negative or above 7, falls back to the
    /// same name as rank 1.
    /// </summary>
    public string GetSpriteNameByRank(int rank)
    {
        switch (rank)
        {
            case 0:
                return "Hui";
            case 1:
                return "Bai";
            case 2:
                return "Lv";
            case 3:
                return "Lan";
            case 4:
                return "Zi";
            case 5:
                return "Cheng";
            case 6:
                return "Hong";
            case 7:
                return "Jin";
            default:
                return "Bai";
        }
    }

    /// <summary>
    /// Only ranks 1 to 6 recolour the label; any other rank leaves the label's current colour
    /// unchanged.
    /// </summary>
    public void SetNameColorByRank(UILabel name, int rank)
    {


        switch (rank)
        {
            case 1:
                // Channel values are written on the 0–255 scale and divided by 255 to give Unity's
                // 0–1 range, e.g. 235 / 255 ≈ 0.92.
                name.color = new Color(255 / 255.0f, 255 / 255.0f, 255 / 255.0f);//白
                break;
            case 2:
                name.color = new Color(0, 255 / 255.0f, 0);//绿色
                break;
            case 3:
                name.color = new Color(0, 255 / 255.0f, 255 / 255.0f);//蓝色
                break;
            case 4:
                name.color = new Color(255 / 255.0f, 0, 255 / 255.0f);//紫色
                break;
            case 5:
                name.color = new Color(235 / 255.0f, 138 / 255.0f, 0);//橙色
                break;
            case 6:
                name.color = new Color(255 / 255.0f, 0, 0);//红色
                break;
        }
    }
}
