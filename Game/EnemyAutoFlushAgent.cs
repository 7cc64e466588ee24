/*
 * Keeps the most recently activated spawn area in static fields. Each setter overwrites every
 * field and zeroes those its shape does not use, so readers must branch on IsBoxArea. The frame
 * interval is computed once, at type initialisation, from the seconds value declared just before
 * it. For example, a frame limit of 60 gives (int)(60 × 0.3) = 18 frames. Later changes to
 * AutoFlushTimeDelta do not update it.
 */
using UnityEngine;

/// <summary>
/// 关卡刷怪区域: 关卡触发组激活时记下当前的刷怪区域(盒形或圆形, 引擎坐标), 以及检查间隔.
/// 检查间隔(帧)由RenderQualityManager按帧率上限和检查时间算出.
/// </summary>
public static class EnemyAutoFlushAgent
{
    /// 检查间隔(秒). 原值无从得知, 取与AI思考间隔相同的0.3秒.
    public static float AutoFlushTimeDelta = 0.3f;
    /// 检查间隔(帧).
    public static int AutoFlushTimeFrameDelta = (int)(RenderQualityManager.HighEnd_FrameLimit * AutoFlushTimeDelta);

    public static bool IsBoxArea;
    public static Vector3 AreaCenter;
    public static Vector3 AreaSize;
    public static float AreaRotY;
    public static float AreaRadius;
    public static int TriggerGroupFullID;
    public static int TriggerObjectID;

    /// 盒形区域: 中心, 尺寸, 绕Y轴的转角(度).
    public static void SetBoxArea(Vector3 center, Vector3 size, float rotY, int triggerGroupFullID, int triggerObjectID)
    {
        IsBoxArea = true;
        AreaCenter = center;
        AreaSize = size;
        AreaRotY = rotY;
        // Box areas zero the radius, so a stale circle radius cannot be read.
        AreaRadius = 0f;
        TriggerGroupFullID = triggerGroupFullID;
        TriggerObjectID = triggerObjectID;
    }

    /// 圆形区域: 中心, 半径.
    public static void SetCircleArea(Vector3 center, float radius, int triggerGroupFullID, int triggerObjectID)
    {
        IsBoxArea = false;
        AreaCenter = center;
        // Circle areas zero the size and rotation for the same reason.
        AreaSize = Vector3.zero;
        AreaRotY = 0f;
        AreaRadius = radius;
        TriggerGroupFullID = triggerGroupFullID;
        TriggerObjectID = triggerObjectID;
    }
}
