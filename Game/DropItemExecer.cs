/*
 * Drives one drop item's motion after it spawns: a short random sideways drift, a random pause,
 * then an accelerating flight toward the controlled character. The flight lasts until the item is
 * close to the player or has flown past, and then it tells its DropItemController it was touched.
 * Init caches the trail and particle references, and StartDrop launches MainDispatcher and
 * AutoMoveForward. MainDispatcher later starts AutoFlyToPlayer and AutoCheckPlayer. The coroutines
 * share Moved, WaitTime and FlySpeed, and StopCheck ends all of them together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DropItemExecer : MonoBehaviour
{
    //DropItem動作
    public static readonly string DropItemAction_DiaoLuo = "DiaoLuo";
    /// <summary>
    /// MainDispatcher waits this long before clearing Moved, so the sideways drift lasts 0.2
    /// seconds.
    /// </summary>
    public static readonly float DropItemActionLenght_DiaoLuo = 0.2f;
    public static readonly string DropItemAction_Idle = "Idle";
    //掉落等待時間
    public static readonly float WaitTimeLenghtMin = 0.5f;
    /// <summary>
    /// StartDrop picks the pause after the drift from this range, for example 0.73 seconds, before
    /// homing begins.
    /// </summary>
    public static readonly float WaitTimeLenghtMax = 1f;
    //掉落相關速度
    public static readonly float Acceleration = 30f;        //飛行加速度
    /// <summary>
    /// With Acceleration 30, FlySpeed reaches this cap after 2 seconds of flight.
    /// </summary>
    public static readonly float MaxFlySpeed = 60f;         //飛行最大速度
    /// <summary>
    /// Each horizontal velocity axis is drawn from -4 to 4, so the 0.2-second drift moves the item
    /// at most 0.8 units per axis.
    /// </summary>
    public static readonly float DropSpeedRangeMax = 4;     //掉落速度範圍最大值
    //全域判斷頻率
    private static readonly uint mAutoCheckRate;

    //動畫組件
    [SerializeField]
    public Animator mAnimator;
    [SerializeField]
    public bool IsInited = false;

    //顯示狀態組件
    [SerializeField]
    public TrailRenderer mTR = null;
    [SerializeField]
    public ParticleSystem mPS = null;

    public bool IsInit { get { return IsInited; } }
    /// <summary>
    /// Caches the Animator and the first TrailRenderer and ParticleSystem found in children,
    /// inactive ones included, and hides both effects. Once IsInited is set, later calls return at
    /// once.
    /// </summary>
    public void Init()
    {
        if (IsInited) { return; }

        mAnimator = this.GetComponent<Animator>();

        TrailRenderer[] _mTRs = GetComponentsInChildren<TrailRenderer>(true);
        if (_mTRs.Length > 0)
        {
            mTR = _mTRs[0];
        }

        ParticleSystem[] _mPSs = GetComponentsInChildren<ParticleSystem>(true);
        if (_mPSs.Length > 0)
        {
            mPS = _mPSs[0];
        }

        if (mTR != null) { mTR.gameObject.SetActive(false); }
        if (mPS != null) { mPS.gameObject.SetActive(false); mPS.Clear(); }

        IsInited = true;
    }

    //掉落物速度
    private Vector3 DropVelocity = Vector3.zero;
    /// <summary>
    /// Randomises the drift velocity, yaw and pause, resets FlySpeed and Moved, shows the particles
    /// instead of the trail, and starts the two coroutines. The effect toggles are skipped unless
    /// Init has found mTR and mPS.
    /// </summary>
    public void StartDrop()
    {
        //計算落速
        DropVelocity.x = UnityEngine.Random.Range(-DropSpeedRangeMax, DropSpeedRangeMax);
        DropVelocity.z = UnityEngine.Random.Range(-DropSpeedRangeMax, DropSpeedRangeMax);

        float _selfAngleY = UnityEngine.Random.Range(0f, 360f);
        this.transform.Rotate(Vector3.up, _selfAngleY, Space.Self);

        WaitTime = UnityEngine.Random.Range(WaitTimeLenghtMin, WaitTimeLenghtMax);

        //初始化相關變數
        FlySpeed = 0f;
        Moved = true;

        if (mTR != null) { mTR.gameObject.SetActive(false); }
        if (mPS != null) { mPS.gameObject.SetActive(true); }

        //掉落
        StartCoroutine(MainDispatcher());
        StartCoroutine(AutoMoveForward());
    }
    /// <summary>
    /// Stops every coroutine on this component, including the homing flight, so the item halts
    /// where it is.
    /// </summary>
    public void StopCheck()
    {
        StopAllCoroutines();
    }

    private bool Moved = false;
    private float WaitTime = 2f;
    /// <summary>
    /// Runs the phases in order: 0.2 s of drift, then a WaitTime pause at rest, then it swaps the
    /// particles for the trail and starts homing and the reach checks.
    /// </summary>
    IEnumerator MainDispatcher()
    {
        //等待掉落動畫播完
        yield return new WaitForSeconds(DropItemActionLenght_DiaoLuo);
        // AutoMoveForward sees this on its next frame and leaves its loop.
        Moved = false;

        yield return new WaitForSeconds(WaitTime);

        if (mTR != null) { mTR.gameObject.SetActive(true); }
        if (mPS != null) { mPS.gameObject.SetActive(false); mPS.Clear(); }

        StartCoroutine(AutoFlyToPlayer());
        StartCoroutine(AutoCheckPlayer());
    }

    private float FlySpeed = 0f;
    /// <summary>
    /// Each frame the item turns to face the controlled character's root object, if it is found,
    /// and moves forward at the current speed. If no character is found, the item keeps its last
    /// heading. There is no exit of its own; StopCheck ends it.
    /// </summary>
    IEnumerator AutoFlyToPlayer()
    {
        while (true)
        {
            //更新角色朝向
            ulong _playerID = BattlePetContainer.Instance.GetControllerID();
            iCharacterControllerBaseInterface _petController = GameWorld.Instance.GetCharacter(_playerID);
            if(_petController != null)
            {
                this.transform.LookAt((_petController.mCharacterRootGameObjectRef.transform));
            }
            

            //飛行速度加速
            FlySpeed += DropItemExecer.Acceleration * Time.deltaTime;

            //將飛行速度修正在限制最小最大值之間
            FlySpeed = Mathf.Clamp(FlySpeed, 0f, DropItemExecer.MaxFlySpeed);

            //迎向玩家快速飛行
            this.transform.position += this.transform.forward * FlySpeed * Time.deltaTime;

            // Yielding 0 resumes on the next frame, so speed and position advance once per frame,
            // scaled by Time.deltaTime.
            yield return 0;
        }
    }

    /// <summary>
    /// AutoCheckPlayer reads this when it starts and on every pass. It must be positive by then, or
    /// no reach check runs.
    /// </summary>
    public float Raduis { set { mCheckRaduis = value; } }
    private float mCheckRaduis;
    IEnumerator AutoMoveForward()
    {
        while (Moved)
        {
            this.transform.position += DropVelocity * Time.deltaTime;
            yield return 0;
        }
    }

    public DropItemController mController;
    /// <summary>
    /// Loops only if a positive radius and a PlayerCenter exist when it starts; otherwise it ends
    /// at once without calling Touched.
    /// </summary>
    IEnumerator AutoCheckPlayer()
    {
        if (mCheckRaduis > 0.0f && cCharacterManager.PlayerCenter != null)
        {
            bool _isReached = false;

            while (true)
            {
                // Unity treats a yielded plain value as a one-frame wait, so this check runs every
                // frame.
                yield return mAutoCheckRate;

                //獲取我的座標
                Vector2 _mePos;
                // Distance is measured on the ground plane, with world x and z mapped to the
                // Vector2's x and y, so height differences are ignored.
                _mePos.x = this.transform.position.x;
                _mePos.y = this.transform.position.z;

                //獲取玩家座標
                Vector2 _PlayerPos;
                _PlayerPos.x = cCharacterManager.PlayerCenter.transform.position.x;
                _PlayerPos.y = cCharacterManager.PlayerCenter.transform.position.z;

                //判斷我和玩家距離是否再可獲取範圍內
                if (ArpgAUX.PositionDistanceIsLess(_mePos, _PlayerPos, mCheckRaduis))
                {
                    _isReached = true;
                }

                //判斷玩家是否在我面前
                float _dot = Vector3.Dot((cCharacterManager.PlayerCenter.transform.position - this.transform.position).normalized, this.transform.forward);
                // A zero or negative dot means the player is beside or behind the item's heading,
                // so the item has flown past. At 60 units per second and 60 fps the item moves 1
                // unit per frame, and this test counts such overshoots as reached.
                if (_dot <= 0.0f)
                {
                    _isReached = true;
                }

                //可被獲取
                if (_isReached)
                {
                    // mController must be assigned by this point; Touched is called once and the
                    // break ends the coroutine.
                    mController.Touched();
                    break;
                }
            }
        }
    }
}
