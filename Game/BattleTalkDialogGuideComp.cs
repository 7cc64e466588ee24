/*
 * Battle guide speech bubble: SetData collects a talk chain from the sealed talk table, moves the
 * bubble to a given local position and prints the text of the first entry in the chain through a
 * TextPrintEffct.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleTalkDialogGuideComp : BaseSubPanelComp {
    public TextPrintEffct WCtext;
    public Transform tfPostion;

    public BattleTalkDialogGuideComp()
        : base() {
    }

    public override void AddReference() {
        base.AddReference();
    }


    public override void Show() {
        base.Show();
    }
    public override void AddEventListener() {
        base.AddEventListener();
    }
    public override void RemoveEventListener() {
        base.RemoveEventListener();
    }

    /// <summary>
    /// Nothing is shown when the chain is empty, as for id 0 or an id missing from the table; only
    /// the first entry's text is printed, even when the chain is longer.
    /// </summary>
    public void SetData(int id, Vector3 postion) {
        List<TalkBasicStruct> listTalkStruct = new List<TalkBasicStruct>();
        GetTalkData(id, ref listTalkStruct);
        if (listTalkStruct == null)
            return;
        if (listTalkStruct.Count == 0)
            return;
        ShowPosition(postion);
        WCtext.SetTextData(listTalkStruct[0].TalkID.Data._Name, 0.1f, 0, Color.black);

    }

    private void ShowPosition(Vector3 postion)
    {
        tfPostion.transform.localPosition = postion;
    }

    /// <summary>
    /// Follows NextID links from talkID and adds each record. It stops with true at a record whose
    /// TalkType is 2, and with false at a non-positive ID or a missing record. Example: 5 links to
    /// 6, and 6 has TalkType 2, so the list is [5, 6].
    /// </summary>
    private bool GetTalkData(int talkID, ref List<TalkBasicStruct> list) {
        if (talkID > 0) {
            TalkBasicStruct tempTalk = ViSealedDB<TalkBasicStruct>.GetData(talkID);
            if (tempTalk == null)
                return false;
            list.Add(tempTalk);
            if (tempTalk.TalkType == 2) {
                return true;
            }
            int nextID = tempTalk.NextID;
            return GetTalkData(nextID, ref list);
        }
        return false;
    }

}
