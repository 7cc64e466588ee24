/*
 * Routes screen input. Update runs only MobileModel, which handles each touch that has just ended.
 * A touch that lands on a UI widget is left to the UI, and so is one inside the joystick's area.
 * Any other ended touch asks cInputCommandDist to click a role at the pointer. PCModel is the
 * mouse version: a press away from UI and roles opens the joystick, and the release either fires
 * the joystick's onTouchStart or becomes a role click.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class ScreenInputSystem : MonoBehaviour
{
    public bool isPress = false;
    bool isShowJoy = false;
    ETCJoystick joy;

    int upTouch = -1;

    //记录上次摇杆是否按下
    bool joyShow = false;
    //UI上是否有东西
    bool UIShow = false;
    Vector2 PressDownPoint = Vector2.zero;// 按下点
    //摇杆显示、它的中心点距离按下点的距离，相当于摇杆与按下点的距离，比较确定按下的位置
    Vector2 localpostion;
    //屏幕的中心点
    Vector2 screenpostion;
    //判断点击是否为角色点击的射线触发判断 
    int JoyInput = -1, UiInput = -1, GameObjectInput = -1;
    string Message = "WelCome!This is Touch Test.";
    [Header("摇杆出现距离")]
    public int ShowJoyDistance = 3;

    // Update is called once per frame
    void Update()
    {
        MobileModel();
    }
    /// <summary>
    /// With no joystick set, mouse input is ignored entirely. The release is judged by
    /// PressDownPoint and isShowJoy from the press, not by where the mouse is now.
    /// </summary>
    void PCModel()
    {
        joy = JoystickSystem.mJoystick;
        if (joy == null)
            return;

        if (Input.GetMouseButtonDown(0))
        {
            PressDownPoint = Input.mousePosition;

            // This counts as a UI hit only when the hovered object sits under a root named "UI
            // Root" and is not that root itself.
            if (UICamera.hoveredObject != null && UICamera.hoveredObject.name != "UI Root" && UICamera.hoveredObject.transform.root.name == "UI Root")
            {
                return;
            }
            if (cInputCommandDist.Instance.IsClickRole(PressDownPoint))
            {
                return;
            }
            isShowJoy = true;
            joy.OpenJoy();
            return;
        }
        if (Input.GetMouseButtonUp(0))
        {
            isPress = false;
            // A press that opened the joystick ends here, so it never also becomes a role click.
            if (isShowJoy)
            {
                isShowJoy = false;
                joy.onTouchStart.Invoke();
                return;
            }
            if (UICamera.hoveredObject != null && UICamera.hoveredObject.name != "UI Root" && UICamera.hoveredObject.transform.root.name == "UI Root")
            {
                return;
            }

            Vector2 _pos = Vector2.zero;
            if (joy.isScreenPointOverArea(PressDownPoint, ref _pos))
                return;
            cInputCommandDist.Instance.ClickRole(PressDownPoint);

            return;
        }


    }
    void MobileModel()
    {
        joy = JoystickSystem.mJoystick;
        Vector2 _pos = Vector2.zero;
        Vector2 _pos2 = Vector2.zero;
        for (int i = 0; i < Input.touches.Length; i++)
        {
            if (Input.touches[i].phase == TouchPhase.Ended)
            {
                // These returns leave the whole method rather than the loop, so no touch after
                // this one is handled in this frame.
                if (UICamera.hoveredObject != null && UICamera.hoveredObject.name != "UI Root" && UICamera.hoveredObject.transform.root.name == "UI Root")
                {
                    return;
                }
            }
            if (Input.touches[i].phase == TouchPhase.Ended)
            {
                _pos = Input.GetTouch(i).position;
                if (joy != null && joy.isScreenPointOverArea(_pos, ref _pos2))
                    return;
            }
            if (Input.touches[i].phase == TouchPhase.Ended)
            {
                // The role test and the click use Input.mousePosition, not the touch position held
                // in _pos.
                if (cInputCommandDist.Instance.IsClickRole(Input.mousePosition))
                {
                    cInputCommandDist.Instance.ClickRole(Input.mousePosition);
                }
            }

        }

    }
    /// <summary>
    /// Returns the index of the first of touches 0 and 1 whose phase matches, or -1 when neither
    /// matches; later touches are never checked.
    /// </summary>
    int GetCurrentTouch(TouchPhase touchtype)
    {
        for (int i = 0; i < 2; i++)
        {
            if (Input.GetTouch(i).phase == touchtype)
            {
                return i;
            }
            continue;
        }
        return -1;
    }

}
