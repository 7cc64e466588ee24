/*
 * Shows an icon with two counts and animates the second count from its previous value to the new
 * one with an iTween ValueTo. Init must run before SetData, because it finds the child references
 * and clears the display.
 */
using UnityEngine;

public class UIScrollNumber : MonoBehaviour
{
	private UISprite _icon;

	private UILabel _curLab;

	private UILabel _robLab;

	private float _lastValue;
	private float _endValue;
	private int _oldCnt = 0;

	private void Awake()
	{
	}

	private void _AddReference()
	{
		_icon = transform.Find("Icon").GetComponent<UISprite>();
		_curLab = transform.Find("Label1").GetComponent<UILabel>();
		_robLab = transform.Find("Label2").GetComponent<UILabel>();
	}

	public void Init()
	{
		_AddReference();

		_icon.gameObject.SetActive(false);
		_curLab.text = string.Empty;
		_robLab.text = string.Empty;
	}

	public void SetData(string spriteName, int curCnt, int robCnt)
	{
		_icon.gameObject.SetActive(true);
		_icon.spriteName = spriteName;

		_curLab.text = curCnt.ToString();
		_robLab.text = robCnt.ToString();

		// Animates from the count stored by the previous SetData, which starts at 0.
		StartScale(_oldCnt, robCnt);
		// Both labels shake only when the count rises.
		if (robCnt > _oldCnt)
		{
			_shakeValue(_curLab);
			_shakeValue(_robLab);
		}
		_oldCnt = robCnt;
	}

	private void StartScale(float lastValue, float endValue)
	{
		_lastValue = lastValue;
		_endValue = endValue;
		
		// Stopping the running tween makes a quick second update restart from the latest pair of
		// values instead of overlapping.
		iTween.Stop(gameObject);
		// Drives a 0-to-1 value after a 0.2 s delay over 0.3 s, and iTween calls _ScaleIng by name
		// on each update.
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0f,
			"to", 1f,
			"delay", 0.2,
			"time", 0.3,
			"easetype", iTween.EaseType.easeInCirc,
			"onupdatetarget", gameObject,
			"onupdate", "_ScaleIng",
			"oncompletetarget", gameObject,
			"oncomplete", "_EndScale",
			"ignoretimescale", false));
	}

	private void _ScaleIng(float value)
	{
		// Linear interpolation, truncated for display; for example, from 3 to 10 at value 0.5
		// gives 6.5, shown as "6".
		var curValue = (_endValue - _lastValue) * value + _lastValue;

		_robLab.text = $"{(int)curValue}";
	}

	private void _shakeValue(UILabel lab)
	{
		cWndManager.Instance.ShowScaleWnd(lab.gameObject);
	}
}
