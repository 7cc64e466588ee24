/*
 * Window controller for character creation. It finds the CreatePlayerComp on "CenterPanel",
 * attaching one if absent, and registers it as a sub-panel. It keeps the name given to SetRandName
 * and passes it on to the component only while the window is open.
 */
using UnityEngine;
using WndModuleDefine;

public class CreateCharacterWnd : ViewController
{
    private CreatePlayerComp _createPlayerComp;

    public string accountName
    {
        get { return _accountName; }
    }

    public CreatePlayerComp createPlayerComp
    {
        get { return _createPlayerComp; }
    }

    private string _accountName = string.Empty;

    public CreateCharacterWnd(WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public override void AddReference()
    {
        // Marks the login flow as having come through the role-creation screen.
        LoginWndHelper.IsFromCreateRoleUI = true;
        //找到集成组件
        _createPlayerComp = WndRootGameobject.transform.Find("CenterPanel").GetComponent<CreatePlayerComp>();

        if (_createPlayerComp == null)
        {
            _createPlayerComp = WndRootGameobject.transform.Find("CenterPanel").gameObject.AddComponent<CreatePlayerComp>();
        }

        AddSubPanel(_createPlayerComp);
    }

    public void SetRandName(string newName)
    {
        _accountName = newName;
        // The name is stored before this check, so a call made while closed still updates
        // accountName.
        if (!IsOpen())
        {
            return;
        }
        _createPlayerComp.SetRandName();
    }
}
