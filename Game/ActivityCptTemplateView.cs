/// <summary>
/// Holds public references to labels, sprites, horizontal tables and game objects, which Unity
/// serializes on this component; the class itself runs no logic.
/// </summary>
public class ActivityCptTemplateView : UnityEngine.MonoBehaviour {
	public UISprite Di;
	public UnityEngine.GameObject GotoBtn;
	public UILabel Label;
	public UILabel OpenTime;
	public UILabel JoinTimes;
	public UILabel LblRewardPrompt;
	public UITableHorizontal RewardContainerTable;
	public UITableHorizontal RewardIconTable;
	public UISprite RewardIcon;
	public UnityEngine.GameObject RewardIconContainer;
	public UISprite RightBg;
}
