/*
 * Streams VoiceInfo as VoiceMasterID, VoiceMasterManual and VoiceControlPara through
 * UInt64Serializer, with VoiceControlType through UInt8Serializer placed between them. After those
 * come VoiceLength as Int32 and two strings, StreamVoiceFileID and StreamVoiceDataUrl, via
 * StringSerializer. The write and both reads follow that exact sequence, and the list forms prefix
 * an int count. Only the ViStringIStream readers signal failure.
 */
using System.Collections.Generic;
using System;




public static class VoiceInfoSerializer
{
    public static void Append(ViOStream OS, VoiceInfo value)
    {
        UInt64Serializer.Append(OS, value.VoiceMasterID);
        UInt64Serializer.Append(OS, value.VoiceMasterManual);
        // VoiceControlType is the only field using UInt8Serializer instead of Int8Serializer. The
        // reads at the matching position use UInt8Serializer too, so both sides must change
        // together.
        UInt8Serializer.Append(OS, value.VoiceControlType);
        UInt64Serializer.Append(OS, value.VoiceControlPara);
        Int32Serializer.Append(OS, value.VoiceLength);
        // The two strings come last, so every field ahead of them is reached without depending on
        // string lengths.
        StringSerializer.Append(OS, value.StreamVoiceFileID);
        StringSerializer.Append(OS, value.StreamVoiceDataUrl);
    }

    public static void Append(ViOStream OS, List<VoiceInfo> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach (VoiceInfo value in list)
        {
            VoiceInfoSerializer.Append(OS, value);
        }
    }

    public static void Read(ViIStream IS, out VoiceInfo value)
    {
        UInt64Serializer.Read(IS, out value.VoiceMasterID);
        UInt64Serializer.Read(IS, out value.VoiceMasterManual);
        UInt8Serializer.Read(IS, out value.VoiceControlType);
        UInt64Serializer.Read(IS, out value.VoiceControlPara);
        Int32Serializer.Read(IS, out value.VoiceLength);
        StringSerializer.Read(IS, out value.StreamVoiceFileID);
        StringSerializer.Read(IS, out value.StreamVoiceDataUrl);
    }

    public static void Read(ViIStream IS, out List<VoiceInfo> list)
    {
        int count;
        IS.Read(out count);
        // A rejected count produces an empty list and no element reads.
        if (count < 0 || count > IS.RemainLength)
        {
            list = new List<VoiceInfo>();
            return;
        }
        list = new List<VoiceInfo>(count);
        for (int i = 0; i < count; ++i)
        {
            VoiceInfo value;
            VoiceInfoSerializer.Read(IS, out value);
            list.Add(value);
        }
    }

    public static bool Read(ViStringIStream IS, out VoiceInfo value)
    {
        // default leaves both strings null and the numbers zero until they are read. A failure on
        // StreamVoiceDataUrl keeps everything read before it.
        value = default(VoiceInfo);
        if (!UInt64Serializer.Read(IS, out value.VoiceMasterID))
        {
            return false;
        }
        if (!UInt64Serializer.Read(IS, out value.VoiceMasterManual))
        {
            return false;
        }
        if (!UInt8Serializer.Read(IS, out value.VoiceControlType))
        {
            return false;
        }
        if (!UInt64Serializer.Read(IS, out value.VoiceControlPara))
        {
            return false;
        }
        if (!Int32Serializer.Read(IS, out value.VoiceLength))
        {
            return false;
        }
        if (!StringSerializer.Read(IS, out value.StreamVoiceFileID))
        {
            return false;
        }
        if (!StringSerializer.Read(IS, out value.StreamVoiceDataUrl))
        {
            return false;
        }
        return true;
    }

    public static bool Read(ViStringIStream IS, out List<VoiceInfo> list)
    {
        list = null;
        int count;
        if (!IS.Read(out count))
        {
            return false;
        }
        if (count < 0)
        {
            return false;
        }
        // Elements read before a failure stay in the list that is returned with false.
        list = new List<VoiceInfo>();
        for (int i = 0; i < count; ++i)
        {
            VoiceInfo value;
            if (!VoiceInfoSerializer.Read(IS, out value))
            {
                return false;
            }
            list.Add(value);
        }
        return true;
    }
}
