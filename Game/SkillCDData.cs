/// <summary>
/// Identifies a cooldown entry by an owner ID and a skill ID, which are set through Init after
/// construction. Equals and the ==/!= operators compare both IDs, and the operators read the fields
/// of both operands directly.
/// </summary>
public class SkillCDData
{
    public SkillCDData() { }

    private ulong _id;
    private uint _skillID;

    public void Init(ulong id,uint skillID)
    {
        _id = id;
        _skillID = skillID;
    }

    public ulong ID { get { return _id; } }
    public uint SkillID { get { return _skillID; } }

    public override bool Equals(object other)
    {
        if (!(other is SkillCDData))
        {
            return false;
        }


        SkillCDData oData = (SkillCDData)other;
	    return _id == oData.ID && _skillID == oData.SkillID;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public static bool operator ==(SkillCDData lhs, SkillCDData rhs)
    {
        return lhs.ID == rhs.ID && lhs.SkillID == rhs.SkillID;
    }

    public static bool operator !=(SkillCDData lhs, SkillCDData rhs)
    {
        return !(lhs.ID == rhs.ID && lhs.SkillID == rhs.SkillID);
    }

};
