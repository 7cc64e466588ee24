using System;
using UnityEngine;

/// <summary>
/// @[音频剪辑容纳单元] [音频] 容纳 [音频剪辑] 的容器单元
/// </summary>
public class AudioClipContainerUnit : MonoBehaviour
{
    /// <summary>
    /// 音频剪辑捕獲器
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public AudioClip mClip;
    /// <summary>
    /// 引用计数
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public int mRefCount = 0;
    /// <summary>
    /// 释放时间
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public float mReleaseTime = float.MinValue;
    /// <summary>
    /// 音频剪辑资源名称
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public string mAssetName = string.Empty;
    /// <summary>
    /// 缓存资源的类型
    /// 资源类型细分, 可以让资源释放系统更有选择性
    /// </summary>
    [NonSerialized]
    [HideInInspector]
    public ResType mResType = ResType.T_UnkownType;


    /// <summary>
    /// 单元是否处于使用
    /// </summary>
    [HideInInspector]
    public bool IsUsing
    {
        get
        {
            return mRefCount != 0;
        }
    }

    /// <summary>
    /// @[静态构造] @[新生容器]
    /// 创建一个新的音频剪辑容纳单元
    /// </summary>
    /// <returns>The empty container.</returns>
    public static AudioClipContainerUnit GetEmptyContainer ()
    {
        var _gameObjectContainer = AudioClipManager.GetAudioClipContainer ();
        if (_gameObjectContainer == null)
        {
            return null;
        }
        var _container = _gameObjectContainer.AddComponent<AudioClipContainerUnit> ();
        _container.enabled = (false);
        //
        _container.mClip = (null);
        _container.mRefCount = (0);
        _container.mReleaseTime = (float.MinValue);
        _container.mAssetName = (string.Empty);
        _container.mResType = ResType.T_UnkownType;
        return _container;
    }

    /// <summary>
    /// @[静态析构] @[销毁容器]
    /// </summary>
    /// <returns>The empty container.</returns>
    public static void DiscardAudioClipContainerUnit (AudioClipContainerUnit _uint)
    {
        if (_uint == null)
        {
            return;
        }
        if (_uint.mClip != null)
        {
            _uint.mClip = null;
        }
        GameObject.Destroy (_uint);
    }
}
