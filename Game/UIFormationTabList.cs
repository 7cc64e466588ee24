/*
 * Builds the formation window's hero-type tab bar on top of TabListBase: when the container size
 * is set, it fills five tabs with localized names and reselects the current tab.
 */
using System.Collections.Generic;

public class UIFormationTabList : TabListBase
{
    public static UIFormationTabList Get(UnityEngine.GameObject go)
    {
        // Returns the existing component or attaches a new one, so repeated calls on one object
        // share a single instance.
        UIFormationTabList comp = go.transform.GetComponent<UIFormationTabList>();
        if (comp == null)
        {
            comp = go.AddComponent<UIFormationTabList>();
        }
        return comp;
    }

    public override void InitContainerSize(int size)
    {
        base.InitContainerSize(size);
        _SetList();
    }


    private void _SetList()
    {
        var _tabContent = new List<BaseTabData>();
        // TabIndex skips 2, so list position and TabIndex match only for the first two tabs; list
        // item 2 carries TabIndex 3 and item 4 carries 5.
        for (int i = 0; i < 5; i++)
        {
            var tabData = new FromationHeroTypeData();
            switch (i)
            {
                case 0:
                    tabData.TabIndex = 0;
                    tabData.TabName = _GetTextName(370);
                    break;
                case 1:
                    tabData.TabIndex = 1;
                    tabData.TabName = _GetTextName(15365);
                    break;
                case 2:
                    tabData.TabIndex = 3;
                    tabData.TabName = _GetTextName(15367);
                    break;
                case 3:
                    tabData.TabIndex = 4;
                    tabData.TabName = _GetTextName(15368);
                    break;
                case 4:
                    tabData.TabIndex = 5;
                    tabData.TabName = _GetTextName(15369);
                    break;
            }

            _tabContent.Add(tabData);
        }
        SetDataList(_tabContent);
        // Selection is reapplied after the new data is set, so the stored _selectedSlotType stays
        // highlighted.
        SetSelected(_selectedSlotType);
    }
}

public class FromationHeroTypeData : BaseTabData
{
    public int TabIndex;
    public string TabName;
}
