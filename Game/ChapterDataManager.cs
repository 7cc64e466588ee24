/*
 * Lazily creates one shared manager that indexes the chapter records from the first
 * ChapterDatalist entry in the XML database in two ways: by numeric ID and by Sequence. The
 * constructor runs Init, and the _isInited flag turns any later Init call into a no-op.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

public class ChapterDataManager
{
    public ChapterDataManager()
    {
        Init();
    }
    private static ChapterDataManager _mInstance = null;
    public static ChapterDataManager Instance { get { if (_mInstance == null) _mInstance = new ChapterDataManager(); return _mInstance; } }

    private bool _isInited = false;
    private Dictionary<uint, ChapterData> _dic = new Dictionary<uint, ChapterData>();
    private Dictionary<int, ChapterData> _chapterDataBySequence = new Dictionary<int, ChapterData>();

    public ChapterData GetData(uint id)
    {
        // The indexer throws KeyNotFoundException for an ID that was not in the loaded list.
        return _dic[id];
    }

    public void Init()
    {
        if (_isInited == true)
            return;

        for (int i = 0; i < ViSealedXMLDB<ChapterDatalist>.GetData(0).list.Count; i++)
        {
            ChapterData data = ViSealedXMLDB<ChapterDatalist>.GetData(0).list[i];
            _dic[(uint)data.ID] = data;
            // Indexer assignment replaces existing entries, so a later record with the same
            // Sequence or ID silently overwrites an earlier one.
            _chapterDataBySequence[data.Sequence] = data;
        }
        _isInited = true;
    }

    public Dictionary<int, ChapterData> ChapterDataBySequence { get { return _chapterDataBySequence; } }
}
