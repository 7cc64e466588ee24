/// <summary>
/// Declares no members beyond what it inherits from ViSealedData.
/// </summary>
public class SkillLocalStruct : ViSealedData
{
}
