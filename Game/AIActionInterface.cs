/// <summary>
/// Holds a weight, a reset flag and an activity state that starts inactive.
/// </summary>
class AIActionInterface
{
    public enum State
    {
        DEACTIVE,
        ACTIVE
    }

    public uint Weight;
    public bool Reset;
    State _estate = State.DEACTIVE;

    public bool IsActive() { return _estate == State.ACTIVE; }
}
