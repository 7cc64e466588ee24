using UnityEngine;

/// <summary>
/// AI上下文的驱动组件: 思考开启后, 每隔AIAIThinkTimeFrameDelta帧(远端从属实体用RemoteSlave的间隔)让上下文思考一次.
/// 帧间隔由RenderQualityManager按帧率上限和思考时间算出. Every frame it then passes the order the
/// think left in the context on to the character (ExecAICommand).
/// </summary>
public class AIDecisionRuntimeContextHelper : MonoBehaviour
{
    /// 思考间隔(秒).
    public static float AIThinkTimeDelta = 0.3f;
    public static float AIThinkTimeDeltaRemoteSlave = 0.1f;
    /// 思考间隔(帧).
    public static int AIAIThinkTimeFrameDelta = (int)(RenderQualityManager.HighEnd_FrameLimit * AIThinkTimeDelta);
    public static int AIAIThinkTimeFrameDeltaRemoteSlave = (int)(RenderQualityManager.HighEnd_FrameLimit * AIThinkTimeDeltaRemoteSlave);

    public AIDecisionRuntimeContext Master = null;

    private bool mThinking = false;

    public void StartThink()
    {
        mThinking = true;
    }

    public void StopThink()
    {
        mThinking = false;
    }

    void Update()
    {
        if (!mThinking || Master == null)
        {
            return;
        }

        int frameDelta = Master.IsRemoteSlave ? AIAIThinkTimeFrameDeltaRemoteSlave : AIAIThinkTimeFrameDelta;
        if (Time.frameCount - Master.mLastThinkFrame >= frameDelta && Time.time > Master.mLastThinkTime)
        {
            Master.Think();
        }
        Master.ExecAICommand();
    }
}
