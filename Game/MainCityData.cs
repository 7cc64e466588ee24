/*
 * Holds static references to the main city's feature buttons, all null until assigned, so other
 * code can reach them without searching the scene.
 */
using UnityEngine;

public class MainCityData
{
    //经脉探险
    public static GameObject TelvarelJiChangBtn = null;
    //江湖推图
    public static GameObject GuaJiBtn = null;
    //九宫八卦
    public static GameObject JiuGuanBtn = null;
    //闲庭信步
    public static GameObject XianTingBtn = null;
    //试炼
    public static GameObject ShiLianBtn = null;
    //江湖奇遇
    public static GameObject JiangHuBtn = null;
    //帮派
    public static GameObject BangPaiBtn = null;
    //迹世
    public static GameObject JiShiBtn = null;
}
