/*
 * Serializes RechargeOrderInfo, singly or in count-prefixed lists, for binary and text streams.
 * The fields go in this order: the AppOrderID string, Int32 RechargeID and RechargeRMB, then Int8
 * State and Sucess. Binary reads fill every field without checking for failure. Text reads return
 * false as soon as one field fails.
 */
using System.Collections.Generic;

public static class RechargeOrderInfoSerializer
{
    public static void Append(ViOStream OS, RechargeOrderInfo value)
    {
        StringSerializer.Append(OS, value.AppOrderID);
        Int32Serializer.Append(OS, value.RechargeID);
        Int32Serializer.Append(OS, value.RechargeRMB);
        Int8Serializer.Append(OS, value.State);
        // The two Int8 fields close the record. The readers take State before Sucess, so their
        // order here must match.
        Int8Serializer.Append(OS, value.Sucess);
    }
    public static void Append(ViOStream OS, List<RechargeOrderInfo> list)
    {
        int length = list.Count;
        OS.Append(length);

        foreach (RechargeOrderInfo v in list)
        {
            Append(OS, v);
        }
    }

    public static void Read(ViIStream IS, out RechargeOrderInfo value)
    {
        StringSerializer.Read(IS, out value.AppOrderID);
        Int32Serializer.Read(IS, out value.RechargeID);
        Int32Serializer.Read(IS, out value.RechargeRMB);
        Int8Serializer.Read(IS, out value.State);
        Int8Serializer.Read(IS, out value.Sucess);
    }
    public static void Read(ViIStream IS, out List<RechargeOrderInfo> list)
    {
        int length;
        IS.Read(out length);
        // Counts that are negative or exceed IS.RemainLength produce an empty list, so a bad
        // prefix cannot set a huge capacity.
        if (length < 0 || length > IS.RemainLength)
        {
            list = new List<RechargeOrderInfo>();
            return;
        }
        list = new List<RechargeOrderInfo>(length);

        for (int i = 0; i < length; i++)
        {
            RechargeOrderInfo value;
            Read(IS, out value);
            list.Add(value);
        }
    }
    public static bool Read(ViStringIStream IS, out RechargeOrderInfo value)
    {
        // The value starts as default so the method can return false at any field while the out
        // parameter stays assigned. For example, a failed RechargeID read leaves RechargeID,
        // RechargeRMB, State and Sucess at default.
        value = default(RechargeOrderInfo);
        if (!StringSerializer.Read(IS, out value.AppOrderID))
            return false;
        if (!Int32Serializer.Read(IS, out value.RechargeID))
            return false;
        if (!Int32Serializer.Read(IS, out value.RechargeRMB))
            return false;
        if (!Int8Serializer.Read(IS, out value.State))
            return false;
        if (!Int8Serializer.Read(IS, out value.Sucess))
            return false;

        return true;
    }

    public static bool Read(ViStringIStream IS, out List<RechargeOrderInfo> list)
    {
        list = null;
        int length;
        if (!IS.Read(out length) || length < 0)
            return false;
        // Failing partway returns false with the orders read so far, not null.
        list = new List<RechargeOrderInfo>();

        for (int i = 0; i < length; i++)
        {
            RechargeOrderInfo value;
            if (!Read(IS, out value))
                return false;
            list.Add(value);
        }
        return true;
    }
}
