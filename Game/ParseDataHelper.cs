/*
 * Turns text config values into typed CustomConfigDataEntry objects, and copies or restores
 * PlayMaker FSM variable arrays. ParseDataToEntry picks a parser from the type enum and uses the
 * vector and color helpers for compound values. HashUserType maps an integer code to that enum.
 * The CopyFsmData overloads build new FSM variable objects from a source array, and the
 * ResetFsmValue overloads write saved values back into an FSM's variables by index.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
using System.Security.Policy;
using HutongGames.PlayMaker;

/*
 *   client game enviroment data parse.
 */
public class ParseDataHelper
{
    /*
     *  Parse the data to value.
     */
    public static CustomConfigDataEntry ParseDataToEntry(string keyName, CustomConfigDataEntry.UserParamTypes dataType, string valueString)
    {
        // Only exactly empty strings are caught here; whitespace such as " " passes on to the type
        // parser, which may still reject it.
        if ((keyName == string.Empty) ||
            (valueString == string.Empty))
        {
            return null;
        }


        CustomConfigDataEntry newEntry = null;

        //process base types [int / float / float / bool ]
        switch (dataType)
        {
            case CustomConfigDataEntry.UserParamTypes.INT:
                int dataInt;
                // Int32.TryParse rejects text with a decimal point, so "12" gives an entry holding
                // 12 while "12.5" makes the whole call return null.
                if (Int32.TryParse(valueString, out dataInt))
                {
                    newEntry = new CustomConfigDataEntry(keyName, dataType, dataInt);
                    return newEntry;
                }

                return null;

            case CustomConfigDataEntry.UserParamTypes.FLOAT:

                float dataFloat;
                // A failed parse returns null rather than an entry holding zero.
                if (float.TryParse(valueString, out dataFloat))
                {
                    newEntry = new CustomConfigDataEntry(keyName, dataType, dataFloat);
                    return newEntry;
                }
          
                return null;

            // Strings are stored exactly as given, with no trimming or conversion.
            case CustomConfigDataEntry.UserParamTypes.STRING:
                newEntry = new CustomConfigDataEntry(keyName, dataType, valueString);
                return newEntry;
            
            case CustomConfigDataEntry.UserParamTypes.BOOLEAN:

                bool dataBool;
                // bool.TryParse accepts only "true" or "false" in any letter case, so "1" or "yes"
                // make the call return null.
                if (bool.TryParse(valueString, out dataBool))
                {
                    newEntry = new CustomConfigDataEntry(keyName, dataType, dataBool);
                    return newEntry;
                }
                return null;

            // Unlike the scalar cases, compound types never return null here: a malformed value
            // becomes the helper's fallback, which is Vector2.zero, Vector3.zero or Color.red.
            case CustomConfigDataEntry.UserParamTypes.VECTOR2:
                newEntry = new CustomConfigDataEntry(keyName, dataType, ParseStringToVector2(valueString));
                return newEntry;

            case CustomConfigDataEntry.UserParamTypes.VECTOR3:
                newEntry = new CustomConfigDataEntry(keyName, dataType, ParseStringToVector3(valueString));
                return newEntry;

            case CustomConfigDataEntry.UserParamTypes.COLOR:
                newEntry = new CustomConfigDataEntry(keyName, dataType, ParseStringToColor(valueString));
                return newEntry;

            // Any enum value without a case, including UNKOWN_TYPE, yields null.
            default:
                return null;
        }
    }

    /*
     *  set data process
     */
    public static Vector2 ParseStringToVector2(string _vlaue)
    {
        // Expects comma-separated numbers; any fields after the second are ignored.
        string[] vec2Data = _vlaue.Split(new char[] { ',' });
        if (vec2Data.Length < 2)
        {
            return Vector2.zero;
        }

        float x;
        if (!float.TryParse(vec2Data[0], out x))
        {
            return Vector2.zero;
        }

        float y;
        if (!float.TryParse(vec2Data[1], out y))
        {
            return Vector2.zero;
        }

        // Each component is divided by 100, so "150,-50" gives (1.5, -0.5). Fewer than two fields,
        // or a field that fails to parse, gives Vector2.zero instead.
        return new Vector2(x / 100.0f, y / 100.0f);
    }

    public static Vector3 ParseStringToVector3(string _vlaue)
    {
        string[] vec3Data = _vlaue.Split(new char[] { ',' });
        if (vec3Data.Length < 3)
        {
            return Vector3.zero;
        }

        float x;
        if (!float.TryParse(vec3Data[0], out x))
        {
            return Vector3.zero;
        }

        float y;
        if (!float.TryParse(vec3Data[1], out y))
        {
            return Vector3.zero;
        }

        float z;
        if (!float.TryParse(vec3Data[2], out z))
        {
            return Vector3.zero;
        }

        // Same scaling as the Vector2 case: "100,200,-300" becomes (1, 2, -3), and any missing or
        // unparsable field gives Vector3.zero.
        return new Vector3(x / 100.0f, y / 100.0f, z / 100.0f);
    }

    public static Color ParseStringToColor(string _vlaue)
    {
        string[] colData = _vlaue.Split(new char[] { ',' });
        if (colData.Length < 4)
        {
            // Fewer than four fields, or any field below that fails to parse, returns Color.red as
            // the fallback.
            return Color.red;
        }

        float r;
        if (!float.TryParse(colData[0], out r))
        {
            return Color.red;
        }

        float g;
        if (!float.TryParse(colData[1], out g))
        {
            return Color.red;
        }

        float b;
        if (!float.TryParse(colData[2], out b))
        {
            return Color.red;
        }

        float a;
        if (!float.TryParse(colData[3], out a))
        {
            return Color.red;
        }


        // Channels are written on a 0 to 255 scale and divided into the 0 to 1 range, so
        // "255,128,0,255" gives about (1, 0.502, 0, 1). Nothing here clamps values above 255.
        return new Color(r / 255.0f, g / 255.0f, b / 255.0f, a / 255.0f);
    }


