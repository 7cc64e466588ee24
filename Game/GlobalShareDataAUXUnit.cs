using System.Collections.Generic;

/// <summary>
/// The share data of one value type that one skill or buff has written into CommonShareDataModule.
/// It remembers each key it set and whether that key was set to keep alive: Reset (the skill or buff
/// going back to its pool) removes the keys that are not kept alive, and DelAllDataWithoutAlive
/// removes the rest as well unless told to leave the kept-alive ones in the module.
/// </summary>
public class GlobalShareDataAUXUnit<T>
{
    private readonly Dictionary<string, bool> mKeys = new Dictionary<string, bool>();
    private readonly List<string> mRemove = new List<string>();

    public void SetData(string _key, T _value, bool _keepAlive)
    {
        CommonShareDataModule.SetData<T>(_key, _value);
        mKeys[_key] = _keepAlive;
    }

    public bool VerifyKey(string _key)
    {
        return mKeys.ContainsKey(_key);
    }

    public void DelData(string _key)
    {
        if (mKeys.Remove(_key))
            CommonShareDataModule.DelData<T>(_key);
    }

    public void Reset()
    {
        Remove(false);
    }

    /// <summary>
    /// Removes every key this unit set; with _withoutAlive the kept-alive keys stay in the module
    /// (no longer tracked here) until CommonShareDataModule.Clean.
    /// </summary>
    public void DelAllDataWithoutAlive(bool _withoutAlive)
    {
        Remove(!_withoutAlive);
        mKeys.Clear();
    }

    private void Remove(bool _alsoAlive)
    {
        mRemove.Clear();
        foreach (KeyValuePair<string, bool> pair in mKeys)
        {
            if (_alsoAlive || !pair.Value)
                mRemove.Add(pair.Key);
        }
        for (int i = 0; i < mRemove.Count; ++i)
        {
            mKeys.Remove(mRemove[i]);
            CommonShareDataModule.DelData<T>(mRemove[i]);
        }
        mRemove.Clear();
    }
}
