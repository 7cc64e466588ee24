/*
 * Serializes PlayerSpaceProperty, thirteen fields including a PlayerName string and a ViVector3
 * Pos, alone or in int-count-prefixed lists. Append writes to a ViOStream. The ViIStream Read
 * mirrors it without reporting failure, and the ViStringIStream Read returns false at the first
 * field it cannot read. The three single-record methods must list the fields in the same order.
 */
using System.Collections.Generic;

public static class PlayerSpacePropertySerializer
{
    public static void Append(ViOStream OS, PlayerSpaceProperty value)
    {
        UInt64Serializer.Append(OS, value.PlayerID);
        StringSerializer.Append(OS, value.PlayerName);
        UInt32Serializer.Append(OS, value.PlayerLevel);
        ViVector3Serializer.Append(OS, value.Pos);
        UInt32Serializer.Append(OS, value.TemplateID);
        // ActionType is an Int8 and ActionTarget an Int64. Changing one width on only one side
        // would misplace every field after it.
        Int8Serializer.Append(OS, value.ActionType);
        Int64Serializer.Append(OS, value.ActionTarget);
        Int32Serializer.Append(OS, value.Mount);
        Int8Serializer.Append(OS, value.MountStar);
        Int8Serializer.Append(OS, value.Wing);
        Int8Serializer.Append(OS, value.EquipUpgradeLevel);
        Int8Serializer.Append(OS, value.EquipedBadget);
        Int32Serializer.Append(OS, value.TrumpTemplateID);
    }
    
    public static void Append(ViOStream OS, List<PlayerSpaceProperty> list)
    {
        int count = list.Count;
        OS.Append(count);
        foreach(var e in list)
        {
            Append(OS, e);
        }
    }

    /// <summary>
    /// Each field is read through an out argument straight into the struct. The compiler accepts
    /// this only because these thirteen reads assign each field. A new field in PlayerSpaceProperty
    /// will not compile here until it is read.
    /// </summary>
    public static void Read(ViIStream IS, out PlayerSpaceProperty value)
    {
        UInt64Serializer.Read(IS, out  value.PlayerID);
        StringSerializer.Read(IS, out  value.PlayerName);
        UInt32Serializer.Read(IS, out  value.PlayerLevel);
        ViVector3Serializer.Read(IS, out  value.Pos);
        UInt32Serializer.Read(IS, out  value.TemplateID);
        Int8Serializer.Read(IS, out  value.ActionType);
        Int64Serializer.Read(IS, out  value.ActionTarget);
        Int32Serializer.Read(IS, out  value.Mount);
        Int8Serializer.Read(IS, out  value.MountStar);
        Int8Serializer.Read(IS, out  value.Wing);
        Int8Serializer.Read(IS, out  value.EquipUpgradeLevel);
        Int8Serializer.Read(IS, out  value.EquipedBadget);
        Int32Serializer.Read(IS, out  value.TrumpTemplateID);
    }
    
    public static void Read(ViIStream IS, out List<PlayerSpaceProperty> list)
    {
        int count;
        IS.Read(out count);
        // The same guard as the other list readers. For example, count 3 with RemainLength 2
        // yields an empty list instead of three players.
        if(count < 0 || count > IS.RemainLength)
        {
            list = new List<PlayerSpaceProperty>();
            return;
        }
        list = new List<PlayerSpaceProperty>(count);
        for(int ___i = 0; ___i < count; ___i++)
        {
            PlayerSpaceProperty e;
            Read(IS, out e);
            list.Add(e);
        }
    }

    public static bool Read(ViStringIStream IS, out PlayerSpaceProperty value)
    {
        // Starting from default gives a null PlayerName and a zero Pos if a read fails before
        // them.
        value = default(PlayerSpaceProperty);
        if(false == UInt64Serializer.Read(IS, out value.PlayerID)) return false;
        if(false == StringSerializer.Read(IS, out value.PlayerName)) return false;
        if(false == UInt32Serializer.Read(IS, out value.PlayerLevel)) return false;
        if(false == ViVector3Serializer.Read(IS, out value.Pos)) return false;
        if(false == UInt32Serializer.Read(IS, out value.TemplateID)) return false;
        if(false == Int8Serializer.Read(IS, out value.ActionType)) return false;
        if(false == Int64Serializer.Read(IS, out value.ActionTarget)) return false;
        if(false == Int32Serializer.Read(IS, out value.Mount)) return false;
        if(false == Int8Serializer.Read(IS, out value.MountStar)) return false;
        if(false == Int8Serializer.Read(IS, out value.Wing)) return false;
        if(false == Int8Serializer.Read(IS, out value.EquipUpgradeLevel)) return false;
        if(false == Int8Serializer.Read(IS, out value.EquipedBadget)) return false;
        if(false == Int32Serializer.Read(IS, out value.TrumpTemplateID)) return false;
        return true;
    }
    
    public static bool Read(ViStringIStream IS, out List<PlayerSpaceProperty> list)
    {
        list = null;
        int count;
        if(false == IS.Read(out count)) return false;
        // Negative counts fail with list still null. There is no comparison with the remaining
        // stream length here.
        if(count < 0) return false;
        list = new List<PlayerSpaceProperty>();
        for(int ___i = 0; ___i < count; ___i++)
        {
            PlayerSpaceProperty e;
            if(false == Read(IS, out e)) return false;
            list.Add (e);
        }
        return true;
    }
}
