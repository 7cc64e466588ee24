/// <summary>
/// Keeps a linked list of BGData entries, one per registered window type, and turns
/// BackgroundRenderManager off while any registered window is marked open. RegisterWin must run
/// first. OpenWin and CloseWin build a probe BGData for the type and find the stored entry with
/// GetItem, doing nothing when the type was never registered. OpenWin marks the entry shown and
/// hides the background. CloseWin marks it hidden and calls CheckIsOpen, which shows the background
/// again only when a full scan finds no opened entry. Entries are matched by WinType alone, through
/// the overloaded == on BGData.
/// </summary>
public class BackgroundRenderDAL : ViDoubleLink3<BGData>
{
    //字段
    private static BackgroundRenderDAL _Instance;
    //方法
    public static BackgroundRenderDAL Instance{ get { if (_Instance == null) { _Instance = new BackgroundRenderDAL(); } return _Instance; }}

    public void RegisterWin(WndModuleDefine.WNDMODULE type)
    {
        RegisterWin((int)type);
    }
    public void RegisterWin(int winType)
    {
        BGData data = new BGData();
        data.Init(winType);
        Add(data);
    }

    public void OpenWin(int winType)
    {
        BGData data = new BGData();
        data.Init(winType);

        BGData resultData = data;

        // On a match, resultData is replaced by the stored entry, so Show sets the flag on the
        // list's object rather than on the throwaway probe.
        if (GetItem(data, ref resultData))
        {
            resultData.Show();
            BackgroundRenderManager.Hide();
        }
    }


    public void CloseWin(int winType)
    {
        BGData data = new BGData();
        data.Init(winType);

        BGData resultData = data;

        if (GetItem(data, ref resultData))
        {
            resultData.Hide();
            // Closing one of two open windows leaves the other's flag set, so CheckIsOpen keeps
            // the background hidden.
            CheckIsOpen();
        }
    }

    public bool IsRegWin(int winType)
    {
        ViDoubleLinkNode3<BGData> Node = GetHead();
        while (!IsEnd(Node))
        {
            if (Node.Data.WinType == winType)
            {
                return true;
            }
            Next(ref Node);
        }
        return false;
    }
    
    public void CheckIsOpen()
    {
        ViDoubleLinkNode3<BGData> Node = GetHead();
        while (!IsEnd(Node))
        {
            if (Node.Data.IsOpened)
            {
                BackgroundRenderManager.Hide();
                return;
            }
            Next(ref Node);
        }
        BackgroundRenderManager.Show();
    }

    public void Add(BGData data)
    {
        // Data that Has already reports is not pushed a second time.
        if (Has(data))
        {
            return;
        }

        ViDoubleLinkNode3<BGData> Node = new ViDoubleLinkNode3<BGData>(data);
        PushBack(data);
    }

    public bool GetItem(BGData data, ref BGData resultData)
    {
        ViDoubleLinkNode3<BGData> Node = GetHead();
        while (!IsEnd(Node))
        {
            if (Node.Data == data)
            {
                resultData = Node.Data;
                return true;
            }
            Next(ref Node);
        }
        return false;
    }
}

public class BGData
{
    private int _winType;
    public int WinType{ get { return _winType; }}
    private bool _isOpened;     //面板是否开启

    public bool IsOpened { get { return _isOpened; } }

    public BGData()
    {

    }

    public void Init(int winType)
    {
        _winType = winType;
    }

    public void Show()
    {
        _isOpened = true;
    }

    public void Hide()
    {
        _isOpened = false;
    }

    /// <summary>
    /// Two entries are equal when their window types match; the open flag is not compared.
    /// </summary>
    public override bool Equals(object other)
    {
        if (!(other is BGData))
        {
            return false;
        }

        BGData data = (BGData)other;

        return _winType == data.WinType;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <summary>
    /// Both operands are dereferenced, so neither may be null.
    /// </summary>
    public static bool operator == (BGData lhs, BGData rhs)
    {
        return lhs.WinType == rhs.WinType;
    }

    public static bool operator !=(BGData lhs, BGData rhs)
    {
        return !(lhs.WinType == rhs.WinType);
    }
}
