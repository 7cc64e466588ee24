/*
 * Spawns floating attribute rows that rise and are then destroyed. AddReference finds the item
 * root and a hidden template row, and clears any rows left from before. ShowValue and SetData
 * clone the template for one AttrbuiteData and float it upward over LastFlowTime seconds.
 * SetDataList clones one row per entry, stacks them 30 units apart and moves the whole set 100
 * units up with UIFlowListBase2. Every spawned row is tracked in _objList, and the end callback of
 * either flow destroys all tracked rows at once.
 */
using System.Collections.Generic;
using UnityEngine;


public class UIAttributePlusFlowComponent : UIAttributeTemplete<object> {

    private GameObject _itemRoot;
    private UIAttributeBase _templete;
    private UIFlowListBase2 _flowList;
    /// <summary>
    /// Duration in seconds of the single-row flow started by _StartFlow.
    /// </summary>
    public float LastFlowTime = 0.4f;

    private List<GameObject> _objList = new List<GameObject>();//保证这些流动完成后进行销毁绑定
    private Stack<object> _dataStack = new Stack<object>();

    /// <summary>
    /// Returns the component already on go, or adds one, so repeated calls share a single instance.
    /// </summary>
    public static UIAttributePlusFlowComponent Get(GameObject go) {
        UIAttributePlusFlowComponent component = go.transform.GetComponent<UIAttributePlusFlowComponent>();
        if (component == null) {
            component = go.AddComponent<UIAttributePlusFlowComponent>();
        }
        return component;
    }

	public override void AddReference()
	{
	    base.AddReference();

            _itemRoot = transform.Find("Panel/gc").gameObject;
            _templete = transform.Find("Template").GetComponent<UIAttributeBase>();
            _templete.AddReference();
            // The template itself stays hidden; only its clones are shown.
            _templete.Hide();
            if (_flowList != null)
                _flowList.Stop();

            // Clears any rows still alive from an earlier run before new ones are spawned.
            _Destroy();
	}

    public void ShowValue(AttrbuiteData data) {

        GameObject item = NGUITools.AddChild(_itemRoot, _templete.gameObject);
        UIAttributeBase attrItem = item.GetComponent<UIAttributeBase>();

        attrItem.Show();
        attrItem.SetData(data);
        // Tracked so that _Destroy can remove the row when a flow ends.
        _objList.Add(item);

        _StartFlow(attrItem);
    }
	public override void SetData(object data)
	{
        base.SetData(data);
        ShowValue(data as AttrbuiteData);
    }

    public void SetDataList( List<object> dataList )
    {
        List<Vector3> offsetList = new List<Vector3>();
        List<Vector3> offsetEndList = new List<Vector3>();
        List<GameObject> itemList = new List<GameObject>();

        for (int i = 0; i < dataList.Count; i++) {
            GameObject item = NGUITools.AddChild(_itemRoot, _templete.gameObject);
            UIAttributeBase attrItem = item.GetComponent<UIAttributeBase>();
            // Rows are named by their index in dataList.
            attrItem.name = i.ToString();
            attrItem.Show();
            attrItem.SetData(dataList[i]);
            // Row i starts 30*i below the template's y and ends 100 above its own start. With a
            // template y of 0, row 2 moves from -60 to 40.
            Vector3 offset = new Vector3(0, attrItem.transform.localPosition.y - 30 * i, 0);
            Vector3 offsetEnd = new Vector3(0, 100f, 0) + offset;
            attrItem.transform.localPosition = offset;

            _objList.Add(attrItem.gameObject);
            itemList.Add(attrItem.gameObject);
            offsetList.Add(offset);
            offsetEndList.Add(offsetEnd);
        }
        UIFlowListBase2 orderFlowItems = UIFlowListBase2.Get(_itemRoot);
        // When the list flow ends, _Destroy removes every row in _objList, not only the rows of
        // this list.
        orderFlowItems.OnEnd = _Destroy;
        orderFlowItems.StartFlow(itemList, offsetList, offsetEndList, 0.5f, 0f, iTween.EaseType.easeInCirc);
    }

    void _StartFlow( UIAttributeBase item) {

        UILocalFlowBase localFlow = UILocalFlowBase.Get(item.gameObject);
        // When this row's flow ends, _EndFlow clears every row tracked in _objList.
        localFlow.OnFlowObjectEnd = _EndFlow;
        localFlow.StartFlow(item.transform.localPosition, new Vector3(0, 100f, 0), LastFlowTime);
    }
    void _StartFlow() {
        UIAttributeBase item = (UIAttributeBase)_dataStack.Pop();
        if( item != null ) {
            _StartFlow(item);
        }
    }
    void _EndFlow( GameObject go) {
        _Destroy();
    }

    void _Destroy() {
        // Destroys every tracked row, then empties the list so the next batch starts clean.
        for( int i = _objList.Count - 1; i >= 0; i-- ) {
            NGUITools.Destroy(_objList[i]);
        }
        _objList.Clear();
    }
}



public class UIAttributePlusFlowTemplete : UIAttributeBase {

}
