/// <summary>
/// Channel identifiers with implicit values, from EThirdChannel_NON at 0 to the last member at 34,
/// each one more than the one before. Because no value is written out, inserting or reordering
/// members changes the number of every member after that point.
/// </summary>
public enum EThirdChannel
{
	EThirdChannel_NON,
	EThirdChannel_XIAOMI,
	EThirdChannel_UC,
	EThirdChannel_TECENT_QQ,
	EThirdChannel_TECENT_WEIXIN,
	EThirdChannel_OPPO,
	EThirdChannel_360,
	EThirdChannel_HUAWEI,
	EThirdChannel_HAYMAKER,
	EThirdChannel_IOS,
	EThirdChannel_VIVO,
	EThirdChannel_BAIDU,
	EThirdChannel_JINLI,
	EThirdChannel_KUPAI,
	EThirdChannel_LENOVO,
	EThirdChannel_MEIZU,
	EThirdChannel_WANDOUJIA,
	EThirdChannel_QUICK_IOS,
	EThirdChannel_LINYOU,
	EThirdChannel_IAPPY,
	EThirdChannel_SAMSUNG,
	EThirdChannel_LETV,
	EThirdChannel_YINHU,
	EThirdChannel_YOUCHAO_IOS,
	EThirdChannel_YOUCHAO_ANDROID,
	EThirdChannel_XIAO7,
	EThirdChannel_PYW,
	EThirdChannel_TT,
	EThirdChannel_GUOPAN,
	EThirdChannel_QUICK_ANDROID,
	EThirdChannel_YXZX,
	EThirdChannel_TAIWAN_IOS,
	EThirdChannel_TAIWAN_ANDROID,
	EThirdChannel_HONGKONG_IOS,
	EThirdChannel_HONGKONG_ANDROID
}
