/// <summary>
/// Holds one pooled item's data (id, origin id, rank, level, star, amount, type and origin type) as
/// plain fields on a Unity component, plus an in-use flag. Refresh does not show the object
/// directly. It queues _Refresh through Unity's Invoke, and CancelRefresh removes that queued call.
/// When the queued call runs, _Refresh activates the GameObject only if IsUsing is still true, so
/// an object returned to the pool before then stays hidden.
/// </summary>
public class UIItemTempleteData : UnityEngine.MonoBehaviour 
{
    private bool _isUsing = false;

    private int _id = 0;

    private int _orginId = 0;

    private int _rank = 0;

    private int _level = 0;

    private int _star = 0;

    private int _amount = 0;

    private int _type = 0;

    private int _orginType = 0;

    /// <summary>
    /// 对象是否使用,池中拿出的对象设置成true
    /// </summary>
    public bool IsUsing
    {
        get
        {
            return _isUsing;
        }
        set
        {
            _isUsing = value;

        }
    }

    /// <summary>
    /// 对象ID
    /// </summary>
    public int Id
    {
        get
        {
            return _id;
        }
        set
        {
            _id = value;
        }
    }

    public int OriginId
    {
        get
        {
            return _orginId;
        }
        set
        {
            _orginId = value;
        }
    }

    /// <summary>
    /// 对象阶数
    /// </summary>
    public int Rank
    {
        get
        {
            return _rank;
        }
        set
        {
            _rank = value;
        }
    }

    /// <summary>
    /// 对象等级
    /// </summary>
    public int Level
    {
        get
        {
            return _level;
        }
        set
        {
            _level = value;
        }
    }

    /// <summary>
    /// 对象星级
    /// </summary>
    public int Star
    {
        get
        {
            return _star;
        }
        set
        {
            _star = value;
        }
    }

    /// <summary>
    /// 对象数量
    /// </summary>
    public int Amount
    {
        get
        {
            return _amount;
        }
        set
        {
            _amount = value;
        }
    }

    public int Type
    {
        get
        {
            return _type;
        }
        set
        {
            _type = value;
        }
    }

    public int OriginType
    {
        get
        {
            return _orginType;
        }
        set
        {
            _orginType = value;
        }
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
        // A zero delay still defers _Refresh rather than calling it inline. The method is found by
        // this name string, so renaming _Refresh without changing this string and the one in
        // CancelRefresh makes both calls silently do nothing.
        this.Invoke("_Refresh", 0);
    }

    /// <summary>
    /// 取消
    /// </summary>
    public void CancelRefresh()
    {
        // Removes every pending Invoke of _Refresh on this component; after this, a Refresh queued
        // earlier will not activate the object.
        this.CancelInvoke("_Refresh");
    }

    /// <summary>
    /// 刷新
    /// </summary>
    private void _Refresh()
    {
        // 刷新时如果对象在使用状态,就激活
        if (_isUsing)
        {
            //显示对象
            this.gameObject.SetActive(true);
        }
    }
}
