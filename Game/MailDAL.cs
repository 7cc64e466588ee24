/*
 * Reports whether any local mail's packed ReadState is of the reading record type with the open
 * read state, stopping at the first match.
 */
using System;

using HayUtil;

using UnityEngine;


/// <summary>
/// 邮件系统所需的数据管理
/// 绑定UI，传输所需数据
/// </summary>
public class MailDAL
{
    public static bool HasUnHandledMail()
    {
        foreach (var mail in Player.LocalPlayer.Property.MailList.Array)
        {
            MailProperty rmp = (MailProperty)mail.Value.Property;

            // ReadState packs type*MAIL_RECORD_BASE+state: with base B, a value of 2*B+1 splits
            // into type 2 and state 1.
            int MailRecordType = rmp.ReadState / ConstDefine.RecordConstDefine.MAIL_RECORD_BASE;//记录的类型号
            int MailReadState = rmp.ReadState - ConstDefine.RecordConstDefine.MAIL_RECORD_BASE * MailRecordType;

            if (MailRecordType == ConstDefine.MailConstDefine.RECORD_TYPE_READING
                && MailReadState == ConstDefine.MailConstDefine.READ_STATE_OPEN)
            {
                return true;
            }
        }
        return false;
    }
}
