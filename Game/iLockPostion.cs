/// <summary>
/// 拖拽的UI时，通过它接口取得拖拽时的数据
/// </summary>
interface iLockPostion
{
	/// <summary>
	/// param is untyped, so implementers cast it themselves. The interface is internal by default.
	/// </summary>
	void SetParam(object param);
	void ResetParam();
}
