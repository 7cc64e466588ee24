/*
 * Keeps a static list of listeners in which each instance appears only once; subclasses override
 * ReleaseMemoryImmediately, whose base body does nothing.
 */
using System.Collections.Generic;

/// <summary>
/// 内存事件接口: 管理器/窗口注册为内存事件的侦听者, 收到立即释放内存的通知时释放自己持有的资源,
/// 默认没有需要释放的
/// </summary>
public class iMemoryEventInterface
{
    /// <summary>
    /// 已注册的侦听者, 每个实例只登记一次
    /// </summary>
    protected static readonly List<iMemoryEventInterface> mMemoryEventListeners = new List<iMemoryEventInterface>();

    public void RegisterListenMemoryEvent()
    {
        // A repeated call leaves the list unchanged.
        if (!mMemoryEventListeners.Contains(this))
        {
            mMemoryEventListeners.Add(this);
        }
    }

    public virtual void ReleaseMemoryImmediately()
    {
    }
}
