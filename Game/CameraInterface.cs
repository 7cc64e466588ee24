/// <summary>
/// Declares camera contracts and Unity layer numbers: one interface gives a camera's position,
/// look-at point and settable distance and is advanced with Update(deltaTime), and another gives a
/// shake offset.
/// </summary>
public interface CameraPosDirInterface
{
    ViVector3 Position { get; }
    ViVector3 LookAt { get; }
    float Distance { get; set; }

    void Update(float deltaTime);
    void UpdateSetting();
}

public interface CameraShakeInterface
{
    ViVector3 Offset { get; }
}

public enum UnityLayer
{
     GROUND = 8
    ,SCENE = 9
    ,ENTITY = 10
    ,UILOADER = 13
    ,NGUI = 14
    ,UIMASK = 15
    ,WORLD_MAP = 16
    ,RTT = 17
    ,NGUISTORY = 18
    ,RTTPLAYER = 19
    ,RTTNPC = 20
    ,NGUI_Nothing = 21
    ,NGUIPaoPao = 22
    ,RTTQueryPlayer = 23
    ,RTTQueryServant = 24
    ,RTTMOUNT = 25
    ,SUP = 26
}
