using System.Collections.Generic;

/// <summary>
/// The data that skill and buff FSMs share with each other, one table per value type keyed by name.
/// Skills and buffs write through their GlobalShareDataAUXUnit and read here; Clean empties every
/// table when the game leaves a scene.
/// </summary>
public static class CommonShareDataModule
{
    private static class Table<T>
    {
        public static readonly Dictionary<string, T> Datas = new Dictionary<string, T>();

        static Table()
        {
            mCleaners.Add(Datas.Clear);
        }
    }

    private static readonly List<System.Action> mCleaners = new List<System.Action>();

    public static void SetData<T>(string _key, T _value)
    {
        Table<T>.Datas[_key] = _value;
    }

    public static void DelData<T>(string _key)
    {
        Table<T>.Datas.Remove(_key);
    }

    public static bool Verify<T>(string _key)
    {
        return Table<T>.Datas.ContainsKey(_key);
    }

    public static T QueryData<T>(string _key)
    {
        T value;
        Table<T>.Datas.TryGetValue(_key, out value);
        return value;
    }

    public static void Clean()
    {
        for (int i = 0; i < mCleaners.Count; ++i)
            mCleaners[i]();
    }
}
