/*
 * Only two negative codes are named, -1 and -2; zero and positive values have no name.
 */
using UnityEngine;

public enum NamePlateShowType
{
  InBag = -1,       // 背包
  InResultTianShou = -2, // 铭牌养成天授预览
}
