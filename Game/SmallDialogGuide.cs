/*
 * Shows one talk line in a small NPC dialog placed at a given position, flipping a direction
 * transform for the left or right side. SetData reads the talk chain the same way the head bar
 * does, but passes only the first entry's text to WCtext. SmallDialogGuideController finds or adds
 * the component on "Anchors" and registers it as a sub panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 这个用来显示右上角NPC的对话。
/// </summary>
public class SmallDialogGuideComp : BaseSubPanelComp
{

    public Transform tfPostion;
    public Transform tfDeraction;
    public TextPrintEffct WCtext;
   

    /// <summary>
    /// 初始化UI
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
    }

    public override void Show()
    {
        base.Show();
    }


    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// Does nothing when the first id is not positive or its record is missing; otherwise only
    /// list[0] is displayed.
    /// </summary>
    public void SetData(int id,bool isLeft,Vector3 postion)
    {
        List<TalkBasicStruct> list = new List<TalkBasicStruct>();
        GetTalkData(id, ref list);
        if (list == null)
            return;
        if (list.Count == 0)
            return;
        ShowPosition(postion, isLeft);
        WCtext.SetTextData(list[0].TalkID.Data._Name,0.1f,0,Color.black);
    }

    void ShowPosition(Vector3 postion,bool isLeft)
    {
        // The left side puts the direction transform at the origin. The right side uses a
        // different rotation and an x offset of -28.
        if (isLeft)
        {
            
            tfDeraction.transform.localPosition = Vector3.zero;
            tfDeraction.transform.localRotation = new Quaternion(0, 0, 0, 0.7f);
        }
        else
        {
            tfDeraction.transform.localRotation = new Quaternion(0, -180, 0, 0.7f);
            tfDeraction.transform.localPosition = new Vector3(-28, 0, 0);
        }
        tfPostion.transform.localPosition = postion;
    }

    /// <summary>
    /// Follows NextID until the id is not positive, a record is missing (returns false) or TalkType
    /// equals 2 (returns true). Earlier records stay in the list.
    /// </summary>
    private bool GetTalkData(int talkID, ref List<TalkBasicStruct> list)
    {
        if (talkID > 0)
        {
            TalkBasicStruct data = ViSealedDB<TalkBasicStruct>.GetData(talkID);
            if (data == null)
                return false;
            list.Add(data);
            if (data.TalkType == 2)
                return true;

            var nextTalkID = data.NextID;

            return GetTalkData(nextTalkID, ref list);
        }
        return false;
    }

}

/// <summary>
/// Exposes the dialog component once AddReference has found or created it.
/// </summary>
public class SmallDialogGuideController : ViewController
{
    private SmallDialogGuideComp _Comp;

    public SmallDialogGuideController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    /// <summary>
    /// 获取UI逻辑
    /// </summary>
    public SmallDialogGuideComp Comp
    {
        get { return _Comp; }
    }

    /// <summary>
    /// 打开
    /// </summary>
    public override void Open()
    {
        base.Open();
    }

    /// <summary>
    /// 初始化UI
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        _Comp = WndRootGameobject.transform.Find("Anchors").GetComponent<SmallDialogGuideComp>();
        if (_Comp == null)
        {
            _Comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<SmallDialogGuideComp>();
        }
        AddSubPanel(_Comp);
    }
}
