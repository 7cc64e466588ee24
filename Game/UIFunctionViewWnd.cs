/*
 * Window controller that binds UIFunctionViewComponent to the prefab's "Anchors" child, and offers
 * a static check for claimable function-unlock rewards.
 */
using UnityEngine;

public class UIFunctionViewWnd : ViewController
{
    private UIFunctionViewComponent _comp;
    public UIFunctionViewWnd(
            WndModuleDefine.WNDMODULE model,
            string wndName,
            string prefabName)
          : base(model, wndName, prefabName)
    {
    }

    public UIFunctionViewComponent Comp 
    {
        get
        {
            return _comp;
        }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIFunctionViewComponent>();

        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIFunctionViewComponent>();
        }

        AddSubPanel(_comp);
    }

    /// <summary>
    /// Returns true as soon as an entry's task is finished while OpenFunctionReward lacks its
    /// NeedTask, which is the case the list draws as state 1. It returns false for an empty list.
    /// </summary>
    public static bool HaveFunctionRewardToGet() 
    {
        var functionViewDatas = ViSealedXMLHashDB<FunctionViewData, FunctionViewDataCollect>.Datas;
        for (int i = 0; i < functionViewDatas.Count; i++) 
        {
            if (LocalPlayerControler.Instance.HaveFinishTaskProperty(functionViewDatas[i].NeedTask) && !Player.LocalPlayer.Property.OpenFunctionReward.Contain(new ViStreamInt32(functionViewDatas[i].NeedTask))) 
            {
                return true;
            }
        }

        return false;
    }
    
}
