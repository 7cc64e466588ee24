/*
 * Generic base for data-bound widgets. SetData stores a value of type T in _data and then calls
 * _Bind, which subclasses override to push that value into their controls.
 */
using UnityEngine;


/// <summary>
/// 属性模板
/// </summary>
public class UIAttributeTemplete<T> : BaseSubPanelComp {

    protected T _data = default(T);

	public override void AddReference()
	{
	    base.AddReference();
	}

	public override void AddEventListener()
	{
	    base.AddEventListener();
	}
	
	public override void RemoveEventListener()
	{
	    base.RemoveEventListener();
	}

	public override void Show()
	{
	    base.Show();
	}

	public override void Hide()
	{
        base.Hide();
    }

	public virtual void SetData(T data)
	{
	    _data = data;
        _Bind();
	}

    protected virtual void _Bind() {

    }
}
