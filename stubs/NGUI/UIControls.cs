// Stand-in for the NGUI toolkit: the controls (UIButtonColor, UIButton, UIToggle, UIInput,
// UIProgressBar, UISlider, UIScrollBar): they keep their state and execute their EventDelegate lists
// when UICamera's notifications or the code change them.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;

	[SerializeField] Color mDefaultColor = Color.white;
	bool mDefaultSet;
	protected State mState = State.Normal;

	public Color defaultColor
	{
		get { return mDefaultColor; }
		set { mDefaultColor = value; mDefaultSet = true; if (mState == State.Normal) ApplyColor(value); }
	}

	public State state { get { return mState; } }

	UIWidget targetWidget
	{
		get
		{
			GameObject go = tweenTarget != null ? tweenTarget : gameObject;
			return go.GetComponent<UIWidget>();
		}
	}

	protected virtual void Awake()
	{
		UIWidget w = targetWidget;
		if (!mDefaultSet && w != null) mDefaultColor = w.color;
		mDefaultSet = true;
	}

	/// <summary>
	/// Sets the colour at once in this stub; NGUI's UIButtonColor tweens to it with TweenColor over
	/// its duration.
	/// </summary>
	void ApplyColor(Color c)
	{
		UIWidget w = targetWidget;
		if (w != null) w.color = c;
	}

	public virtual void SetState(State state)
	{
		mState = state;
		switch (state)
		{
			case State.Hover: ApplyColor(hover); break;
			case State.Pressed: ApplyColor(pressed); break;
			case State.Disabled: ApplyColor(disabledColor); break;
			default: ApplyColor(mDefaultColor); break;
		}
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal);
	}

	public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }
}

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;

	bool mEnabled = true;

	/// <summary>A disabled button shows its disabled colour and sprite and ignores clicks.</summary>
	public override bool isEnabled
	{
		get { return enabled && mEnabled; }
		set
		{
			if (mEnabled == value) return;
			mEnabled = value;
			SetState(value ? State.Normal : State.Disabled);
		}
	}

	public override void SetState(State state)
	{
		base.SetState(state);
		UISprite sprite = (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UISprite>();
		if (sprite == null) return;
		string name = state == State.Hover ? hoverSprite : state == State.Pressed ? pressedSprite : state == State.Disabled ? disabledSprite : normalSprite;
		if (!string.IsNullOrEmpty(name)) sprite.spriteName = name;
	}

	protected virtual void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

public class UIToggle : MonoBehaviour
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	/// <summary>Toggles sharing a non-zero group are exclusive: turning one on turns the others off.</summary>
	public int group = 0;
	public UIWidget activeSprite;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive = true;
	bool mStarted;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionCanBeNone || !mStarted) Set(value);
		}
	}

	protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	protected virtual void OnDisable() { list.Remove(this); }

	protected virtual void Start()
	{
		if (mStarted) return;
		mStarted = true;
		mIsActive = !startsActive;
		Set(startsActive);
	}

	protected virtual void OnClick()
	{
		if (enabled) value = !value;
	}

	public void Set(bool state)
	{
		if (!mStarted)
		{
			mStarted = true;
			mIsActive = !state;
		}
		if (mIsActive == state) return;
		if (group != 0 && state)
		{
			foreach (UIToggle other in list.ToArray())
				if (other != this && other.group == group && other.mIsActive) other.Set(false);
		}
		mIsActive = state;
		// The alpha jumps at once in this stub; NGUI's UIToggle tweens activeSprite's alpha unless
		// instantTween is set.
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
		UIToggle old = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = old; }
	}
}

public class UIInput : MonoBehaviour
{
	public enum InputType { Standard, AutoCorrect, Password }

	public delegate char OnValidate(string text, int charIndex, char addedChar);

	public static UIInput current;

	public UILabel label;
	public InputType inputType = InputType.Standard;
	public int characterLimit = 0;
	public OnValidate onValidate;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mValue = "";
	[SerializeField] string mDefaultText;
	bool mDefaultRead;

	/// <summary>Text shown while the input is empty (the label's own text unless set).</summary>
	public string defaultText
	{
		get
		{
			if (!mDefaultRead) { mDefaultRead = true; if (mDefaultText == null && label != null) mDefaultText = label.text; }
			return mDefaultText ?? "";
		}
		set { mDefaultRead = true; mDefaultText = value; UpdateLabel(); }
	}

	/// <summary>The typed text; setting it (as typing does) applies the limit and fires onChange when it changed.</summary>
	public string value
	{
		get { return mValue; }
		set
		{
			// The default text is read from the label before the label first shows the value.
			string dflt = defaultText;
			if (value == null) value = "";
			if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
			if (mValue == value) { UpdateLabel(); return; }
			mValue = value;
			UpdateLabel();
			ExecuteOnChange();
		}
	}

	public bool isSelected
	{
		get { return UICamera.selectedObject == gameObject; }
		set { UICamera.Select(gameObject, value); }
	}

	void UpdateLabel()
	{
		if (label == null) return;
		if (string.IsNullOrEmpty(mValue)) label.text = defaultText;
		else label.text = inputType == InputType.Password ? new string('*', mValue.Length) : mValue;
	}

	protected virtual void Start() { UpdateLabel(); }

	void ExecuteOnChange()
	{
		UIInput old = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = old; }
	}

	/// <summary>Stand-in entry for the host: the person pressed Enter in this input.</summary>
	public void Submit()
	{
		UIInput old = current;
		current = this;
		try { EventDelegate.Execute(onSubmit); }
		finally { current = old; }
	}
}

public class UIProgressBar : UIWidgetContainer
{
	public static UIProgressBar current;

	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;

	/// <summary>0..1; a change fills the foreground and fires onChange.</summary>
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			OnValueChanged();
		}
	}

	protected virtual void OnValueChanged()
	{
		UIBasicSprite fg = foregroundWidget as UIBasicSprite;
		// Only a Filled sprite follows the value in this stub; NGUI's UIProgressBar also resizes
		// other foreground widgets to match.
		if (fg != null && fg.type == UIBasicSprite.Type.Filled) fg.fillAmount = mValue;
		UIProgressBar old = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = old; }
	}
}

/// <summary>
/// Empty in this stub; NGUI's UISlider adds pressing and dragging on the bar to set the value.
/// </summary>
public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UIProgressBar
{
	[SerializeField] protected float mSize = 1f;

	public float scrollValue { get { return value; } set { this.value = value; } }

	public float barSize { get { return mSize; } set { float v = Mathf.Clamp01(value); if (mSize != v) { mSize = v; OnValueChanged(); } } }
}

public class UIWidgetContainer : MonoBehaviour
{
}
