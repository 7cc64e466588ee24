/*
 * Walks a GameObject along a navigation path to a target point over several frames, firing
 * finishEvent when it arrives or cannot start. OnEnter checks the inputs, stops early if the host
 * is already within finishDistance on the XZ plane, and fills the waypoint list. OnUpdate then
 * steers toward the first waypoint, removes it on arrival, and finishes when the list is empty.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class HostMoveByPath : FsmStateAction
	{
        [RequiredField]
        [Tooltip("")]
        public FsmGameObject Host;

        [RequiredField]
        [Tooltip("")]
        public FsmVector3 TargetPosition;

		[RequiredField]
		[Tooltip("移动速度")]
        [HasFloatSlider(0.1f, 100f)]
        public FsmFloat Speed;
        
        [RequiredField]
		[Tooltip("结束距离")]
        [HasFloatSlider(0.1f, 5f)]
        public FsmFloat finishDistance;

        [RequiredField]
        [Tooltip("抵达目标结束事件")]
        public FsmEvent finishEvent;

        /// <summary>
        /// Waypoints still to visit, first one at index 0; the list is reused between state
        /// entries, so OnEnter clears it before refilling it.
        /// </summary>
        List<Vector3> mMovePathList = new List<Vector3>();
        public override void OnEnter()
		{
            mMovePathList.Clear();

			if (Host.IsNone || Host.Value == null)
			{
                //参数错误直接让Action返回结束
                if (!FsmEvent.IsNullOrEmpty(finishEvent))
                {
                    Fsm.Event(finishEvent);
                }
                Finish();
				return;
			}

			if (TargetPosition.IsNone)
			{
                //参数错误直接让Action返回结束
                if (!FsmEvent.IsNullOrEmpty(finishEvent))
                {
                    Fsm.Event(finishEvent);
                }
                Finish();
				return;
			}

            // Arrival is judged on the XZ plane only, so height differences between host and
            // target are ignored.
            Vector2 tCurrentPositionVector2;
            tCurrentPositionVector2.x = Host.Value.transform.position.x;
            tCurrentPositionVector2.y = Host.Value.transform.position.z;
            Vector2 tTargetPostionVector2;
            tTargetPostionVector2.x = TargetPosition.Value.x;
            tTargetPostionVector2.y = TargetPosition.Value.z;

			//已经到达目标点，结束Action
			if(ArpgAUX.PositionDistanceIsLessEqual(tCurrentPositionVector2, tTargetPostionVector2, finishDistance.Value))
			{
                if (!FsmEvent.IsNullOrEmpty(finishEvent))
                {
                    Fsm.Event(finishEvent);
                }
                Finish();
				return;
			}

            Vector3 tStartPoint = Host.Value.transform.position;
            Vector3 tEndPoint = TargetPosition.Value;
            // CalcPath writes into the list by ref; an empty result is treated as an unreachable
            // target.
            NavigationCommon.CalcPath(tStartPoint, tEndPoint, ref mMovePathList);

			//如果找不到寻路路径，则说明不可达
            if(mMovePathList.Count == 0 )
			{
                if (!FsmEvent.IsNullOrEmpty(finishEvent))
                {
                    Fsm.Event(finishEvent);
                }
                Finish();
				return;
			}
            
            // The first waypoint takes the host's current height, so turning toward it keeps the
            // host level.
            Vector3 tFirstPos = mMovePathList[0];
            tFirstPos.y = Host.Value.transform.position.y;
            mMovePathList[0] = tFirstPos;
        }


        public override void OnUpdate()
        {
            if (mMovePathList.Count == 0)
            {
                if (!FsmEvent.IsNullOrEmpty(finishEvent))
                {
                    Fsm.Event(finishEvent);
                }
                Finish();
                return;
            }

            // The waypoint is set to the host's height again each frame before LookAt, so the
            // facing stays horizontal.
            Vector3 tFirstPos = mMovePathList[0];
            tFirstPos.y = Host.Value.transform.position.y;
            mMovePathList[0] = tFirstPos;

            Host.Value.transform.LookAt(mMovePathList[0], Vector3.up);
            // Step length is Speed times smoothDeltaTime; for example, Speed 5 at 0.02 seconds
            // moves the host 0.1 units this frame.
            Host.Value.transform.position += Host.Value.transform.forward*Speed.Value*Time.smoothDeltaTime;
            bool tIsReach = false;
            Vector2 tCurrentPositionVector2;
            tCurrentPositionVector2.x = Host.Value.transform.position.x;
            tCurrentPositionVector2.y = Host.Value.transform.position.z;
            Vector2 tFirstVector2;
            tFirstVector2.x = mMovePathList[0].x;
            tFirstVector2.y = mMovePathList[0].z;

			if(ArpgAUX.PositionDistanceIsLessEqual(tCurrentPositionVector2 ,tFirstVector2,finishDistance.Value))
			{
                tIsReach = true;
			}
			else
			{
				// If a step carried the host past the waypoint, the direction to it points behind,
				// the dot product is at most zero, and the waypoint counts as reached, so a step
				// longer than finishDistance does not make the host turn back and forth around it.
				float tValue = Vector3.Dot((mMovePathList[0]-Host.Value.transform.position).normalized,Host.Value.transform.forward);
				if(tValue <= 0)
					tIsReach = true;
			}

            if (tIsReach)
			{
                // Snapping onto the waypoint removes any overshoot before the host heads for the
                // next one.
                Host.Value.transform.position = mMovePathList[0];
                mMovePathList.RemoveAt(0);
                if(mMovePathList.Count == 0)
                {
                    if (!FsmEvent.IsNullOrEmpty(finishEvent))
                    {
                        Fsm.Event(finishEvent);
                    }
                    Finish();
                }
				return;
			}

        }
	}
}
