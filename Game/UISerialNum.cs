/*
 * Shows a number as a row of digit sprites cloned from a template, and flashes a scaled, fading
 * white copy on the digits that differ from the number one lower. StartObj stores and hides the
 * template, Exec only records the target, and ExecTime applies it. If the target is above the
 * current value, the display jumps straight to it; otherwise both values reset to zero and the
 * display is left as it is. Items in _objList are indexed by digit position, with 0 for the ones
 * digit; the most significant digit is laid out first, at the left, and each digit's width moves
 * the next one right.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISerialNum : BaseSubPanelComp
{
	private UIDelegate.Dele<object> _EventDele;

	private GameObject _itemTemplete;

	private int _curNum;
	private int _targetNum;
	private float _deltaTime;
	private float _timeScale = 0.08f;
	private float _sizeScale = 0.8f;

	private List<GameObject> _objList = new List<GameObject>();

	public void StartObj(GameObject target)
	{
		_curNum = 0;
		_targetNum = 0;
		_itemTemplete = target;
		_itemTemplete.SetActive(false);
	}

	public void End()
	{
		_curNum = 0;
		_targetNum = 0;
	}

	public void Exec(int target)
	{
		_targetNum = target;
	}

	private void _ExecNext()
	{
		int picWidth = 0;   //数值图片总宽度
		int len = 0; //数字长度
		if (_curNum < _targetNum)
		{
			int preLen = _curNum.ToString().Length;
			_curNum = _targetNum;
			len = _curNum.ToString().Length;

			// Shifts the text label 20 units left for each digit after the first; for example, 3
			// digits place it at x = -58.
			transform.Find("Text").transform.localPosition = new Vector3(-18 - (len - 1)*20, -14, 0);

			for (int i = len - 1; i >= 0; i--)
			{
				int value = GetNumOfIndex(_curNum, i);
				// Compares with _curNum - 1, not with the value shown before; for example, 120
				// against 119 flashes the tens and ones digits but not the hundreds.
				int preValue = GetNumOfIndex(_curNum - 1, i);
				//添加受击辅助效果
				if (value != preValue)
					_DoEvent(i, value, ref picWidth);
				else
					_GetWidth(i, value, ref picWidth);
			}

			// Hides items left over from a longer number shown earlier.
			for (var i = len; i < _objList.Count; i++)
			{
				_objList[i].SetActive(false);
			}
		}
		else
		{
			// Leaves the shown digits in place; resetting means any later positive Exec redraws
			// them.
			_targetNum = 0;
			_curNum = 0;
		}
	}

	//开启数字变化辅助表现
	private void _StartSerialHitText(GameObject go)
	{
		UIScaleItemWithParamBase script = UIScaleItemWithParam.Get(go);

		// The callback is registered before StartScale, and _timeScale is passed through to it.
		script.OnParamScaleIng = _ChangeValue;
		script.StartScale(0, 1, _timeScale, 0);
	}

	private void _ChangeValue(GameObject go, float value)
	{
		// Value 0 gives scale 1.8 with flash alpha 0.8, and value 1 gives scale 1 with alpha 0;
		// the scale applies to the whole item, plain digit included.
		var pos = (1 - value) * _sizeScale + 1;
		go.transform.Find("Icon1").GetComponent<UISprite>().alpha = (1 - value) * 0.8f;
		go.transform.localScale = new Vector3(pos, pos, pos);
	}

	private void _GetWidth(int index, int num, ref int width)
	{
		var item = _GetItem(index);
		var sprite = item.transform.Find("Icon").GetComponent<UISprite>();
		item.SetActive(true);
		sprite.spriteName = num.ToString();
		sprite.MakePixelPerfect();

		var sprite1 = item.transform.Find("Icon1").GetComponent<UISprite>();
		sprite1.spriteName = num.ToString();
		sprite1.MakePixelPerfect();

		item.transform.localPosition = new Vector3(width, 0, 0);
		// Advances 3 units less than the sprite width, so neighbouring digits overlap slightly.
		width += (sprite.width - 3);
	}

	private void _DoEvent(int index, int num, ref int width)
	{
		var item = _GetItem(index);
		var sprite = item.transform.Find("Icon").GetComponent<UISprite>();
		item.SetActive(true);
		sprite.spriteName = num.ToString();
		sprite.MakePixelPerfect();

		var sprite1 = item.transform.Find("Icon1").GetComponent<UISprite>();
		sprite1.spriteName = num.ToString();
		sprite1.MakePixelPerfect();
		// Only changed digits switch the flash copy to the white battle-font atlas.
		sprite1.atlas = AtlasResourceManager.Instance.GetWhiteAtlas(AtlasEnum.BattleFont);

		item.transform.localPosition = new Vector3(width, 0, 0);
		width += (sprite.width - 3);

		// 开启受击辅助
		_StartSerialHitText(item);
	}

	private GameObject _GetItem(int index)
	{
		// Any missing indices up to the requested one are appended in order, so each list slot
		// matches its digit position.
		while (index >= _objList.Count)
		{
			// Clones are parented beside the template.
			var go = NGUITools.AddChild(_itemTemplete.transform.parent.gameObject, _itemTemplete);
			_objList.Add(go);
		}

		return _objList[index];
	}

	public void ExecTime()
	{
		_ExecNext();
	}

	/// <summary>
	/// Position 0 is the ones digit, and the sign is ignored; for example, GetNumOfIndex(-345, 1)
	/// returns 4. A negative position, or one beyond the number's length, returns 0.
	/// </summary>
	public static int GetNumOfIndex(int source, int pos)
	{
		if (pos < 0)
			return 0;

		var str = System.Math.Abs(source).ToString();
		var len = str.ToString().Length;
		if (pos >= len)
			return 0;

		var index = len - pos - 1;
		var curStr = str.Substring(index, 1);
		return System.Convert.ToInt32(curStr);
	}
}
