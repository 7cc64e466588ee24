/*
 * Loads the story table once into a dictionary keyed by uint ID. The constructor calls Init, and
 * the rows come from the list of the StoryDatalist entry at index 0.
 */
using System.Collections.Generic;

/// <summary>
/// 剧情数据管理。
/// 加载XML表的。
/// </summary>
public class StoryDataManager
{
    private Dictionary<uint, StoryData> _dic = new Dictionary<uint, StoryData>();

    private static StoryDataManager _mInstance = null;

    private bool _isInited = false;

    public StoryDataManager() { Init(); }

    public static StoryDataManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new StoryDataManager();
            }
            return _mInstance;
        }
    }

    public StoryData GetData(uint id)
    {
        // Indexer lookup: an unknown ID throws KeyNotFoundException instead of returning null.
        return _dic[id];
    }

    public void Init()
    {
        if (_isInited)
            return;

        for (int i = 0; i < ViSealedXMLDB<StoryDatalist>.GetData(0).list.Count; i++)
        {
            // A repeated ID overwrites the earlier row.
            _dic[(uint)ViSealedXMLDB<StoryDatalist>.GetData(0).list[i].ID] = ViSealedXMLDB<StoryDatalist>.GetData(0).list[i];
        }

        _isInited = true;
    }
}
