using System.Collections.Generic;

/// <summary>
/// NPC 任务表 (NPCTaskStruct) 按 NPC 编号的索引; 第一次取实例时由数据表建立.
/// </summary>
public class NPCTaskDicManager
{
    private static NPCTaskDicManager _instance;
    private Dictionary<int, NPCTaskStruct> _dic = new Dictionary<int, NPCTaskStruct>();

    private NPCTaskDicManager()
    {
        // A second row for the same NPC replaces the first.
        for (int i = 0; i < ViSealedDB<NPCTaskStruct>.Datas.Count; i++)
        {
            NPCTaskStruct data = ViSealedDB<NPCTaskStruct>.Datas[i];
            _dic[data.NPC.Value] = data;
        }
    }

    public static NPCTaskDicManager Instance()
    {
        if (_instance == null)
            _instance = new NPCTaskDicManager();
        return _instance;
    }

    public bool TryGetByNPC(int npcID, ref NPCTaskStruct data)
    {
        NPCTaskStruct found;
        if (_dic.TryGetValue(npcID, out found))
        {
            data = found;
            return true;
        }
        return false;
    }
}
