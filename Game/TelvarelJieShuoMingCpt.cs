/*
 * Shows the break-stage explanation page. InitData builds a title and content pair for each
 * BreakData entry that has a stage description, and FillContent writes those pairs into row
 * objects under _itemParent. AddReference runs Init, which wires both close targets and fills the
 * list, before FillContent, since FillContent only reads the list. Closing destroys the resident
 * window.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 境界说明页面
/// </summary>
public class TelvarelJieShuoMingCpt : BaseSubPanelComp
{
    public GameObject _itemParent;

    private class NameClass
    {
        private string _tittle;
        private string _content;

        /// <summary>
        /// An id of zero or less leaves that string null, and FillContent writes it to the label as
        /// it is.
        /// </summary>
        public NameClass(int id1, int id2)
        {
            if (id1 > 0)
            {
                _tittle = UICommon.GetTextName(id1);
            }

            if (id2 > 0)
            {
                _content = UICommon.GetTextName(id2);
            }
        }

        public string Tittle
        {
            get { return _tittle; }
        }

        public string Content
        {
            get { return _content; }
        }
    }
    private List<NameClass> _nameClassList = new List<NameClass>();

    /// <summary>
    /// Vertical spacing between cloned rows.
    /// </summary>
    private readonly float _gap = 68f;

    public override void AddReference()
    {
        base.AddReference();

        Init();
        FillContent();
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

    void Init()
    {
        // Both the dark background and the back button close the page.
        UIEventListener.Get(transform.Find("Bg/Black").gameObject).onClick = OnClosed;
        UIEventListener.Get(transform.Find("BackBtn").gameObject).onClick = OnClosed;
        InitData(); 
    }

    /// <summary>
    /// Rows are reused from existing children of _itemParent in list order. Extra rows are cloned
    /// from the first child and placed _gap below the previous row.
    /// </summary>
    void FillContent()
    {
        GameObject itemObj;
        UILabel label;

        int count = _itemParent.transform.childCount;
        // Existing rows beyond the list's length are left untouched.
        for (int i = 0; i < _nameClassList.Count; i++)
        {
            if (i < count)
            {
                itemObj = _itemParent.transform.GetChild(i).gameObject;
            }
            else
            {
                // With no child to clone, the rows past the existing ones are skipped.
                if (count == 0) break;
                itemObj = Object.Instantiate(_itemParent.transform.GetChild(0).gameObject, _itemParent.transform);
                // Instantiate with a parent appends the clone as the last child, so child i - 1 is
                // the previous row. With two existing rows, the third sits 68 below the second.
                itemObj.transform.localPosition = _itemParent.transform.GetChild(i - 1).localPosition - new Vector3(0f, _gap, 0f);
                itemObj.SetActive(true);
            }
            label = this.GetElement<UILabel>(itemObj, "Tittle");
            label.text = _nameClassList[i].Tittle;
            label = this.GetElement<UILabel>(itemObj, "Content");
            label.text = _nameClassList[i].Content;
        }
    }

    void InitData()
    {
        // The list is cleared first so that a repeated call does not duplicate rows.
        _nameClassList.Clear();
        int count = ViSealedXMLHashDB<BreakData, BreakDataCollect>.Datas.Count;
        BreakData data;
        // Only ids 1 through the table's entry count are probed. Ids that are absent or have a
        // BreakPeriodDes of 0 are skipped.
        for (int i = 1; i <= count; i++)
        {
            if (ViSealedXMLHashDB<BreakData, BreakDataCollect>.HasData(i))
            {
                data = ViSealedXMLHashDB<BreakData, BreakDataCollect>.GetData(i);

                if (data.BreakPeriodDes != 0)
                {
                    NameClass nameClass = new NameClass(data.BreakPeriodDes, data.BreakDes);
                    _nameClassList.Add(nameClass);
                }
            }
        }
    }

    void OnClosed(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_TelvarelJieShuoMing, true);
    }
}
