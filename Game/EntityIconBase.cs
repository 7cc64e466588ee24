/// <summary>
/// 实体图标基类: SetData记下绑定的数据(_data)后调用_Bind, 子类在_Bind里按数据画图标
/// </summary>
public class EntityIconBase : BaseSubPanelComp
{
    protected object _data;

    public virtual void SetData(object data)
    {
        _data = data;
        // _Bind runs on every call, including repeated or null data, so overrides must handle
        // null.
        _Bind();
    }

    protected virtual void _Bind()
    {
    }

    protected object _GetData()
    {
        return _data;
    }
}
