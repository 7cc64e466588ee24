/*
 * Copies eight main-city button objects assigned in the scene into matching MainCityData members
 * during Awake. Other code can then reach them without a reference to this component. The values
 * stay until another Awake overwrites them.
 */
using UnityEngine;

public class UIMainCityComponent : MonoBehaviour
{
    public GameObject JiuGuanBtn;
    public GameObject TelvarelJiChangBtn;
    public GameObject ShiLianBtn;
    public GameObject GuaJiBtn;
    public GameObject XianTingBtn;
    public GameObject JiangHuBtn;
    public GameObject JiShiBtn;
    public GameObject BangPaiBtn;
    void Awake()
    {
        MainCityData.JiuGuanBtn = JiuGuanBtn;
        MainCityData.TelvarelJiChangBtn = TelvarelJiChangBtn;
        MainCityData.ShiLianBtn = ShiLianBtn;
        MainCityData.GuaJiBtn = GuaJiBtn;
        MainCityData.XianTingBtn = XianTingBtn;
        MainCityData.JiangHuBtn = JiangHuBtn;
        MainCityData.JiShiBtn = JiShiBtn;
        MainCityData.BangPaiBtn = BangPaiBtn;
        
    }
}
