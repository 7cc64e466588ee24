/*
 * Supplies the type lists that xLua's code generator reads through its attributes. LuaCallCSharp
 * lists name the C# types, enums and the NGUI listener that Lua may call through generated
 * bindings. CSharpCallLua lists name the delegate types that Lua functions can be converted into.
 * BlackList removes single members or overloads from generation, and ReflectionUse keeps a type
 * reachable by reflection. The lists are static fields read only for their contents.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

public static class ViGenConfig
{
    /// <summary>
    /// Generic types appear as closed instantiations such as List&lt;int&gt; and
    /// Action&lt;string&gt;, because a binding can only be generated for a concrete type.
    /// </summary>
    [LuaCallCSharp]
    public static List<Type> LuaCallCSharp = new List<Type>()
    {
        typeof(object),
        typeof(UnityEngine.Object),
        typeof(Vector2),
        typeof(Vector3),
        typeof(Vector4),
        typeof(Quaternion),
        typeof(Color),
        typeof(Ray),
        typeof(Bounds),
        typeof(Ray2D),
        typeof(Time),
        typeof(GameObject),
        typeof(Component),
        typeof(Behaviour),
        typeof(Transform),
        typeof(Resources),
		typeof(TextAsset),
		typeof(Keyframe),
		typeof(AnimationCurve),
		typeof(AnimationClip),
		typeof(MonoBehaviour),
		typeof(ParticleSystem),
		typeof(SkinnedMeshRenderer),
        typeof(Renderer),
		typeof(WWW),
        typeof(List<int>),
		typeof(Action<string>),
		typeof(Action<object>),
		typeof(UnityEngine.Debug),
		typeof(WaitForSeconds),
		typeof(WaitForEndOfFrame),
		typeof(WaitForFixedUpdate),

        typeof(UnityAssisstant),
    };

    /// <summary>
    /// Groups the property receivers with one stream, serializer and receive-data type per
    /// primitive, from Int8 to Double plus String and Vector3, so Lua can read synced data of any
    /// of these kinds.
    /// </summary>
    [LuaCallCSharp]
    public static List<Type> Property_LuaCallCSharp = new List<Type>()
    {
        typeof(PlayerReceiveProperty),
        typeof(ViReceiveProperty),
        typeof(ViReceiveDataNode),
        typeof(ViVector3),
    
        //序列化和反序列化
        typeof(ViStreamInt8),
        typeof(ViStreamUInt8),
        typeof(ViStreamInt16),
        typeof(ViStreamUInt16),
        typeof(ViStreamInt32),
        typeof(ViStreamUInt32),
        typeof(ViStreamInt64),
        typeof(ViStreamUInt64),
        typeof(ViStreamFloat),
        typeof(ViStreamDouble),
        typeof(ViStreamString),
        typeof(ViSystemSerialize),
        typeof(ViStringSerialize),
        typeof(Int8Serializer),
        typeof(UInt8Serializer),
        typeof(Int16Serializer),
        typeof(UInt16Serializer),
        typeof(Int32Serializer),
        typeof(UInt32Serializer),
        typeof(Int64Serializer),
        typeof(UInt64Serializer),
        typeof(FloatSerializer),
        typeof(DoubleSerializer),
        typeof(StringSerializer),
        typeof(ViVector3Serializer),
        
        typeof(ViReceiveDataInt8),
        typeof(ViReceiveDataUInt8),
        typeof(ViReceiveDataInt16),
        typeof(ViReceiveDataUInt16),
        typeof(ViReceiveDataInt32),
        typeof(ViReceiveDataUInt32),
        typeof(ViReceiveDataInt64),
        typeof(ViReceiveDataUInt64),
        typeof(ViReceiveDataFloat),
        typeof(ViReceiveDataDouble),
        typeof(ViReceiveDataString),
        typeof(ViReceiveDataVector3),
    };

    /// <summary>
    /// Exposes the enums so Lua can use their values by name; WNDMODULE is the one
    /// LuaViewController passes into PopChild and the window callbacks.
    /// </summary>
    [LuaCallCSharp] public static List<Type>  Enum_LuaCallCSharp = new List<Type>()
    {
        typeof(ProjectAChannel),
        typeof(ViDataArrayOperator),
        typeof(NetMessageType),
        typeof(ControlType),
        typeof(SpaceType),
        typeof(ResType),
        typeof(ETopType),
        typeof(WndModuleDefine.WNDMODULE),
        typeof(ECornerMark),
    };

    [LuaCallCSharp] public static List<Type> NGUI_LuaCallCSharp = new List<Type>()
    {
        typeof(UIEventListener),
    };

    /// <summary>
    /// Every delegate type that C# obtains from a Lua function through LuaTable.Get must be listed
    /// here or carry the attribute itself. For example, LuaViewController's lua_Open relies on
    /// Action and lua_PopChild relies on Action&lt;WNDMODULE&gt;.
    /// </summary>
    [CSharpCallLua]
    public static List<Type> CSharpCallLua = new List<Type>()
    {
        typeof(Action),
        typeof(Func<bool>),
        typeof(Action<int>),
        typeof(Func<double, double, double>),
        typeof(Action<string>),
        typeof(Action<double>),
        typeof(UnityEngine.Events.UnityAction),
        typeof(Action<XLua.LuaTable>),
        typeof(Action<string, XLua.LuaTable>),
        typeof(Action<WndModuleDefine.WNDMODULE>),
        typeof(Func<ViewController>),
        typeof(Action<ViewController>),
        typeof(Action<Player, ushort, ViIStream>),
        typeof(Func<ushort, bool>),
        typeof(Func<string, XLua.LuaTable>),
        typeof(Func<XLua.LuaTable>),
        typeof(Action<PlayerReceiveProperty>),
        typeof(Action<PlayerReceiveProperty, ushort, ViIStream, ViEntity>),
        typeof(Action<ViEntity>),
        typeof(Action<ushort, byte, ViIStream, ViEntity>),
        typeof(Func<int, SpaceBattleProgress>),
        typeof(Action<HeroProperty>),
        typeof(Action<BattleMonster, int, LocalEntityControlMode, LocalEntityCommandSyncMode>),
        typeof(Func<ulong, HeroProperty>),
        typeof(Func<List<ActivityDataStruct>>),
    };

    /// <summary>
    /// Lets Lua functions be assigned to UIEventListener callbacks such as onClick, because each
    /// callback type has to be convertible from a Lua function.
    /// </summary>
    [CSharpCallLua] public static List<Type> NGUI_CSharpCallLua = new List<Type>()
    {
        typeof(UIEventListener.VoidDelegate),
        typeof(UIEventListener.BoolDelegate),
        typeof(UIEventListener.FloatDelegate),
        typeof(UIEventListener.VectorDelegate),
        typeof(UIEventListener.ObjectDelegate),
        typeof(UIEventListener.KeyCodeDelegate),
    };

    /// <summary>
    /// Each entry gives a type's full name, then a member name, then parameter type names when only
    /// one overload should be dropped. For example, the CreateSubdirectory entry removes only the
    /// overload taking (String, DirectorySecurity), and the overload with a single string stays
    /// bound.
    /// </summary>
    [BlackList]
    public static List<List<string>> BlackList_Unity = new List<List<string>>{

        new List<string> { "UnityEngine.WWW", "movie" },
        new List<string> { "UnityEngine.Texture2D", "alphaIsTransparency" },
        new List<string> { "UnityEngine.Security", "GetChainOfTrustValue" },
        new List<string> { "UnityEngine.CanvasRenderer", "onRequestRebuild" },
        new List<string> { "UnityEngine.Light", "areaSize" },
        new List<string> { "UnityEngine.AnimatorOverrideController", "PerformOverrideClipListCleanup" },
    
    // mono bug
        new List<string> { "UnityEngine.Application", "ExternalEval" },
        new List<string> { "UnityEngine.GameObject", "networkView" }, //4.6.2 not support
        new List<string> { "UnityEngine.Component", "networkView" },  //4.6.2 not support
        new List<string> { "System.IO.FileInfo", "GetAccessControl", "System.Security.AccessControl.AccessControlSections" },
        new List<string> { "System.IO.FileInfo", "SetAccessControl", "System.Security.AccessControl.FileSecurity" },
        new List<string> { "System.IO.DirectoryInfo", "GetAccessControl", "System.Security.AccessControl.AccessControlSections" },
        new List<string> { "System.IO.DirectoryInfo", "SetAccessControl", "System.Security.AccessControl.DirectorySecurity" },
        new List<string> { "System.IO.DirectoryInfo", "CreateSubdirectory", "System.String", "System.Security.AccessControl.DirectorySecurity" },
        new List<string> { "System.IO.DirectoryInfo", "Create", "System.Security.AccessControl.DirectorySecurity" },
    // remote editor mode
        new List<string> { "ConstValue", "MaxRemoteSlaveCountInUnityEditor" },
        new List<string> { "ConstValue", "RemoteSlaveAutoProcessTimeLenghtInUnityEditor" },
        new List<string> { "ConstValue", "RemoteSlaveAutoProcessMaxCountInUnityEditor" },
    };

    /// <summary>
    /// Keeps ConstValue available to reflection even though three of its members are blacklisted
    /// from generated code above.
    /// </summary>
    [ReflectionUse]
    public static List<Type> ListReflectionUse = new List<Type>()
    {
        typeof(ConstValue),
    };
}
