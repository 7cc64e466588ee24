/// <summary>
/// 内存事件接口: 管理器/窗口在收到立即释放内存的通知时释放自己持有的资源, 默认没有需要释放的
/// </summary>
public class iMemoryEventInterface
{
    public virtual void ReleaseMemoryImmediately()
    {
    }
}
