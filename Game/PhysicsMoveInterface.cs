/// <summary>
/// Contracts for physics-driven movement: a mover advanced by Update(deltaTime) that exposes
/// position, surface normal, front and yaw and is stopped by End(), plus event, tangency and
/// move-direction enums.
/// </summary>
public enum PhysicsEvent
{
     GET_DEST = 0
    ,TOTAL = 1
}

public interface PhysicsMoveInterface
{
    bool IsEnd { get; }
    ViVector3 Position { get; }
    ViVector3 Normal { get; }
    ViVector3 Front { get; }
    float Yaw { get; }

    void Update(float deltaTime);
    void End();
    void OnYawUpdated(float yaw);
}

public enum TangercyType
{
     POINT = 0
    ,LINE = 1
    ,PLANE = 2
}

public enum ViMoveDirection
{
     SELF = 0
    ,SELF_TARGET = 1
    ,TARGET = 2
    ,TARGET_SELF = 3
}
