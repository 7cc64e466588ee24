/*
 * Sub-panel with a back button and name and description labels under AnchorCenter;
 * AddEventListener makes the back button destroy the WND_EnemyInfo window.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Object = UnityEngine.Object;

public class UIEnemyInfoComponent : BaseSubPanelComp
{
    private GameObject _backBtn;
    private List<GameObject> _enemys = new List<GameObject>();
    private List<int> _enemyIds = new List<int>();
    private UILabel _enemyName;
    private UILabel _enemyDescription;

    public UIEnemyInfoComponent() : base()
    {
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
        _backBtn = transform.Find("AnchorCenter/BackBtn").gameObject;
        _enemyName = transform.Find("AnchorCenter/Info/Name/Label").GetComponent<UILabel>();
        _enemyDescription = transform.Find("AnchorCenter/Info/DescriptionPanel/Description").GetComponent<UILabel>();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_backBtn).onClick = this._BackBtnOnClick;

    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(int[] id)
    {
    }

    void _BackBtnOnClick(GameObject go)
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_EnemyInfo, true);
    }

    void _EnemyBtnOnClick(GameObject go)
    {
        _SetEnemyInfo(_enemyIds[_enemys.IndexOf(go)]);
    }

    /// <summary>
    /// Fills the labels from the MonsterBasic row for id; Local is converted to an int text ID, and
    /// literal backslash-n pairs become real line breaks.
    /// </summary>
    void _SetEnemyInfo(int id)
    {
        _enemyName.text = ViSealedDB<MonsterBasic>.GetData(id)._Name;
        _enemyDescription.text = _GetTextName(Convert.ToInt32(ViSealedDB<MonsterBasic>.GetData(id).Local));
        _enemyDescription.text = _enemyDescription.text.Replace("\\n", "\n");
        // The BoxCollider takes the label's current size and is centred at half width and minus
        // half height, covering a label that extends right and down from its pivot; a 200 by 100
        // label gets size (200,100,1) and centre (100,-50,0).
        _enemyDescription.GetComponent<BoxCollider>().size = new Vector3(_enemyDescription.width, _enemyDescription.height, 1);
        _enemyDescription.GetComponent<BoxCollider>().center = new Vector3(_enemyDescription.width/2, -_enemyDescription.height/2, 0);
    }
}
