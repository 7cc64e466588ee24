/// <summary>
/// BaseTabData is an empty marker type for tab payloads. BaseTab keeps one opaque data object per
/// tab. SetData stores it and then runs the overridable _Bind hook. _ProcessOnSelected forwards an
/// index to whatever OnItemSelected delegate the owner has assigned; when none is set, the index is
/// dropped.
/// </summary>
public class BaseTabData : UnityEngine.Object
{
}
public class BaseTab : BaseSubPanelComp
{
    public UIDelegate.Dele<int> OnItemSelected;

    protected object _data;
    protected object Data
    {
        get { return _data; }
    }

    public virtual void SetSelectedDele(UIDelegate.Dele<int> seletedDele)
    {
        OnItemSelected = seletedDele;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public virtual void Init()
    {
    }


    public virtual void SetSelected(bool bActive)
    {
    }

    /// <summary>
    /// _data is assigned before _Bind runs, so overrides of _Bind can already read Data or GetData.
    /// </summary>
    public virtual void SetData(object data)
    {
        _data = data;
        _Bind();
    }

    public virtual object GetData()
    {
        return _data;
    }

    protected virtual void _Bind()
    {
    }

    protected virtual void _ProcessOnSelected(int index)
    {
        if (OnItemSelected != null)
        {
            OnItemSelected(index);
        }
    }
}
