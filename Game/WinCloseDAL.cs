/// <summary>
/// Keeps a linked list of window records, one per window type, and sets their open flag by type.
/// RegisterWin adds a record unless Has reports one already present. OpenWin and CloseWin build a
/// probe record for the type, and GetItem walks the list comparing records with the overloaded ==,
/// which matches on WinType alone. The record found is then marked shown or hidden. CloseWin also
/// calls UIFrameCheck.StopProcess, and unregistered types do nothing. Instance creates the list
/// lazily.
/// </summary>
public class WinCloseDAL : ViDoubleLink3<WinCloseData>
{
    private static WinCloseDAL _Instance;

    // 静态工厂方法 
    public static WinCloseDAL Instance
    {
        get
        {
            if (_Instance == null)
                _Instance = new WinCloseDAL();
            return _Instance;
        }
    }

    public void RegisterWin(WndModuleDefine.WNDMODULE type)
    {
        RegisterWin((int)type);
    }

    public void RegisterWin(int  winType)
    {
        WinCloseData data = new WinCloseData();
        data.Init(winType);
        Add(data);
    }

    public void OpenWin(int winType)
    {
        WinCloseData data = new WinCloseData();
        data.Init(winType);
        WinCloseData resultData = null;
        if (GetItem(data, ref resultData))
        {
            resultData.Show();
        }
    }

    public void CloseWin(int winType)
    {
        WinCloseData data = new WinCloseData();
        data.Init(winType);
        WinCloseData resultData = null;
        if (GetItem(data, ref resultData))
        {
            resultData.Hide();
            UIFrameCheck.StopProcess();
        }
    }

    public void Add(WinCloseData data)
    {
        if (base.Has(data))
        {
            return;
        }
        base.PushBack(data);
    }

    public bool GetItem(WinCloseData data, ref WinCloseData resultData)
    {
        ViDoubleLinkNode3<WinCloseData> node = base.GetHead();
        while (!base.IsEnd(node))
        {
            if (node.Data == data)
            {
                resultData = node.Data;
                return true;
            }
            ViDoubleLink3<WinCloseData>.Next(ref node);
        }
        return false;
    }
}
