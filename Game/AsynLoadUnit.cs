/*
 * Pooled record for one asynchronous resource load request. It holds the request id, resource
 * type, asset name, completion callback and instantiate flag, plus a private state that the
 * boolean properties read. Units are taken from and returned to SimpleObjectPoolManager through
 * GetInstance and Discard. InitObject and Reset both restore every field to its default and the
 * state to WAITING before calling the base, so a reused unit keeps nothing from its previous
 * request.
 */
using System;
using UnityEngine;



public class AsynLoadUnit : iSimpleManagedObjectInterface
{
    //异步加载总管理器中的标记
    public uint AsynID = 0;

    //请求资源类型
    public ResType Type = ResType.T_UnkownType; //ResourceManager

    //请求资源的名称
    public string AssetName = string.Empty;

    //加载完成时所调用的函数
    public AsynCompleted AsynEvent;

    //表示是否是请求实例化的对象
    public bool InstantiateObject = false;

    //加载请求所处的状态
    private AsynLoadState State;

    public AsynLoadState STATE
    {
        get
        {
            return this.State;
        }
        set
        {
            this.State = value;
        }
    }

    /// <summary>
    /// True only for a pending cancellation (REQUESTCANCELED), not for the final CANCELED state.
    /// </summary>
    public bool RequestCancel
    {
        get
        {
            return this.State == AsynLoadState.REQUESTCANCELED;
        }
    }

    /// <summary>
    /// True only in CANCELED or ISDONE, so a unit still in REQUESTCANCELED, WAITING or PROCESSING
    /// reports false.
    /// </summary>
    public bool CanDiscard
    {
        get
        {
            return (this.State == AsynLoadState.CANCELED) || (this.State == AsynLoadState.ISDONE);
        }
    }

    public bool IsProcessing
    {
        get
        {
            return this.State == AsynLoadState.PROCESSING;
        }
    }

    public bool IsWaiting
    {
        get
        {
            return this.State == AsynLoadState.WAITING;
        }
    }

    /// <summary>
    /// 重置
    /// </summary>
    public override void Reset()
    {
        this.State = AsynLoadState.WAITING;

        this.AsynID = 0;
        this.Type = ResType.T_UnkownType;
        this.AssetName = string.Empty;
        this.AsynEvent = null;
        this.InstantiateObject = false;

        base.Reset();
    }

    /// <summary>
    /// Sets the same defaults as Reset, so a unit starts in the same state whether the pool is
    /// creating it or reusing it.
    /// </summary>
    public override void InitObject()
    {
        this.State = AsynLoadState.WAITING;

        this.AsynID = 0;
        this.Type = ResType.T_UnkownType;
        this.AssetName = string.Empty;
        this.AsynEvent = null;
        this.InstantiateObject = false;

        base.InitObject();
    }

    /// <summary>
    /// 获得一个实例
    /// </summary>
    public static AsynLoadUnit GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<AsynLoadUnit>(16, 16, 0);
    }

    /// <summary>
    /// 废弃一个实例
    /// </summary>
    public static void Discard(AsynLoadUnit _obj)
    {
        SimpleObjectPoolManager.Instance.Discard<AsynLoadUnit>(_obj);
    }


    /// <summary>
    /// The handler receives the instance, the asset, the type, the name and the id together, so one
    /// handler can tell which request finished.
    /// </summary>
    public delegate void AsynCompleted(GameObject _instance, UnityEngine.Object _asset, ResType _type, string _assetName, uint _asynID);
}
