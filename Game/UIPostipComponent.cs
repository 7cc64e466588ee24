/*
 * Shows the current scene's name on entering a scene, and a cycling dot tip while way guidance
 * runs. ShowSceneTip writes the space name into the center title and the top label, hides the top
 * anchor, and after InvokeTime calls ShowSceneObject. ShowSceneObject plays the fade, shows the
 * effect and top anchor, then schedules TweenFinish for when the fade ends. TweenFinish hides the
 * title and effect, and it also runs on enable and disable so both start hidden. Update toggles
 * the tip object each frame from WayGuideManangerN's state.
 */
using UnityEngine;

public class UIPostipComponent : BaseWindow
{
	private GameObject _tipObj;
	private UILabel _tipLabel;
	private UILabel _pointTipLabel;
	
	private GameObject _AnchorTopObj;

	private GameObject _titleRoot;
	private GameObject _TitleObj;

	private UILabel _lblSpaceName;
	
	private UITweenScale _serialTween = new UITweenScale();
	
	private TweenAlpha _tweenAlpha;
	
	/// <summary>
	/// Seconds accumulated for the dot animation; set back to 0 once it passes 4.
	/// </summary>
	private float _timePeriod;

	GameObject newEffect;
	
	/// <summary>
	/// Delay in seconds between ShowSceneTip and the title effect.
	/// </summary>
	public float InvokeTime=1.0f;
	
	public override void AddReference()
	{
		base.AddReference ();
		_tipLabel = transform.Find("AnchorTop/TipLabel").GetComponent<UILabel>();
		_AnchorTopObj = transform.Find("AnchorTop").gameObject;
		_SetAnchorBase(_AnchorTopObj,UIAnchor.Side.Top);

		_tipObj=transform.Find("AnchorTop/Tip").gameObject;
		_pointTipLabel=transform.Find("AnchorTop/Tip/TipLabel").GetComponent<UILabel>();

		_titleRoot = transform.Find("AnchorCenter/Root").gameObject;	
		_TitleObj=transform.Find("AnchorCenter/Root/Title").gameObject;
		_lblSpaceName = _TitleObj.GetComponent<UILabel>();

		_tweenAlpha=transform.FindChild("AnchorCenter/Root").GetComponent<TweenAlpha>();
		_tweenAlpha.enabled=false;

		newEffect = transform.Find("AnchorCenter/Root/Effect_UI_MainSceneName").gameObject;
		// Iterating a Transform visits only its direct children, so only those are moved to the
		// NGUI layer.
		foreach(Transform tran in newEffect.transform)
		{
			tran.gameObject.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);
		}
	}

	public void ShowSceneTip()
	{
		var space = ViSealedXMLHashDB<SpaceData, SpaceDataCollect>.Data(GameWorld.Instance.SpaceID);
		
		_lblSpaceName.text=space.Name;

		_titleRoot.SetActive(true);
		
		if (_tipLabel != null)
		{
			_tipLabel.text=space.Name;
		}

		_tweenAlpha.ResetToBeginning();
		_AnchorTopObj.SetActive(false);
		
		// Cancelling first means a repeated call restarts the delay rather than queuing a second
		// show.
		CancelInvoke("ShowSceneObject");
		Invoke("ShowSceneObject", InvokeTime);
	}

	private void ShowSceneObject()
	{
		//新特效
		_tweenAlpha.ResetToBeginning();
		_tweenAlpha.PlayForward();		
		newEffect.SetActive(true);
		_ShowTitle();

		// TweenFinish is timed to fire once the fade's delay plus its duration has passed.
		CancelInvoke("TweenFinish");
		Invoke("TweenFinish", _tweenAlpha.delay + _tweenAlpha.duration);
	}

	public void TweenFinish()
	{
		// The null checks let this run from OnEnable or OnDisable even when the fields are not yet
		// assigned.
		if (newEffect != null)
		{
			newEffect.SetActive(false);
		}
		if (_titleRoot != null)
		{
			_titleRoot.SetActive(false);
		}
	}

	void OnEnable()
	{
		TweenFinish();
	}
	
	void OnDisable()
	{
		TweenFinish();
	}
	
	void _ShowTitle() {
		_AnchorTopObj.SetActive (true);
	}
	
	private void Update()
	{
		if (_tipObj != null)
		{
			if (WayGuideManangerN.Instance.IsActive())
			{
				_tipObj.SetActive(true);
				_timePeriod += Time.deltaTime;
				// Truncating a value from 0 to 4 gives 0 to 4 dots; for example, 2.7 seconds shows
				// two. The period keeps its value while guidance is off.
				if (_timePeriod > 4)
				{
					_timePeriod = 0;
				}
				_pointTipLabel.text = _GetText((int) _timePeriod);
			}
			else
			{
				_tipObj.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Returns count dots; a count of zero or less gives an empty string.
	/// </summary>
	private string _GetText(int count)
	{
		string text = string.Empty;
		for (int i = 1; i <= count; i++)
		{
			text += ".";
		}
		return text;
	}
}
