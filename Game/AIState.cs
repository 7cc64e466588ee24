/// <summary>
/// The state an AI-driven character is in: standing by, moving, casting a skill, held by an
/// exception (hit, stun), paused, or waiting for its queued command to run.
/// </summary>
public class AIState
{
    public enum State
    {
        AISTATE_UNKOWN,
        AISTATE_STBY,
        AISTATE_MOVE,
        AISTATE_SKILL,
        AISTATE_EXCEPTION,
        AISTATE_PAUSE,
        AISTATE_WAIT_EXEC_COMMAND,
    }
}
