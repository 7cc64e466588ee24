/// <summary>
/// 随机数(线性同余)，Seed设定后序列确定
/// </summary>
public static class ViRandom
{
    public static uint Seed
    {
        get { return _seed; }
        set { _seed = value; }
    }

    //[min, max)内的随机整数；max不大于min时返回min
    public static int Value(int min, int max)
    {
        if (max <= min)
        {
            return min;
        }
        // uint arithmetic wraps modulo 2^32. The shift then drops the low 8 bits before the
        // modulo.
        _seed = _seed * 1103515245u + 12345u;
        return min + (int)((_seed >> 8) % (uint)(max - min));
    }

    //以概率rate(0~1)返回true；rate不大于0时总为false，不小于1时总为true
    public static bool Value(float rate)
    {
        // The rate is compared in steps of 1/10000. For example, rate 0.25 is true when the draw
        // is below 2500.
        return Value(0, 10000) < rate * 10000.0f;
    }

    private static uint _seed = 1;
}
