/*
 * Component that stores an integer position index on a GameObject. Get reuses an existing instance
 * or adds one, SetPos writes the index, and Pos reads it.
 */
using UnityEngine;

public class UIFormationCellPosComponent : BaseSubPanelComp
{
    private int _pos;

    public UIFormationCellPosComponent()
    {
    }

    public static UIFormationCellPosComponent Get(GameObject go)
    {
        UIFormationCellPosComponent uip = go.GetComponent<UIFormationCellPosComponent>();
        if (null == uip)
        {
            uip = go.AddComponent<UIFormationCellPosComponent>();
        }
        return uip;
    }

    public int Pos
    {
        get { return _pos; }
    }

    public void SetPos(int index)
    {
        _pos = index;
    }
}
