/// <summary>
/// 活动所属系统(Activity.XiTong), 与ActivityCptNew里的分支相同: 1心愿纪(大罗金池,雷狱,灵兽谷,白龙殿) 4灵藏 5猎兽战 9灵路
/// </summary>
public enum ActivitySystemType
{
    ASTXinYuanJi = 1,
    ASTLingZang = 4,
    ASTChuangTa = 5,
    ASTFamilyRobEnemy = 9,
}

/// <summary>
/// 同一系统下的活动序号(Activity.XiTongType), 从0起: 心愿纪里1大罗金池 2雷狱 3灵兽谷 4白龙殿
/// </summary>
public enum ActivityXiTongType
{
    ASXOne,
    ASXTwo,
    ASXThree,
    ASXFour,
    ASXFive,
}
