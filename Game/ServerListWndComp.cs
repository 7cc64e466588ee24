/*
 * Fills and handles the server picker. Show walks the login window's ServerDataDic and, for each
 * entry, finds the existing Server_<idx> child under the grid, sets its label and binds its click.
 * A pick stores the index on the login window, passes the name and index to GameApplication and
 * returns to the main login subpanel, which back also does without changing anything.
 */
using UnityEngine;

/// <summary>
/// Server list subpanel: one button per entry of the login window's server list; choosing one sets the
/// game's server and returns to the main login subpanel.
/// </summary>
public class ServerListWndComp : BaseSubPanelComp
{
    private Transform _grid;
    private GameObject _goBtnBack;

    public override void AddReference()
    {
        base.AddReference();
        _grid = transform.Find("ServerList/Grid");
        _goBtnBack = transform.Find("BtnBack").gameObject;
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_goBtnBack).onClick = _OnBackClicked;
    }

    public override void Show()
    {
        base.Show();
        foreach (var server in AllWndInstance.Instance.LoginWndInstance.ServerDataDic.Values)
        {
            // Each server idx needs a matching child already placed in the grid; Show does not
            // create items.
            GameObject item = _grid.Find("Server_" + server.idx).gameObject;
            GetElement<UILabel>(item, "Label").text = server.serverName;
            // A per-iteration copy, so each click closure keeps its own entry.
            var data = server;
            UIEventListener.Get(item).onClick = go => _OnServerClicked(data);
        }
    }

    private void _OnServerClicked(ServerData data)
    {
        SoundManager.Instance.PlayButtonClickSound();
        AllWndInstance.Instance.LoginWndInstance.SelectedServer = data.idx;
        GameApplication.Instance.SetServerName(data.serverName, data.idx);
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }

    private void _OnBackClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        AllWndInstance.Instance.LoginWndInstance.OpenSubPanel(AllWndInstance.Instance.LoginWndInstance.loginComp.PanelIndex);
    }
}
