/*
 * Gives a vector equal to a target provider's current value plus a fixed offset, read again on
 * each access. With no target, the offset alone is returned.
 */
using UnityEngine;
#region 数据提供与值传递工具
/// <summary>
/// 修正量的Vector3提供
/// </summary>
public class ViOffSetVector3Provider : ViProvider<ViVector3>
{
    public ViOffSetVector3Provider()
    {

    }

    public ViOffSetVector3Provider(ViProvider<ViVector3> provider, ViVector3 offset)
    {
        _targetProvider = provider;
        _offset = offset;
    }

    ViVector3 _offset;
    ViProvider<ViVector3> _targetProvider;

    public override ViVector3 Value
    {
        get
        {
            if (_targetProvider != null)
            {
                return _targetProvider.Value + _offset;
            }
            return _offset;
        }
    }

    /// <summary>
    /// This swaps the target and the offset together, so later reads use the new pair.
    /// </summary>
    public void SetValue(ViProvider<ViVector3> provider, ViVector3 offset)
    {
        _targetProvider = provider;
        _offset = offset;
    }
}
#endregion
