/// <summary>
/// 小米推送
/// 
///   集成文档:
///         http://dev.xiaomi.com/doc/?p=4003  步骤4
/// </summary>
public class MiPush: UnityEngine.MonoBehaviour {
	/// <summary>
	/// Empty MonoBehaviour used as the Mi push receiver object.
	/// </summary>
	public MiPush(){}
}
