/// <summary>
/// Shared definitions.
/// </summary>
public static class DEFINE
{
	/// <summary>
	/// Pool size limits for SimpleObjectPoolManager.GetObject's PoolMaxLimit.
	/// </summary>
	public static class PoolType
	{
		/// No limit: PoolMaxLimit's own default, 0.
		public const int FREE = 0;
	}
}
