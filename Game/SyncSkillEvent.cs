/// <summary>
/// Skill sync events numbered from 1, so SkillFinished is 2.
/// </summary>
public enum SyncSkillEvent
{
    ReleaseAttacker = 1, 
    SkillFinished
}
