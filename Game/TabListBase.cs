/*
 * Base list of tab slots. InitContainerSize builds the list from child objects named Tab0 to
 * TabN-1, each carrying a BaseTab. A click on any tab flows through BaseTab._ProcessOnSelected
 * into SetSelected. SetSelected records the index and forwards it through this list's own
 * OnItemSelected. SetDataList then assigns data and label text to the existing slots by position.
 */
using System.Collections.Generic;
using UnityEngine;

public class TabListBase : BaseSubPanelComp
{
    public UIDelegate.Dele<int> OnItemSelected;

    protected List<BaseTab> _boxList = new List<BaseTab>();

    /// <summary>
    /// Default slot count, used until InitContainerSize replaces it.
    /// </summary>
    protected int _containerSize = 8;

    protected int _selectedSlotType;

    public TabListBase()
    {
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
    }

    public virtual void InitContainerSize(int size)
    {
        _containerSize = size;
        _InitBoxList();
    }

    public virtual void SetSelected(int index)
    {
        _selectedSlotType = index;
        if(OnItemSelected != null)
        {
            OnItemSelected(index);
        }
    }

    /// <summary>
    /// Extra entries beyond the number of slots are ignored. For example, 10 entries with 8 slots
    /// fill only Tab0 to Tab7. Each entry is cast to FromationHeroTypeData, and its TabName is
    /// written to both the selected and unselected labels.
    /// </summary>
    public virtual void SetDataList(List<BaseTabData> dataList)
    {
        for (int i = 0; i < dataList.Count; i++)
        {
            if (i < _boxList.Count)
            {
                _boxList[i].SetData(dataList[i]);
                _boxList[i].transform.Find("Select/Background/Label").GetComponent<UILabel>().text =  ((FromationHeroTypeData)(object)dataList[i]).TabName;
                _boxList[i].transform.Find("UnSelect/Label").GetComponent<UILabel>().text = ((FromationHeroTypeData)(object)dataList[i]).TabName;
            }
        }
    }

    /// <summary>
    /// Clears before rebuilding, so calling InitContainerSize again does not duplicate slots. With
    /// size 3 it looks up Tab0, Tab1 and Tab2; each must exist and hold a BaseTab.
    /// </summary>
    void _InitBoxList()
    {
        _boxList.Clear();
        GameObject frame = transform.gameObject;
        for (int i = 0; i < _containerSize; i++)
        {
            string goPath = "Tab" + i;

            GameObject slotGO = frame.transform.Find(goPath).gameObject;
            BaseTab Tab = _InitSlotBaseN(slotGO);

            Tab.AddReference();
            Tab.AddEventListener();
            // Routes every tab's click into SetSelected so the list tracks the selected index.
            Tab.OnItemSelected = SetSelected;
            _boxList.Add(Tab);

            // Subclasses customise each slot through the _InitSlot overloads after it is wired and
            // added.
            _InitSlot(i);
        }
    }

    protected virtual BaseTab _InitSlotBaseN(GameObject go)
    {
        BaseTab bn = go.GetComponent<BaseTab>();
        return bn;
    }

    protected virtual void _InitSlot(int index)
    {
        _InitSlot(_boxList[index]);
    }

    protected virtual void _InitSlot(BaseTab item)
    {
    }
}
