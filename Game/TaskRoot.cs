/*
 * Holds UI widget references for a mission detail panel, assigned in the Unity inspector: text
 * labels, a photo, reward and star objects, and action buttons. It has no behavior of its own.
 */
using UnityEngine;

public class TaskRoot : MonoBehaviour {

	public UILabel chapterNo;
	public UILabel title;
	public UILabel desc;
	public UITexture photo;
	public UILabel nameLab;
	public UILabel jinBiValue;
	public UILabel expValue;
	
	/// <summary>
	/// Array lengths follow what is assigned in the inspector.
	/// </summary>
	public GameObject[] itemRewards;
	public GameObject[] estimateStars;
	public GameObject[] estimateLabels;
	
	public GameObject saoDangBtn;
	public GameObject saoDangShiBtn;
	public GameObject challengeBtn;
	
	public UILabel up;
	public UILabel middleLeft;
	public UILabel middleRight;
	public UISprite sprite;
	public UILabel tiLi;
	public UILabel tiLiValue;
	public UILabel challengeTimes;
	public UILabel challengeTimesValue;
	public GameObject sign;
	
	
}
