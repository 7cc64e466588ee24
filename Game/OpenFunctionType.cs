using UnityEngine;

public enum OpenFunctionType
{
    /// <summary>
    /// None is 0. The other ids are explicit and out of declaration order; for example, Daily at
    /// 140 is listed after ZhuZai at 310. Never rely on member order.
    /// </summary>
    None,
    Hero = 100,          // 英雄界面
    ChouKa = 250,        // 抽卡界面
    ZhuZai = 310,        // 主宰试练
    Daily = 140,         // 日锦
    Shop = 260,          // 商店
    Arena = 190,         // 竞技场
    LeiYu = 200,         // 雷狱试练
    DaLuoJinChi = 170,   // 大罗金池
    TelvarelYing = 230,      // 精英关卡
    MingWen = 351,       // 铭文
    LingZang = 240,      // 灵脏
    LingQi = 330,        // 灵器
    LingShouGu = 210,    // 灵兽谷
    Beast = 160,         // 鸣兽
    MonsterHunt = 220,   // 狩猎
    Expedition = 300,    // 煞气 远征
    BaiLongDian = 360,   // 白龙殿
    MasterEquipStarUp = 390, // 装备升星
    Ladder = 280,            // 天梯
    MasterStone = 350,   // 铭文宝石
    EMeng = 290,         // 恶梦
    ZhuJi = 340,         // 竹机
    HeroWing = 370,      // 英雄专属
    Rank = 270,          // 排行榜
    SkyMonster = 400,    // 通天塔
    Badget = 420,        // 徽章
    GodMonster = 351,
}
