/*
 * OnEnter decides once whether the pull-back runs, and snapshots the root, the speed and the front
 * sync position into fields. OnUpdate then moves the root toward that stored point only while
 * ExecSyncRemotePositionAction is true. The config switch is read both on entry and on every
 * update, so if it becomes false the action finishes on the next update. OnExit clears the flag
 * and drops the references.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// On a remote character that was hit, turns it away from the front synced position and moves
    /// it back onto that position. Every other case finishes at once, as does a gap of 0.5 or less
    /// on the ground plane.
    /// </summary>
    [ActionCategory("@ARPG_Action_Character"), Tooltip("")]
    public class RemoteEntitySyncPositionInHitAction : CharacterActionInterface
    {
        /// <summary>
        /// This is true only after OnEnter has set up a move; OnUpdate finishes as soon as it is
        /// false.
        /// </summary>
        private bool ExecSyncRemotePositionAction = false;
        private iCharacterControllerBaseInterface Master = null;
        private LocalRemoteBattleEnityPositionSyncDateReceiver RemotePositionReceiver;
        /// <summary>
        /// Read once from the front sync data on entry; later sync updates do not move this target,
        /// since OnUpdate only checks that the data still exists.
        /// </summary>
        private Vector3 RemoteSyncPosition;
        private Vector2 RemoteSyncPositionPlane;
        /// <summary>
        /// The character's battle speed, which is scaled each frame by a config factor to give the
        /// step length.
        /// </summary>
        private float MoveSpeed = 1f;
        private UnityEngine.GameObject MasterRoot = null;

        public override void OnEnter()
        {
            if (!CharacterConfigDefine.EnableRemoteSlaveSyncPositionInHitAction)
            {
                ExecSyncRemotePositionAction = false;
                Finish();
                return;
            }

            iCharacterControllerBaseInterface LocalMaster = GetCharacterFromMainController();
            if (LocalMaster == null)
            {
                ExecSyncRemotePositionAction = false;
                Finish();
                return;
            }

            // The locally controlled character is never moved here.
            if (LocalMaster.IsLocalMaster)
            {
                ExecSyncRemotePositionAction = false;
                Finish();
                return;
            }
            else
            {
                if (!LocalMaster.HasRemotePositionReceiver)
                {
                    ExecSyncRemotePositionAction = false;
                    Finish();
                    return;
                }
                else
                {
                    RemotePositionReceiver = LocalMaster.RemotePositionReceiver;
                    if (RemotePositionReceiver.HasSyncData)
                    {
                        MasterRoot = LocalMaster.Root;
                        MoveSpeed = LocalMaster.BattleEntitySpeed;
                        LocalRemoteBattleEnityPositionSyncDate SyncData = RemotePositionReceiver.QueryFrontSyncData;
                        RemoteSyncPosition = SyncData.SyncPosition;

                        RemoteSyncPositionPlane.x = RemoteSyncPosition.x;
                        RemoteSyncPositionPlane.y = RemoteSyncPosition.z;
                        Vector3 CurrentPosition = MasterRoot.transform.position;
                        Vector2 CurrentPositionPlane = Vector2.zero;
                        CurrentPositionPlane.x = CurrentPosition.x;
                        CurrentPositionPlane.y = CurrentPosition.z;
                        if (ArpgAUX.PositionDistanceIsLessEqual(RemoteSyncPositionPlane, CurrentPositionPlane, 0.5f))
                        {
                            ExecSyncRemotePositionAction = false;
                            Finish();
                        } 
                        else
                        {
                            Vector3 RotateLookAt = RemoteSyncPosition;
                            RotateLookAt.y = CurrentPosition.y;
                            // The look point lies 10 units from the root on the side away from the
                            // target. Example: root at (0,0,0) and target at (3,2,4); the height
                            // is levelled to 0, the direction is (-0.6,0,-0.8), and the look point
                            // is (-6,0,-8).
                            Vector3 LookAtPosition = (CurrentPosition - RotateLookAt).normalized * 10 + CurrentPosition;
                            MasterRoot.transform.LookAt(LookAtPosition, Vector3.up);
                            ExecSyncRemotePositionAction = true;
                        }
                        
                    }
                    else
                    {
                        ExecSyncRemotePositionAction = false;
                        Finish();
                        return;
                    }
                }
            }
        }

        public override void OnUpdate()
        {
            if (!CharacterConfigDefine.EnableRemoteSlaveSyncPositionInHitAction)
            {
                ExecSyncRemotePositionAction = false;
                Finish();
                return;
            }

            if(!ExecSyncRemotePositionAction)
            {
                Finish();
                return;
            }

            // Losing the sync data mid-move ends the action where the root stands.
            if (!RemotePositionReceiver.HasSyncData)
            {
                Finish();
                return;
            }

            Vector3 CurrentPosition = MasterRoot.transform.position;
            // The step length per frame is, for example, speed 4 × factor 0.5 × smoothDeltaTime
            // 0.02 = 0.04 units. MoveTowards never passes the target and also moves the height,
            // while the stop test below looks at x and z only.
            float Distance = MoveSpeed * CharacterConfigDefine.EnableRemoteSlaveSyncPositionSpeedFactorInHitAction * Time.smoothDeltaTime;
            Vector3 SyncPositionOnceFrame = Vector3.MoveTowards(CurrentPosition, RemoteSyncPosition, Distance);
            MasterRoot.transform.position = SyncPositionOnceFrame;
            CurrentPosition = SyncPositionOnceFrame;
            Vector2 SyncOnceFramePositionPlane = Vector2.zero;
            SyncOnceFramePositionPlane.x = CurrentPosition.x;
            SyncOnceFramePositionPlane.y = CurrentPosition.z;
            // The move stops once within 0.1 on the ground plane, a tighter limit than the 0.5
            // needed to start.
            if (ArpgAUX.PositionDistanceIsLessEqual(RemoteSyncPositionPlane, SyncOnceFramePositionPlane, 0.1f))
            {
                ExecSyncRemotePositionAction = false;
                Finish();
                return;
            }
        }

        public override void OnExit()
        {
            ExecSyncRemotePositionAction = false;
            Master = null;
            RemotePositionReceiver = null;
            MasterRoot = null;
        }
    }

}
