/// <summary>
/// Hit result codes numbered 0 to 4, with HIT_RET_NULL as the zero default.
/// </summary>
public enum HitRet
{
	HIT_RET_NULL, 
	HIT_RET_IMMUNE, 
	HIT_RET_MISS, 
	HIT_RET_CRITICAL, 
	HIT_RET_ABSORBBLOOD
}
