/// <summary>
/// The AI algorithms a character can run: fighting types run the normal AI, the rest none.
/// </summary>
public class AIAlgorithmDefine
{
    public enum AIType
    {
        NPCAI_NOAI,
        NPCAI_NORMAL,
    }
}
