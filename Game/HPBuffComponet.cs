/*
 * Fills in elite and title parts for bars whose prefab has them. Init extends the base lookup with
 * the Elite object and the title label, SetElementVisible toggles the elite object along with the
 * bar, and SetTitle shows and sets the title. The buff and process hooks stay empty here.
 */
using UnityEngine;

public class HPBuffComponet : BaseHPTemplete
{
	protected GameObject _eliteObj;

	private UISprite _elementSprite;

	private UILabel _titleLabel;

	public override void Init()
    {
        base.Init();
        _eliteObj = transform.Find("Elite").gameObject;
        _titleLabel = transform.Find("Title/NameLabel").GetComponent<UILabel>();
        _elementSprite = transform.Find("Title/NameLabel").GetComponent<UISprite>();
    }

	public override void SetBuffActive(bool bActive)
	{
	}

	public override void SetProcessTime(float time)
	{
	}

	public override void SetBuffMaxValue(int value)
	{
	}

	public override void SetBuffValue(int value)
	{
	}

	public override void SetBuffDeltaValue(int value)
	{
	}

	public override void SetElite(bool bActive)
	{
	}

    /// <summary>
    /// Here an element type only hides the elite object; UIEliteHPComponent overrides this.
    /// </summary>
    public override void SetElementType(int type)
    {
        _eliteObj.gameObject.SetActive(false);
	}

	public override void SetElementVisible(bool bActive)
	{
		if (_eliteObj.gameObject.activeSelf != bActive)
		{
			_eliteObj.gameObject.SetActive(bActive);
		}
	}

	public override void SetTitle(string title)
	{
		_titleLabel.gameObject.SetActive(true);
		_titleLabel.text = title;
	}
}
