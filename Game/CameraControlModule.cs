/*
 * Unity component that holds a PlayMaker FSM driving camera animation and a CameraSmoothFollow
 * that tracks camera position and angle.
 */
using UnityEngine;

public class CameraControlModule : MonoBehaviour
{
    //===========================Camera Animation=====================================
    //play maker驱动的动画状态机
    public PlayMakerFSM mCameraControlFsm;
    //对于Camera基本动作的跟踪功能（位置、角度）
    public CameraSmoothFollow mCameraFollow;
}
