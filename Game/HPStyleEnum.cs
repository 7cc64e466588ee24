public enum HPStyleEnum
{
	/// <summary>
	/// Plain is 0, the default; Boss is 2.
	/// </summary>
	Plain,
	Elite,
	Boss,
	// 选中/取消选中的英雄 (HeroPosDAL 传给 SetHPStyle 的颜色样式); 3 and 4 are chosen here, next after Boss
	Controlled,
	UnControlled
}