    /*
     *   get user-defined param type by pamram hash.
     */
    public static CustomConfigDataEntry.UserParamTypes HashUserType(int valueType)
    {
        // The integer codes are fixed by this switch. Code 1, and any code outside 0 and 2 to 7,
        // maps to UNKOWN_TYPE, which ParseDataToEntry turns into null.
        switch (valueType)
        {
            case 0:
                return CustomConfigDataEntry.UserParamTypes.INT;

            case 2:
                return CustomConfigDataEntry.UserParamTypes.FLOAT;

            case 7:
                return CustomConfigDataEntry.UserParamTypes.STRING;

            case 4:
                return CustomConfigDataEntry.UserParamTypes.VECTOR2;

            case 5:
                return CustomConfigDataEntry.UserParamTypes.VECTOR3;

            case 6:
                return CustomConfigDataEntry.UserParamTypes.COLOR;

            case 3:
                return CustomConfigDataEntry.UserParamTypes.BOOLEAN;

            default:
                return CustomConfigDataEntry.UserParamTypes.UNKOWN_TYPE;
        }
    }

    //fsm data copy
    public static FsmBool[] CopyFsmData(FsmBool[] _source)
    {
        // The result is a new array of the same length, and each slot holds a new FsmBool built
        // from the matching source element. The other CopyFsmData overloads follow the same
        // pattern for their own types.
        FsmBool[] dstBool = new FsmBool[_source.Length];

        for (int i = 0; i < _source.Length; i++)
        {
            dstBool[i] = new FsmBool(_source[i]);
        }

        return dstBool;
    }

    public static FsmInt[] CopyFsmData(FsmInt[] _source)
    {
        FsmInt[] dstInt = new FsmInt[_source.Length];

        for (int i = 0; i < _source.Length; i++)
        {
            dstInt[i] = new FsmInt(_source[i]);
        }

        return dstInt;
    }

    public static FsmFloat[] CopyFsmData(FsmFloat[] _source)
    {
        FsmFloat[] dstFloat = new FsmFloat[_source.Length];

        for (int i = 0; i < _source.Length; i++)
        {
            dstFloat[i] = new FsmFloat(_source[i]);
        }

        return dstFloat;
    }

    public static FsmColor[] CopyFsmData(FsmColor[] _source)
    {
        FsmColor[] dstColor = new FsmColor[_source.Length];

        for (int i = 0; i < _source.Length; i++)
        {
            dstColor[i] = new FsmColor(_source[i]);
        }

        return dstColor;
    }

    public static FsmVector2[] CopyFsmData(FsmVector2[] _source)
    {
        FsmVector2[] dstVec2 = new FsmVector2[_source.Length];

        for (int i = 0; i < _source.Length; i++)
        {
            dstVec2[i] = new FsmVector2(_source[i]);
        }

        return dstVec2;
    }

    public static FsmVector3[] CopyFsmData(FsmVector3[] _source)
    {
        FsmVector3[] dstVec3 = new FsmVector3[_source.Length];

        for (int i = 0; i < _source.Length; i++)
        {
            dstVec3[i] = new FsmVector3(_source[i]);
        }

        return dstVec3;
    }

    /// <summary>
    /// Restores by position: source[i].Value goes into the FSM's BoolVariables[i]. The source must
    /// therefore list the variables in the FSM's own order, and the FSM must have at least as many
    /// bool variables as the source has entries.
    /// </summary>
    public static void ResetFsmValue(PlayMakerFSM _mFsm,FsmBool[] _source)
    {
        if (_source.Length == 0)
        {
            return;
        }

        for (int i = 0; i < _source.Length; i++)
        {
            _mFsm.FsmVariables.BoolVariables[i].Value = _source[i].Value;
        }
    }

    /// <summary>
    /// Same positional rule as the bool overload, applied to IntVariables; the float, color and
    /// vector overloads below work the same way on their own arrays.
    /// </summary>
    public static void ResetFsmValue(PlayMakerFSM _mFsm, FsmInt[] _source)
    {
        if (_source.Length == 0)
        {
            return;
        }
        for (int i = 0; i < _source.Length; i++)
        {
            _mFsm.FsmVariables.IntVariables[i].Value = _source[i].Value;
        }
    }

    public static void ResetFsmValue(PlayMakerFSM _mFsm, FsmFloat[] _source)
    {
        if (_source.Length == 0)
        {
            return;
        }

        for (int i = 0; i < _source.Length; i++)
        {
            _mFsm.FsmVariables.FloatVariables[i].Value = _source[i].Value;
        }
    }

    public static void ResetFsmValue(PlayMakerFSM _mFsm, FsmColor[] _source)
    {
        if (_source.Length == 0)
        {
            return;
        }
        for (int i = 0; i < _source.Length; i++)
        {
            _mFsm.FsmVariables.ColorVariables[i].Value = _source[i].Value;
        }
    }

    public static void ResetFsmValue(PlayMakerFSM _mFsm, FsmVector2[] _source)
    {
        if (_source.Length == 0)
        {
            return;
        }

        for (int i = 0; i < _source.Length; i++)
        {
            _mFsm.FsmVariables.Vector2Variables[i].Value = _source[i].Value;
        }
    }

    public static void ResetFsmValue(PlayMakerFSM _mFsm, FsmVector3[] _source)
    {
        if (_source.Length == 0)
        {
            return;
        }

        for (int i = 0; i < _source.Length; i++)
        {
            _mFsm.FsmVariables.Vector3Variables[i].Value = _source[i].Value;
        }
    }




}
