using UnityEngine;

/// <summary>
/// Description of UIDampTemplate.
/// 通用的数值滚动条模版, 多用于 Hp 条之类的显示
/// </summary>
public class UIDampTemplate : BaseSubPanelComp
{
	// 滚动条相关
	protected BaseExtSlider _slider;
	protected UISprite _uiSlider;				// 贴图滚动条
	
	// 数值记录参考原来 UILevel 的实现, 负责多系统用途
	protected int _currentValue;				// 当前值
	protected int _maxValue;					// 最大值
	
	// hpLable
	private UILabel _hpLabel;
	
	
	public UIDampTemplate(){}
	
	public override void AddReference()
	{
		base.AddReference();
		// The slider child is looked up by path on every call, so the prefab must keep a child
		// named "Slider" carrying a BaseExtSlider.
		_slider = transform.Find("Slider").GetComponent<BaseExtSlider>();
		_slider.AddReference();
		_slider.gameObject.SetActive(true);
		
		// The foreground sprite is fetched only once; it is forced to a horizontal filled sprite
		// so that fillAmount drives the bar width.
		if(_uiSlider == null)
		{
			_uiSlider = transform.Find("Slider/Foreground").GetComponent<UISprite>();
			_uiSlider.type = UIBasicSprite.Type.Filled;
			_uiSlider.fillDirection = UIBasicSprite.FillDirection.Horizontal;
		}
		_hpLabel = transform.Find("NumLabel").GetComponent<UILabel>();
	}
	
	public override void AddEventListener()
	{
		base.AddEventListener();
	}
	
	public override void RemoveEventListener()
	{
		base.RemoveEventListener();
	}
	
	public override void Show ()
	{
		base.Show ();
		// Showing resets the value to zero; callers must set it again after Show, or the next
		// refresh draws an empty bar.
		_currentValue = 0;
	}
	
	public override void Hide ()
	{
		base.Hide ();
		// Hiding also clears the value, so a later Show starts from zero and not from the last
		// shown value.
		_currentValue = 0;
	}
	
	/// <summary>
	/// 对子类有用的初始化接口
	/// </summary>
	public virtual void Init()
	{
		// Only fills in the slider when AddReference has not run yet; unlike AddReference it does
		// not call the slider's AddReference.
		if(_slider == null)
		{
			_slider = transform.Find("Slider").GetComponent<BaseExtSlider>();
			_slider.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// 设置最大值
	/// </summary>
	/// <param name="maxValue"></param>
	public virtual void SetMaxValue(int maxValue)
	{
		_maxValue = maxValue;
		
		// The current value is clamped down to the new maximum before the refresh, so lowering the
		// maximum never leaves the bar overfull.
		if (_currentValue > maxValue)
		{
			_currentValue = maxValue;
		}
		
		_BindData();
	}
	
	
	/// <summary>
	/// 设置过程时间, 基类不做处理, 供子类覆盖
	/// </summary>
	/// <param name="time"></param>
	public virtual void SetProcessTime(float time)
	{
		
	}
	
	/// <summary>
	/// 设置当前值, 跟数据绑定走, 不做 ui 刷新
	/// </summary>
	/// <param name="value"></param>
	public virtual void SetCurrentValue(int value)
	{
		// Only stores the value; the bar keeps showing the old fill until SetValue or SetMaxValue
		// triggers _BindData.
		_currentValue = value;
	}
	
	/// <summary>
	/// 设置当前值, 跟数据绑定走, 并且做 ui 刷新
	/// </summary>
	/// <param name="value"></param>
	public virtual void SetValue(int value)
	{
		_currentValue = value;
		
		_BindData();
	}
	
	/// <summary>
	/// 设置变化值, 基类不做处理, 供子类覆盖
	/// </summary>
	/// <param name="value"></param>
	public virtual void SetDeltaValue(int value)
	{
		
	}
	
	/// <summary>
	/// 设置滚动条样式
	/// </summary>
	/// <param name="colorName"></param>
	public virtual void SetHPStyle(string colorName)
	{
		_slider.SetHPStyle(colorName);
	}
	
	/// <summary>
	/// 设置滚动条样式
	/// </summary>
	/// <param name="color"></param>
	public virtual void SetHPStyle(int color)
	{
		_slider.SetHPStyle(color);
	}
	
	
	/// <summary>
	/// 当前改该模版的原意, 貌似都是做 Hp 条之类显示值
	/// Gets the display hp
	/// </summary>
	/// <returns>The display hp.</returns>
	protected virtual float _getDisplayHP ()
	{
		// A zero or negative maximum gives an empty bar and avoids dividing by zero.
		if (_maxValue <= 0)
		{
			return 0;
		}
		
		// Values above the maximum show as a full bar; negative values are not clamped and pass
		// through as a negative ratio.
		if (_currentValue > _maxValue)
		{
			return 1;
		}
		
		// Example: 30 of 120 gives 0.25, a quarter-filled bar.
		float per = (float)_currentValue / (float)_maxValue;
		return per;
	}
	
	/// <summary>
	/// 假设滚动条可能有个根据条目数量来分格子的, 做个接口
	/// Sets the hp layer count.
	/// </summary>
	/// <param name="layCount">Lay count.</param>
	public virtual void SetHPLayerCount(int layCount)
	{
		_slider.SetMaxLayer (layCount);
	}
	
	
	/// <summary>
	/// 照搬 UILevel, 做成接口以备子类覆盖行为
	/// 显示滚动条行为
	/// </summary>
	protected virtual void _BindData()
	{
		if (_uiSlider != null)
		{
			// Does nothing when the foreground sprite was never found, so values set before
			// AddReference are not drawn.
			_uiSlider.fillAmount = _getDisplayHP();
		}
	}
	
	/// <summary>
	/// 原 UILevel 中的设置 HpLabel, 暂保留备用
	/// </summary>
	private void _SetHPLabel()
	{
		if (_hpLabel != null)
		{
			// Shows the value as "current/max", for example "30/120".
			_hpLabel.text = _currentValue + "/" + _maxValue;
		}
	}
	
	public int GetCrrentValue()
	{
		return _currentValue;
	}
}
