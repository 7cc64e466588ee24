/*
 * Serializable view jump targets numbered in declaration order, from eNone at 0 to eMasterShow at
 * 24. Inserting a member shifts the numbers of all later members.
 */
using System;

[Serializable]
public enum EJumpViewType
{
	eNone,
	eLinQuTiLi,
	eQianZhuan,
	eZhaoHuan,
	eYingXionLieBiao,
	eLingQi,
	eDaLuoJinChi,
	eLingZang,
	eWuDaoHui,
	eJuQing,
	eTelvarelYing,
	eLieShou,
	eJuLing,
	eHaoYou,
	eLingShouGu,
	eLeiYu,
	eBaiRongDian,
	eEmeng,
	eLingLuJiZhan,
	eJiuTianTi,
	eTiLiGouMai,
	eShopBought,
	eZuanShiXiaoHao,
	eSkyMonster,
	eMasterShow
}
