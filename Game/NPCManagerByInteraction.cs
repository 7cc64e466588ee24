/*
 * Lazily created singleton that holds two NPC registries: interaction NPCs keyed by int number,
 * and dynamic NPCs keyed by ulong ID and stored as SpaceNpcProperty. A lookup by number returns
 * null when the number is absent. A lookup by type scans the entries and returns the first match.
 * CreateNPC both builds the property and registers it, replacing any earlier entry with the same
 * ID.
 */
using System.Collections.Generic;

/// <summary>
/// 主城里的交互NPC: 进入主空间和服务器新建NPC时(Player.OnEnterMainSpace/OnCreateNPC)登记,
/// 交互按钮、灵藏挖掘和寻路按NPC编号或交互类型查找; 动态NPC在场景加载后由SpaceBattleProgress创建.
/// </summary>
public class NPCManagerByInteraction
{
    static NPCManagerByInteraction _instance;
    public static NPCManagerByInteraction Instance
    {
        get
        {
            if (_instance == null)
                _instance = new NPCManagerByInteraction();
            return _instance;
        }
    }

    public readonly IntercationNPCList IntercationNPCManager = new IntercationNPCList();
    public readonly DynamicNPCList DynamicNPCManager = new DynamicNPCList();

    /// <summary>
    /// 按NPC编号保存的交互NPC
    /// </summary>
    public class IntercationNPCList
    {
        readonly Dictionary<int, IntercationNPCModel> _npcs = new Dictionary<int, IntercationNPCModel>();

        //同编号的NPC被新的替换
        public void AddNPC(int id, IntercationNPCModel model) { _npcs[id] = model; }
        public void RemoveNPC(int id) { _npcs.Remove(id); }
        public Dictionary<int, IntercationNPCModel> GetNPC() { return _npcs; }

        public IntercationNPCModel GetNPCByID(int id)
        {
            IntercationNPCModel model;
            return _npcs.TryGetValue(id, out model) ? model : null;
        }

        //第一个该类型的NPC, 没有时为null
        public IntercationNPCModel GetNPCByType(IntercationType type)
        {
            // Linear scan over all values; when several NPCs share a type, the one returned
            // depends on the dictionary's enumeration order.
            foreach (IntercationNPCModel model in _npcs.Values)
            {
                if (model.Type == type)
                    return model;
            }
            return null;
        }
    }

    /// <summary>
    /// 服务器下发的动态NPC, 按实体ID(NPC编号)保存为场景NPC属性
    /// </summary>
    public class DynamicNPCList
    {
        readonly Dictionary<ulong, SpaceNpcProperty> _npcs = new Dictionary<ulong, SpaceNpcProperty>();

        public void Clear() { _npcs.Clear(); }
        public Dictionary<ulong, SpaceNpcProperty> GetDynamicNPC() { return _npcs; }
        public void AddNPC(NPCProperty info) { CreateNPC(info); }

        /// <summary>
        /// 挖掘NPC的Str为"等级,开启等级", 读到MonsterLevel和Param; 其他NPC的Str不读.
        /// </summary>
        public SpaceNpcProperty CreateNPC(NPCProperty info)
        {
            SpaceNpcProperty property = new SpaceNpcProperty();
            property.ID = (ulong)info.NPCIndex;
            property.TemplateID = (uint)info.MapID;
            property.Pos = info.Pos;
            property.Type = info.NPCType;
            // Only treasure-publisher NPCs with a non-empty Str are parsed; for Str "12,30",
            // MonsterLevel becomes 12 and Param 30. A Str without a comma, or with a non-numeric
            // part, makes the indexing or int.Parse throw before the NPC is stored.
            if (info.NPCType == (short)IntercationType.TREASURE_Publisher && !string.IsNullOrEmpty(info.Str))
            {
                string[] strs = info.Str.Split(',');
                property.MonsterLevel = int.Parse(strs[0]);
                property.Param = int.Parse(strs[1]);
            }
            _npcs[property.ID] = property;
            return property;
        }
    }
}
