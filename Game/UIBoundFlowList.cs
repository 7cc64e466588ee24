/*
 * Flow list that starts every item at once instead of one after another. Each item's flow gets its
 * end position, a zero offset and no callbacks back to the list.
 */
using UnityEngine;

public class UIBoundFlowList : UIFlowListBase
{
    public UIBoundFlowList()
	{

	}

    public static UIFlowListBase Get(GameObject go)
    {
        // Only an existing UIBoundFlowList counts, so another UIFlowListBase subclass on the
        // object gets a new UIBoundFlowList added beside it.
        UIFlowListBase ret = go.transform.GetComponent<UIBoundFlowList>();
        if (ret == null)
        {
            ret = go.AddComponent<UIBoundFlowList>();
        }
        return ret;
    }

    protected override Vector3 _getDeltaPos(int index)
    {
        Vector3 delta = new Vector3(0, 0, 0);
        return Vector3.zero;
    }

    protected override void _StartBoundFlows()
    {
        for (int i = 0; i < _objList.Count; i++)
        {
            _BoundFlow(i);
        }
    }

    protected override void _BoundFlow(int index)
    {

        if (_objList.Count > index)
        {
            Vector3 startPos = _startPosList[index];
            Vector3 endPos = _endPosList[index];
            UIFlowIndexItem item = UIFlowIndexItem.Get(_objList[index]);
            if (OnItemStart != null)
            {
                OnItemStart(item.gameObject);
            }
            _objList[index].SetActive(true);
            item.OnFlowEnd = null;
            item.OnFlowIng = null;
            // Item callbacks are cleared first, and the time is _lastTime times the item count, so
            // 4 items at 0.5 each flow for 2.
            item.StartFlow(index, endPos + _getDeltaPos(index), -_getDeltaPos(index), _lastTime * _objList.Count);
        }
        else
        {
            _EndFlowID(index + 1);
        }
    }
}
