/*
 * Turns a server message ID and its parameters into text and shows it in the touch-notice window.
 * The text is the message table entry's Name for that ID, or "ErrorCode:" plus the ID when the
 * table has no entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public static class  PlayerMessage
{
    public static void OnServerMessage(ushort msgID,ulong types,ViIStream IS)
    {
        List<string> list=null;
        EntityMessageReader.Read(msgID, types, IS,out list);
        EntityMessageLogStruct pTable = ViSealedDB<EntityMessageLogStruct>.GetData((int)msgID);
        string msg = string.Empty;
        if (pTable == null)
        {
            msg = "ErrorCode:"+msgID.ToString();
        }
        else
        {
            msg = pTable.Name;
        }

        if(list.Count>0 && pTable != null)
        {
            // Each lazy match ends at a '{', so the match count is the number of '{' in the
            // template. Parameters are filled in only when that count equals the parameter count;
            // otherwise the raw template is shown. For example, "{0} got {1}" with one parameter
            // stays unformatted.
            Regex reg = new Regex(".*?{");
            MatchCollection matchs = reg.Matches(pTable.Name);
            if(matchs.Count== list.Count)
            {
                 string[] param=   list.ToArray() ;
                 msg = string.Format(pTable.Name,param);
            }
          
        }

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, msg);
    }
}
