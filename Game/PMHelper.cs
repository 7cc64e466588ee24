/*
 * Sets PlayMaker variables by name, either on one FSM component or in the global PlayMakerGlobals
 * store. It also sends events to an FSM and clears an FSM's Unity object references. Every setter
 * follows the same steps: return at once on a null component or a null or empty name, look the
 * variable up with the typed FindFsm call, and assign only when such a variable exists. A misspelt
 * name or a variable of another kind is therefore ignored without any error. The array setters
 * also require the FsmArray's element type to match the C# array type before they replace its
 * values.
 */
using System;
using UnityEngine;
using HutongGames.PlayMaker;

/// <summary>
/// 设置PlayMaker参数辅助类。
/// </summary>
public class PMHelper
{
    #region---设置参数方法
    /// <summary>
    /// Int overload. It only writes the value and sends no event, so states that must react to the
    /// change have to be triggered separately, for example with SendEvent.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , int _Paramter)
    {
        // A null component ends the call quietly, before FsmVariables is read.
        if (_FsmComponent == null)
            return;

        // Null or empty names are rejected before any lookup is made.
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        // FindFsmInt searches only the int variables, so a float variable with this name is not
        // matched.
        FsmInt temp = _FsmComponent.FsmVariables.FindFsmInt(_FsmParaName);
        // When no matching variable exists, the FSM is left unchanged with no error or log.
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Float overload. C# picks the int overload for an int literal, so a call passing 2 skips this
    /// method; pass 2f to reach a float variable.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , float _Paramter)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmFloat temp = _FsmComponent.FsmVariables.FindFsmFloat(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Bool overload, with the same guards and lookup steps as the int one.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , bool _Paramter)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmBool temp = _FsmComponent.FsmVariables.FindFsmBool(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// String overload. Only the name is checked, so a null or empty value is written as given.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , string _Paramter)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmString temp = _FsmComponent.FsmVariables.FindFsmString(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Vector2 overload. The exact argument type decides whether this or the Vector3 overload runs.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , Vector2 _Paramter)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmVector2 temp = _FsmComponent.FsmVariables.FindFsmVector2(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , Vector3 _Paramter)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmVector3 temp = _FsmComponent.FsmVariables.FindFsmVector3(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Color overload, matched against FsmColor variables only.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , Color _Paramter)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmColor temp = _FsmComponent.FsmVariables.FindFsmColor(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Quaternion overload, matched against FsmQuaternion variables only.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , Quaternion _Paramter)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmQuaternion temp = _FsmComponent.FsmVariables.FindFsmQuaternion(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// C# prefers this overload over the UnityEngine.Object one for a GameObject argument because
    /// GameObject is the more specific type. GameObject variables are therefore set here, not
    /// through FindFsmObject.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , GameObject _Paramter)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmGameObject temp = _FsmComponent.FsmVariables.FindFsmGameObject(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// A Material argument also binds here rather than to the Object overload, for the same reason
    /// as GameObject.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , Material _Paramter)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmMaterial temp = _FsmComponent.FsmVariables.FindFsmMaterial(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Texture arguments bind here rather than to the Object overload and only reach FsmTexture
    /// variables.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , Texture _Paramter)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmTexture temp = _FsmComponent.FsmVariables.FindFsmTexture(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Rect overload, matched against FsmRect variables only.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , Rect _Paramter)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmRect temp = _FsmComponent.FsmVariables.FindFsmRect(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Takes any other UnityEngine.Object, such as a Sprite or an AudioClip, and writes it into an
    /// FsmObject variable.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , UnityEngine.Object _Paramter)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmObject temp = _FsmComponent.FsmVariables.FindFsmObject(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Replaces the whole int contents of an FsmArray rather than single elements.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , int[] _ParamterArrays)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmArray temp = _FsmComponent.FsmVariables.FindFsmArray(_FsmParaName);
        // The element-type check stops an int array from being written into an array declared for
        // another type; on a mismatch nothing happens.
        if (temp != null && temp.ElementType == VariableType.Int)
            temp.intValues = _ParamterArrays;
    }
    /// <summary>
    /// Bool array overload; it writes only when the FsmArray holds bools.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , bool[] _ParamterArrays)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmArray temp = _FsmComponent.FsmVariables.FindFsmArray(_FsmParaName);
        if (temp != null && temp.ElementType == VariableType.Bool)
            temp.boolValues = _ParamterArrays;
    }

    /// <summary>
    /// Float array overload; it writes only when the FsmArray holds floats.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , float[] _ParamterArrays)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmArray temp = _FsmComponent.FsmVariables.FindFsmArray(_FsmParaName);
        if (temp != null && temp.ElementType == VariableType.Float)
            temp.floatValues = _ParamterArrays;
    }

    /// <summary>
    /// String array overload; it writes only when the FsmArray holds strings.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent , string _FsmParaName , string[] _ParamterArrays)
    {
        if (_FsmComponent == null)
            return;

        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmArray temp = _FsmComponent.FsmVariables.FindFsmArray(_FsmParaName);
        if (temp != null && temp.ElementType == VariableType.String)
            temp.stringValues = _ParamterArrays;
    }


    #endregion

    #region---设置全局参数方法
    /// <summary>
    /// Global int overload. It writes to the shared PlayMakerGlobals store, so every FSM that reads
    /// this global sees the value. No component is involved, and only the name check applies.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , int _Paramter)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmInt temp = PlayMakerGlobals.Instance.Variables.FindFsmInt(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Global float overload; an int literal would bind to the int overload instead, as with the
    /// per-FSM setters.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , float _Paramter)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmFloat temp = PlayMakerGlobals.Instance.Variables.FindFsmFloat(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Global bool overload, using the same steps as the global int one.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , bool _Paramter)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmBool temp = PlayMakerGlobals.Instance.Variables.FindFsmBool(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Global string overload; the value itself is not checked.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , string _Paramter)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmString temp = PlayMakerGlobals.Instance.Variables.FindFsmString(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Global Vector2 overload, matched against FsmVector2 globals only.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , Vector2 _Paramter)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmVector2 temp = PlayMakerGlobals.Instance.Variables.FindFsmVector2(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Global Vector3 overload, matched against FsmVector3 globals only.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , Vector3 _Paramter)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmVector3 temp = PlayMakerGlobals.Instance.Variables.FindFsmVector3(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Global Color overload.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , Color _Paramter)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmColor temp = PlayMakerGlobals.Instance.Variables.FindFsmColor(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Global Quaternion overload.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , Quaternion _Paramter)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmQuaternion temp = PlayMakerGlobals.Instance.Variables.FindFsmQuaternion(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Global GameObject overload, chosen over the Object one for GameObject arguments.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , GameObject _Paramter)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmGameObject temp = PlayMakerGlobals.Instance.Variables.FindFsmGameObject(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Global Material overload.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , Material _Paramter)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmMaterial temp = PlayMakerGlobals.Instance.Variables.FindFsmMaterial(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Global Texture overload.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , Texture _Paramter)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmTexture temp = PlayMakerGlobals.Instance.Variables.FindFsmTexture(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Global Rect overload.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , Rect _Paramter)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmRect temp = PlayMakerGlobals.Instance.Variables.FindFsmRect(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Global overload for other UnityEngine.Object types, written into FsmObject globals.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , UnityEngine.Object _Paramter)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmObject temp = PlayMakerGlobals.Instance.Variables.FindFsmObject(_FsmParaName);
        if (temp != null)
            temp.Value = _Paramter;
    }

    /// <summary>
    /// Global int array overload; it writes only when the global FsmArray holds ints.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , int[] _ParamterArrays)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmArray temp = PlayMakerGlobals.Instance.Variables.FindFsmArray(_FsmParaName);
        if (temp != null && temp.ElementType == VariableType.Int)
            temp.intValues = _ParamterArrays;
    }

    /// <summary>
    /// Global bool array overload, with the same element-type check.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , bool[] _ParamterArrays)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmArray temp = PlayMakerGlobals.Instance.Variables.FindFsmArray(_FsmParaName);
        if (temp != null && temp.ElementType == VariableType.Bool)
            temp.boolValues = _ParamterArrays;
    }

    /// <summary>
    /// Global float array overload, with the same element-type check.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , float[] _ParamterArrays)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmArray temp = PlayMakerGlobals.Instance.Variables.FindFsmArray(_FsmParaName);
        if (temp != null && temp.ElementType == VariableType.Float)
            temp.floatValues = _ParamterArrays;
    }

    /// <summary>
    /// Global string array overload, with the same element-type check.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName , string[] _ParamterArrays)
    {
        if (string.IsNullOrEmpty(_FsmParaName))
            return;

        FsmArray temp = PlayMakerGlobals.Instance.Variables.FindFsmArray(_FsmParaName);
        if (temp != null && temp.ElementType == VariableType.String)
            temp.stringValues = _ParamterArrays;
    }

    #endregion

    /// <summary>
    /// 发送Event
    /// </summary>
    public static void SendEvent(PlayMakerFSM _FsmComponent, string EventName)
    {
        // An empty event name or a null component skips the send without error.
        if (string.IsNullOrEmpty(EventName))
            return;

        if (_FsmComponent != null)
            _FsmComponent.SendEvent(EventName);
    }

    /// <summary>
    /// 清空FSM所引用的UnityEngine对象引用
    /// </summary>
    public static void ClearFsmUnityObjectRef(PlayMakerFSM _FsmComponent)
    {
        // Sets the values of the FSM's GameObject, Object, Texture and Material variables to null.
        // The variables themselves stay in the FSM, and other kinds such as ints, strings, colors
        // and arrays are untouched.
        if (_FsmComponent == null)
            return;

        // Each kind is checked for a null or empty array before its loop runs.
        if (_FsmComponent.FsmVariables.GameObjectVariables != null && _FsmComponent.FsmVariables.GameObjectVariables.Length > 0)
        {
            FsmGameObject[] tempArray = _FsmComponent.FsmVariables.GameObjectVariables;
            for (int i = 0; i < tempArray.Length; i++)
            {
                // Only the value is cleared; the FsmGameObject entry stays in the FSM.
                tempArray[i].Value = null;
            }
        }

        if (_FsmComponent.FsmVariables.ObjectVariables != null && _FsmComponent.FsmVariables.ObjectVariables.Length > 0)
        {
            FsmObject[] tempArray = _FsmComponent.FsmVariables.ObjectVariables;
            for (int i = 0; i < tempArray.Length; i++)
            {
                // Object variables are cleared the same way, one value at a time.
                tempArray[i].Value = null;
            }
        }

        if (_FsmComponent.FsmVariables.TextureVariables != null && _FsmComponent.FsmVariables.TextureVariables.Length > 0)
        {
            FsmTexture[] tempArray = _FsmComponent.FsmVariables.TextureVariables;
            for (int i = 0; i < tempArray.Length; i++)
            {
                tempArray[i].Value = null;
            }
        }

        if (_FsmComponent.FsmVariables.MaterialVariables != null && _FsmComponent.FsmVariables.MaterialVariables.Length > 0)
        {
            FsmMaterial[] tempArray = _FsmComponent.FsmVariables.MaterialVariables;
            for (int i = 0; i < tempArray.Length; i++)
            {
                // Material variables are the last kind cleared.
                tempArray[i].Value = null;
            }
        }
    }
}
