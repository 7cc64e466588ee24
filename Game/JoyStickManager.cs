/*
 * Keeps a singleton linked list of window type IDs that must not change the joystick state.
 * SetJoyStickActive passes the request to JoystickSystem, and returns its result, only for windows
 * that were never registered. For registered windows it returns false without acting.
 */
using UnityEngine;

/// <summary>
/// 摇杆开关管理类
/// </summary>
public class JoyStickManager : ViDoubleLink3<int>
{
    //字段
    private static JoyStickManager _Instance;

    //方法
    public static JoyStickManager Instance { get { if (_Instance == null) { _Instance = new JoyStickManager(); } return _Instance; } }

    public void RegisterWin(WndModuleDefine.WNDMODULE type)
    {
        RegisterWin((int)type);
    }
    public void RegisterWin(int winType)
    {
        Add(winType);
    }

    public void Add(int data)
    {
        if (Has(data))
        {
            return;
        }
        ViDoubleLinkNode3<int> Node = new ViDoubleLinkNode3<int>(data);
        PushBack(data);
    }

    public bool GetItem(int data, ref int resultData)
    {
        ViDoubleLinkNode3<int> Node = GetHead();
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

    public bool SetJoyStickActive(int winType, bool active)
    {
        // Seeded with winType only to satisfy ref; a found value equals winType anyway.
        int resultData = winType;
        if (!GetItem(winType, ref resultData))
        {
            return JoystickSystem.SetJoystickActive(active);
        }
        return false;
    }
}
