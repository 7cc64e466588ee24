using System.Collections.Generic;

/// <summary>
/// 表现(特效、飘字等按时间播放的东西)的每帧更新：登记的表现每帧收到deltaTime，返回false后移除
/// </summary>
public static class ViExpressInterface
{
    public delegate bool UpdateExpress(float deltaTime);

    public static void Attach(UpdateExpress express)
    {
        _expressList.Add(express);
    }

    public static void UpdateAll(float deltaTime)
    {
        for (int i = 0; i < _expressList.Count; )
        {
            if (_expressList[i](deltaTime))
                ++i;
            else
                _expressList.RemoveAt(i);
        }
    }

    static List<UpdateExpress> _expressList = new List<UpdateExpress>();
}
