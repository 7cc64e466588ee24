/*
 * Holds the level and job limits for using an item, plus four reserve ints.
 */
using UnityEngine;

public class ItemUseStruct
{
    public int ReqLevel; // 玩家等级要求
    public int ReqJob; // 玩家职业要求
    // -- 下面的当前没有使用
    public int Reserve1;
    public int Reserve2;
    public int Reserve3;
    public int Reserve4;
}
