/*
 * Holds static helpers for a Unity game, and most of them are stateless. They set layers down a
 * hierarchy and compare squared distances, which feeds ten boolean Position* wrappers. Other
 * helpers sample cubic Bezier paths, bulk-edit shaders and properties on renderer materials, build
 * readable hierarchy paths, and pick points on or inside horizontal circles. They also resolve
 * characters and controllers through their managers. The only shared mutable state is the
 * full-to-short component name cache used by GetComponentMainName. A PlayMaker action base class
 * at the end adds no behaviour of its own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// All members are static, so callers use the class name directly and nothing needs to be created
/// or set up first.
/// </summary>
public class ArpgAUX
{
    /// <summary>
    /// GetComponentMainName strips this prefix. The number of leading characters it removes is
    /// taken from this string's Length.
    /// </summary>
    public static readonly string UnityComponentPreFixName = "UnityEngine.";
    /// <summary>
    /// Maps a component type's full name to its short name. It is filled lazily with one entry per
    /// distinct type and is never cleared.
    /// </summary>
    private static Dictionary<string, string> UnityComponentFullNameToMainNameDict = new Dictionary<string, string>();

    /// <summary>
    /// Recurses depth-first, setting each node before its children, so every descendant ends on the
    /// same layer. A null node returns at once.
    /// </summary>
    public static void SetGameObjectLayer(Transform _Node, int _Layer)
    {
        if (_Node == null) return;

        _Node.gameObject.layer = _Layer;

        if (_Node.childCount > 0)
        {
            // The child count is read again on every pass, but the loop only changes layers and
            // never the children.
            for (int childIndex = 0; childIndex < _Node.childCount; childIndex++)
            {
                Transform childNode = _Node.GetChild(childIndex);
                SetGameObjectLayer(childNode, _Layer);
            }
        }
    }

    /// <summary>
    /// Outcome of testing a point-to-point distance against a threshold. The Position* helpers test
    /// only these three values.
    /// </summary>
    public enum DistanceCompareResult
    {
        Greater = 0,

        Equal = 1,

        Less = 2,
    }

    // 判断两个位置间的距离是否小于或大于或等于传入的距离
    public static DistanceCompareResult ComparePositionDistance(Vector3 SourcePos, Vector3 EndPos, float _distance)
    {
        // A negative threshold short-circuits to Greater. IsGreater and IsGreaterEqual then return
        // true, while IsLess, IsLessEqual and IsEqual return false.
        if (_distance < 0.0f)
        {
            return DistanceCompareResult.Greater;
        }

        // Compares squared lengths so no square root is needed. For (0,0,0) to (3,4,0) with
        // distance 5 the sum is 9+16+0 = 25, the threshold squared is 25, and the result is Equal.
        float PosDistanceRadDiff_X = SourcePos.x - EndPos.x;
        float PosDistanceRadDiff_Y = SourcePos.y - EndPos.y;
        float PosDistanceRadDiff_Z = SourcePos.z - EndPos.z;
        float DistanceRad = PosDistanceRadDiff_X * PosDistanceRadDiff_X + PosDistanceRadDiff_Y * PosDistanceRadDiff_Y + PosDistanceRadDiff_Z * PosDistanceRadDiff_Z;

        float _distanceRad = _distance * _distance;
        // Equal needs the two squared floats to match exactly, so most real positions give Less or
        // Greater.
        if (DistanceRad < _distanceRad)
        {
            return DistanceCompareResult.Less;
        }
        else if (DistanceRad == _distanceRad)
        {
            return DistanceCompareResult.Equal;
        }

        return DistanceCompareResult.Greater;
    }

    /// <summary>
    /// Same rules as the Vector3 overload but over x and y only. For example, (1,1) to (4,5) gives
    /// 9+16 = 25, which against distance 5 is Equal.
    /// </summary>
    public static DistanceCompareResult ComparePositionDistance(Vector2 SourcePos, Vector2 EndPos, float _distance)
    {
        if (_distance < 0.0f)
        {
            return DistanceCompareResult.Greater;
        }

        // This 2D form ignores any height: only the x and y parts of each Vector2 are used.
        float PosDistanceRadDiff_X = SourcePos.x - EndPos.x;
        float PosDistanceRadDiff_Y = SourcePos.y - EndPos.y;
        float DistanceRad = PosDistanceRadDiff_X * PosDistanceRadDiff_X + PosDistanceRadDiff_Y * PosDistanceRadDiff_Y;

        float _distanceRad = _distance * _distance;
        if (DistanceRad < _distanceRad)
        {
            return DistanceCompareResult.Less;
        }
        else if (DistanceRad == _distanceRad)
        {
            return DistanceCompareResult.Equal;
        }

        return DistanceCompareResult.Greater;
    }

    // 源和目的位置距离大于指定距离，判定不相交
    public static bool PositionDistanceIsGreater(Vector3 SourcePos, Vector3 EndPos, float _distance)
    {
        // Each Position* wrapper calls ComparePositionDistance once and tests the enum, so they
        // all share its negative-threshold and exact-equality rules.
        DistanceCompareResult _dist_compare_result = ComparePositionDistance(SourcePos, EndPos, _distance);
        return _dist_compare_result == DistanceCompareResult.Greater;
    }

    public static bool PositionDistanceIsGreater(Vector2 SourcePos, Vector2 EndPos, float _distance)
    {
        DistanceCompareResult _dist_compare_result = ComparePositionDistance(SourcePos, EndPos, _distance);
        return _dist_compare_result == DistanceCompareResult.Greater;
    }

    public static bool PositionDistanceIsEqual(Vector3 SourcePos, Vector3 EndPos, float _distance)
    {
        DistanceCompareResult _dist_compare_result = ComparePositionDistance(SourcePos, EndPos, _distance);
        return _dist_compare_result == DistanceCompareResult.Equal;
    }

    public static bool PositionDistanceIsEqual(Vector2 SourcePos, Vector2 EndPos, float _distance)
    {
        DistanceCompareResult _dist_compare_result = ComparePositionDistance(SourcePos, EndPos, _distance);
        return _dist_compare_result == DistanceCompareResult.Equal;
    }

    // 源和目的位置距离小于指定距离，判定相交
    public static bool PositionDistanceIsLess(Vector3 SourcePos, Vector3 EndPos, float _distance)
    {
        DistanceCompareResult _dist_compare_result = ComparePositionDistance(SourcePos, EndPos, _distance);
        return _dist_compare_result == DistanceCompareResult.Less;
    }

    public static bool PositionDistanceIsLess(Vector2 SourcePos, Vector2 EndPos, float _distance)
    {
        DistanceCompareResult _dist_compare_result = ComparePositionDistance(SourcePos, EndPos, _distance);
        return _dist_compare_result == DistanceCompareResult.Less;
    }

    public static bool PositionDistanceIsGreaterEqual(Vector3 SourcePos, Vector3 EndPos, float _distance)
    {
        DistanceCompareResult _dist_compare_result = ComparePositionDistance(SourcePos, EndPos, _distance);
        // True for Greater or Equal. With distance 5 and points 5 apart this is true, and with
        // points 4 apart it is false.
        return _dist_compare_result == DistanceCompareResult.Greater || _dist_compare_result == DistanceCompareResult.Equal;
    }

    public static bool PositionDistanceIsGreaterEqual(Vector2 SourcePos, Vector2 EndPos, float _distance)
    {
        DistanceCompareResult _dist_compare_result = ComparePositionDistance(SourcePos, EndPos, _distance);
        return _dist_compare_result == DistanceCompareResult.Greater || _dist_compare_result == DistanceCompareResult.Equal;
    }

    public static bool PositionDistanceIsLessEqual(Vector3 SourcePos, Vector3 EndPos, float _distance)
    {
        DistanceCompareResult _dist_compare_result = ComparePositionDistance(SourcePos, EndPos, _distance);
        // True for Less or Equal. Because a negative threshold becomes Greater, this returns false
        // for any negative distance.
        return _dist_compare_result == DistanceCompareResult.Less || _dist_compare_result == DistanceCompareResult.Equal;
    }

    public static bool PositionDistanceIsLessEqual(Vector2 SourcePos, Vector2 EndPos, float _distance)
    {
        DistanceCompareResult _dist_compare_result = ComparePositionDistance(SourcePos, EndPos, _distance);
        return _dist_compare_result == DistanceCompareResult.Less || _dist_compare_result == DistanceCompareResult.Equal;
    }

    /// <summary>
    /// Evaluates a cubic Bezier where anchor1 is the start, control1 and control2 shape the curve
    /// in that order, and anchor2 is the end. The ref parameters are only read and never written.
    /// </summary>
    public static Vector3 GetBezierPoint3D(ref Vector3 anchor1, ref Vector3 control1, ref Vector3 anchor2, ref Vector3 control2, float t) 
    {
        // These are power-basis coefficients per axis: a = 3(control1-anchor1), b =
        // 3(control2-control1) - a, and c = anchor2 - anchor1 - a - b.
        float ax = 3 * (control1.x - anchor1.x);
        float bx = 3 * (control2.x - control1.x) - ax;
        float cx = anchor2.x - anchor1.x - ax - bx;

        float ay = 3 * (control1.y - anchor1.y);
        float by = 3 * (control2.y - control1.y) - ay;
        float cy = anchor2.y - anchor1.y - ay - by;

        float az = 3 * (control1.z - anchor1.z);
        float bz = 3 * (control2.z - control1.z) - az;
        float cz = anchor2.z - anchor1.z - az - bz;

        Vector3 _point = new Vector3();

        _point.x = cx * (t * t * t) + bx * (t * t) + ax * t + anchor1.x;

        _point.y = cy * (t * t * t) + by * (t * t) + ay * t + anchor1.y;

        _point.z = cz * (t * t * t) + bz * (t * t) + az * t + anchor1.z;

        return _point;
    }

    /// <summary>
    /// Same arithmetic as the returning overload, but it writes into outVar. CalcBezierPath uses
    /// this form to fill the vector it has just made.
    /// </summary>
    public static void GetBezierPoint3D(ref Vector3 anchor1, ref Vector3 control1, ref Vector3 anchor2, ref Vector3 control2, float t, ref Vector3 outVar)
    {
        float ax = 3 * (control1.x - anchor1.x);
        float bx = 3 * (control2.x - control1.x) - ax;
        float cx = anchor2.x - anchor1.x - ax - bx;

        float ay = 3 * (control1.y - anchor1.y);
        float by = 3 * (control2.y - control1.y) - ay;
        float cy = anchor2.y - anchor1.y - ay - by;

        float az = 3 * (control1.z - anchor1.z);
        float bz = 3 * (control2.z - control1.z) - az;
        float cz = anchor2.z - anchor1.z - az - bz;

        outVar.x = cx * (t * t * t) + bx * (t * t) + ax * t + anchor1.x;

        outVar.y = cy * (t * t * t) + by * (t * t) + ay * t + anchor1.y;

        outVar.z = cz * (t * t * t) + bz * (t * t) + az * t + anchor1.z;
    }

    /// <summary>
    /// Samples the curve at evenly spaced t values from 0 to 1, including both ends. Anchors 0.2
    /// apart or closer return an empty list.
    /// </summary>
    public static List<Vector3> CalcBezierPath(Vector3 anchor1, Vector3 control1, Vector3 anchor2, Vector3 control2, float stepLenght)
    {
        List<Vector3> _vecList = new List<Vector3>();

        // Only the straight distance between the anchors sets the step count. The control points
        // do not affect how many samples are taken.
        float distance = Vector3.Distance(anchor1, anchor2);
        if (distance > 0.2f)
        {
            // The range 0.05 to distance/2 is always valid here, because distance > 0.2 makes
            // distance/2 > 0.1. The upper bound ensures at least two segments.
            stepLenght = Mathf.Clamp(stepLenght, 0.05f, distance / 2);
            // For distance 10 and step 3 the count is 3, and the <= loop yields 4 points at t = 0,
            // 1/3, 2/3 and 1. Spacing is even in t, not in arc length.
            int stepCount = Mathf.Clamp((int)(distance / stepLenght), 2, int.MaxValue);
            for (int i = 0; i <= stepCount; i++)
            {
                Vector3 _vector = new Vector3();
                GetBezierPoint3D(ref anchor1, ref control1, ref anchor2, ref control2, (float)i / stepCount, ref _vector);

                _vecList.Add(_vector);
            }
        }

        return _vecList;
    }

    /// <summary>
    /// Tests a horizontal circle against a collider's axis-aligned bounds. It checks just the one
    /// rim point that faces the bounds center.
    /// </summary>
    public static bool ColliderTouched2DCircle(Vector3 _center, float _radius, Collider _col)
    {
        if (_radius <= 0.0f) return false;
        // A zero or negative radius, or a missing collider, reports no touch.
        if (_col == null) return false;

        Bounds b = _col.bounds;
        Vector3 _colCenter = b.center;
        // Lifting the circle center to the bounds' height keeps the direction below purely
        // horizontal.
        _center.y = _colCenter.y;
        // For center (0,0,0), radius 2 and bounds center (3,1,0) with x extent 1.5, the test point
        // is (2,1,0), which lies inside x 1.5 to 4.5, so the result is true. If the centers match
        // horizontally, normalized is zero and the test point is the bounds center itself.
        Vector3 _extents2D = (_colCenter - _center).normalized * _radius;
        Vector3 _testPos = _center + _extents2D;

        return b.Contains(_testPos);
    }

    /// <summary>
    /// Finds the shader once with Shader.Find and returns quietly if the name is empty or not
    /// found. After that it filters materials exactly as the Shader overload does.
    /// </summary>
    public static void SetMaterialShader(Renderer[] _renders, string _shaderName, string _shaderMatchName = null)
    {
        if (_renders == null) return;
        if (_renders.Length == 0) return;
        if (string.IsNullOrEmpty(_shaderName)) return;

        Shader _shader = Shader.Find(_shaderName);
        if (_shader == null) return;

        for (int rendersIndex = 0; rendersIndex < _renders.Length; rendersIndex++)
        {
            // Renderer.materials returns this renderer's own material instances, so changes reach
            // only these renderers and not the shared material assets.
            foreach (Material mat in _renders[rendersIndex].materials)
            {
                // Materials already on a shader with the same name are skipped, so calling this
                // again changes nothing.
                if (mat.shader != null && mat.shader.name == _shader.name)
                    continue;

                // With no match name, every remaining material switches shader. With one, only
                // materials whose current shader name equals it switch, and materials without a
                // shader are passed over.
                if (string.IsNullOrEmpty(_shaderMatchName))
                {
                    mat.shader = _shader;
                }
                else
                {
                    if (mat.shader == null)
                        continue;

                    if (mat.shader.name == _shaderMatchName)
                    {
                        mat.shader = _shader;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same filtering as the by-name overload, but it takes a Shader the caller has already found,
    /// so there is no lookup here.
    /// </summary>
    public static void SetMaterialShader(Renderer[] _renders, Shader _shader, string _shaderMatchName = null)
    {
        if (_renders == null) return;
        if (_renders.Length == 0) return;
        if (_shader == null) return;

        for (int rendersIndex = 0; rendersIndex < _renders.Length; rendersIndex++)
        {
            foreach (Material mat in _renders[rendersIndex].materials)
            {
                if (mat.shader != null && mat.shader.name == _shader.name)
                    continue;

                if (string.IsNullOrEmpty(_shaderMatchName))
                {
                    mat.shader = _shader;
                }
                else
                {
                    if (mat.shader == null)
                        continue;

                    if (mat.shader.name == _shaderMatchName)
                    {
                        mat.shader = _shader;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes the float to each material that declares the property. When _shaderMatchName is
    /// given, it only writes to materials whose shader name equals it. Materials without the
    /// property are left alone and do not gain it.
    /// </summary>
    public static void SetMaterialPropertyValue(Renderer[] _renders, string _PropertyName, float _value, string _shaderMatchName = null)
    {
        if (_renders == null) return;
        if (_renders.Length == 0) return;
        if (string.IsNullOrEmpty(_PropertyName)) return;

        for (int rendersIndex = 0; rendersIndex < _renders.Length; rendersIndex++)
        {
            foreach (Material mat in _renders[rendersIndex].materials)
            {
                if (string.IsNullOrEmpty(_shaderMatchName))
                {
                    if (mat.HasProperty(_PropertyName))
                    {
                        mat.SetFloat(_PropertyName, _value);
                    }
                }
                else
                {
                    // In match mode, materials without a shader are skipped before their shader
                    // name is read.
                    if (mat.shader == null)
                        continue;

                    if (mat.shader.name == _shaderMatchName && mat.HasProperty(_PropertyName))
                    {
                        mat.SetFloat(_PropertyName, _value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// SetVector takes a Vector4, so the Vector3 is widened with w = 0.
    /// </summary>
    public static void SetMaterialPropertyValue(Renderer[] _renders, string _PropertyName, Vector3 _value, string _shaderMatchName = null)
    {
        if (_renders == null) return;
        if (_renders.Length == 0) return;
        if (string.IsNullOrEmpty(_PropertyName)) return;

        for (int rendersIndex = 0; rendersIndex < _renders.Length; rendersIndex++)
        {
            foreach (Material mat in _renders[rendersIndex].materials)
            {
                if (string.IsNullOrEmpty(_shaderMatchName))
                {
                    if (mat.HasProperty(_PropertyName))
                    {
                        mat.SetVector(_PropertyName, _value);
                    }
                }
                else
                {
                    if (mat.shader == null)
                        continue;

                    if (mat.shader.name == _shaderMatchName && mat.HasProperty(_PropertyName))
                    {
                        mat.SetVector(_PropertyName, _value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The Color, Matrix4x4 and Texture overloads follow the same property and match-name rules as
    /// the float one, differing only in the Material setter they call.
    /// </summary>
    public static void SetMaterialPropertyValue(Renderer[] _renders, string _PropertyName, Color _value, string _shaderMatchName = null)
    {
        if (_renders == null) return;
        if (_renders.Length == 0) return;
        if (string.IsNullOrEmpty(_PropertyName)) return;

        for (int rendersIndex = 0; rendersIndex < _renders.Length; rendersIndex++)
        {
            foreach (Material mat in _renders[rendersIndex].materials)
            {
                if (string.IsNullOrEmpty(_shaderMatchName))
                {
                    if (mat.HasProperty(_PropertyName))
                    {
                        mat.SetColor(_PropertyName, _value);
                    }
                }
                else
                {
                    if (mat.shader == null)
                        continue;

                    if (mat.shader.name == _shaderMatchName && mat.HasProperty(_PropertyName))
                    {
                        mat.SetColor(_PropertyName, _value);
                    }
                }
            }
        }
    }

    public static void SetMaterialPropertyValue(Renderer[] _renders, string _PropertyName, Matrix4x4 _value, string _shaderMatchName = null)
    {
        if (_renders == null) return;
        if (_renders.Length == 0) return;
        if (string.IsNullOrEmpty(_PropertyName)) return;

        for (int rendersIndex = 0; rendersIndex < _renders.Length; rendersIndex++)
        {
            foreach (Material mat in _renders[rendersIndex].materials)
            {
                if (string.IsNullOrEmpty(_shaderMatchName))
                {
                    if (mat.HasProperty(_PropertyName))
                    {
                        mat.SetMatrix(_PropertyName, _value);
                    }
                }
                else
                {
                    if (mat.shader == null)
                        continue;

                    if (mat.shader.name == _shaderMatchName && mat.HasProperty(_PropertyName))
                    {
                        mat.SetMatrix(_PropertyName, _value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The texture value is passed straight to SetTexture without any check of its own.
    /// </summary>
    public static void SetMaterialPropertyValue(Renderer[] _renders, string _PropertyName, Texture _value, string _shaderMatchName = null)
    {
        if (_renders == null) return;
        if (_renders.Length == 0) return;
        if (string.IsNullOrEmpty(_PropertyName)) return;

        for (int rendersIndex = 0; rendersIndex < _renders.Length; rendersIndex++)
        {
            foreach (Material mat in _renders[rendersIndex].materials)
            {
                if (string.IsNullOrEmpty(_shaderMatchName))
                {
                    if (mat.HasProperty(_PropertyName))
                    {
                        mat.SetTexture(_PropertyName, _value);
                    }
                }
                else
                {
                    if (mat.shader == null)
                        continue;

                    if (mat.shader.name == _shaderMatchName && mat.HasProperty(_PropertyName))
                    {
                        mat.SetTexture(_PropertyName, _value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The single-Renderer overloads below repeat the array versions' rules for one renderer. Here
    /// a null renderer returns before the shader lookup.
    /// </summary>
    public static void SetMaterialShader(Renderer _render, string _shaderName, string _shaderMatchName = null)
    {
        if (_render == null) return;
        if (string.IsNullOrEmpty(_shaderName)) return;

        Shader _shader = Shader.Find(_shaderName);
        if (_shader == null) return;

        foreach (Material mat in _render.materials)
        {
            if (mat.shader != null && mat.shader.name == _shader.name)
                continue;

            if (string.IsNullOrEmpty(_shaderMatchName))
            {
                mat.shader = _shader;
            }
            else
            {
                if (mat.shader == null)
                    continue;

                if (mat.shader.name == _shaderMatchName)
                {
                    mat.shader = _shader;
                }
            }
        }
    }

    /// <summary>
    /// Same filtering for one renderer with a shader the caller has already found.
    /// </summary>
    public static void SetMaterialShader(Renderer _render, Shader _shader, string _shaderMatchName = null)
    {
        if (_render == null) return;
        if (_shader == null) return;

        foreach (Material mat in _render.materials)
        {
            if (mat.shader != null && mat.shader.name == _shader.name)
                continue;

            if (string.IsNullOrEmpty(_shaderMatchName))
            {
                mat.shader = _shader;
            }
            else
            {
                if (mat.shader == null)
                    continue;

                if (mat.shader.name == _shaderMatchName)
                {
                    mat.shader = _shader;
                }
            }
        }
    }

    /// <summary>
    /// Single-renderer float form. A null renderer or an empty property name does nothing.
    /// </summary>
    public static void SetMaterialPropertyValue(Renderer _render, string _PropertyName, float _value, string _shaderMatchName = null)
    {
        if (_render == null) return;
        if (string.IsNullOrEmpty(_PropertyName)) return;

        foreach (Material mat in _render.materials)
        {
            if (string.IsNullOrEmpty(_shaderMatchName))
            {
                if (mat.HasProperty(_PropertyName))
                {
                    mat.SetFloat(_PropertyName, _value);
                }
            }
            else
            {
                if (mat.shader == null)
                    continue;

                if (mat.shader.name == _shaderMatchName && mat.HasProperty(_PropertyName))
                {
                    mat.SetFloat(_PropertyName, _value);
                }
            }
        }
    }

    /// <summary>
    /// Single-renderer Vector3 form, widened to a Vector4 with w = 0 as in the array version.
    /// </summary>
    public static void SetMaterialPropertyValue(Renderer _render, string _PropertyName, Vector3 _value, string _shaderMatchName = null)
    {
        if (_render == null) return;
        if (string.IsNullOrEmpty(_PropertyName)) return;

        foreach (Material mat in _render.materials)
        {
            if (string.IsNullOrEmpty(_shaderMatchName))
            {
                if (mat.HasProperty(_PropertyName))
                {
                    mat.SetVector(_PropertyName, _value);
                }
            }
            else
            {
                if (mat.shader == null)
                    continue;

                if (mat.shader.name == _shaderMatchName && mat.HasProperty(_PropertyName))
                {
                    mat.SetVector(_PropertyName, _value);
                }
            }
        }
    }

    /// <summary>
    /// The Color, Matrix4x4 and Texture single-renderer forms below differ only in the setter they
    /// call.
    /// </summary>
    public static void SetMaterialPropertyValue(Renderer _render, string _PropertyName, Color _value, string _shaderMatchName = null)
    {
        if (_render == null) return;
        if (string.IsNullOrEmpty(_PropertyName)) return;

        foreach (Material mat in _render.materials)
        {
            if (string.IsNullOrEmpty(_shaderMatchName))
            {
                if (mat.HasProperty(_PropertyName))
                {
                    mat.SetColor(_PropertyName, _value);
                }
            }
            else
            {
                if (mat.shader == null)
                    continue;

                if (mat.shader.name == _shaderMatchName && mat.HasProperty(_PropertyName))
                {
                    mat.SetColor(_PropertyName, _value);
                }
            }
        }
    }

    public static void SetMaterialPropertyValue(Renderer _render, string _PropertyName, Matrix4x4 _value, string _shaderMatchName = null)
    {
        if (_render == null) return;
        if (string.IsNullOrEmpty(_PropertyName)) return;

        foreach (Material mat in _render.materials)
        {
            if (string.IsNullOrEmpty(_shaderMatchName))
            {
                if (mat.HasProperty(_PropertyName))
                {
                    mat.SetMatrix(_PropertyName, _value);
                }
            }
            else
            {
                if (mat.shader == null)
                    continue;

                if (mat.shader.name == _shaderMatchName && mat.HasProperty(_PropertyName))
                {
                    mat.SetMatrix(_PropertyName, _value);
                }
            }
        }
    }

    public static void SetMaterialPropertyValue(Renderer _render, string _PropertyName, Texture _value, string _shaderMatchName = null)
    {
        if (_render == null) return;
        if (string.IsNullOrEmpty(_PropertyName)) return;

        foreach (Material mat in _render.materials)
        {
            if (string.IsNullOrEmpty(_shaderMatchName))
            {
                if (mat.HasProperty(_PropertyName))
                {
                    mat.SetTexture(_PropertyName, _value);
                }
            }
            else
            {
                if (mat.shader == null)
                    continue;

                if (mat.shader.name == _shaderMatchName && mat.HasProperty(_PropertyName))
                {
                    mat.SetTexture(_PropertyName, _value);
                }
            }
        }
    }

    /// <summary>
    /// Builds a path by putting each ancestor's name in front with " -&gt; ". For example, Hand
    /// under Arm under Body gives "Body -&gt; Arm -&gt; Hand". A null component gives an empty
    /// string.
    /// </summary>
    public static string GetComponentPath<T>(T _node) where T : Component
    {
        string _path = string.Empty;

        if (_node == null)
            return _path;

        // A component's name is its GameObject's name, so the path ends with the object's name and
        // not the component type.
        _path = _node.name;

        Transform _parent = _node.transform;
        // The walk stops at the root, so the first name in the string is the topmost ancestor.
        while (_parent.parent != null)
        {
            _path = string.Format("{0} {1} {2}", _parent.parent.name, "->", _path);
            _parent = _parent.parent;
        }

        return _path;
    }

    /// <summary>
    /// Same walk and format as GetComponentPath, starting from a GameObject instead of a component.
    /// </summary>
    public static string GetNodePath(GameObject _node)
    {
        string _path = string.Empty;

        if (_node == null)
            return _path;

        _path = _node.name;

        Transform _parent = _node.transform;
        while (_parent.parent != null)
        {
            _path = string.Format("{0} {1} {2}", _parent.parent.name, "->", _path);
            _parent = _parent.parent;
        }

        return _path;
    }

    /// <summary>
    /// 计算点在圆圈上的坐标
    /// </summary>
    /// <param name="pos">物理坐标</param>
    /// <param name="r">半距</param>
    /// <param name="angle">角度 以北为0度，顺时针度数</param>
    /// <returns></returns>
    public static Vector3 GetPostionOnCircle(Vector3 pos, float r, float angle)
    {
        // Angle 0 points along +z, and growing angles turn toward +x. For example, r 5 and angle
        // 90 shifts pos by about (5, 0, 0). The y value is kept as it was.
        Vector3 pos_new = pos;
        double radian = Math.PI * angle / 180.0;
        pos_new.x += (float)Math.Sin(radian) * r;
        pos_new.z += (float)Math.Cos(radian) * r;
        return pos_new;
    }

    /// <summary>
    /// 计算值在圆内随机位置
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="r"></param>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static Vector3 GetRandomPostionInCircle(Vector3 pos, float r, float angle = -1)
    {
        // A negative angle means none was given, so a ViRandom draw replaces it. The default of -1
        // therefore randomizes the direction.
        if (angle < 0)
        {
            //0-360
            angle = 1.0f * ViRandom.Value(0, 361);
        }

        double radian = Math.PI * angle / 180.0;
        // The upper bound given to ViRandom is r cut down to an integer, so 3.7 becomes 3. The
        // drawn value then replaces r before it scales the offset.
        r = 1.0f * ViRandom.Value(0, (int)r);

        Vector3 pos_new = pos;
        pos_new.x += (float)Math.Sin(radian) * r;
        pos_new.z += (float)Math.Cos(radian) * r;

        return pos_new;
    }

    /// <summary>
    /// 计算值在圆内随机可用功能方块的可用位置
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="r"></param>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static Vector3 GetValidRandomPostionInCircle(Vector3 pos, float r, float angle = -1)
    {
        // Uses the same random-angle rule. The angle stays fixed for every attempt below, and only
        // the distance from pos is drawn again.
        if (angle < 0)
        {
            //0-360
            angle = 1.0f * ViRandom.Value(0, 361);
        }

        Vector3 mid_pos = pos;

        double radian = Math.PI * angle / 180.0;
        // Up to eight candidates are checked with NavigationCommon.IsValidGrid on x and z. The
        // first one accepted is returned, keeping pos's y.
        for (int loop_index = 0; loop_index < 8; loop_index++)
        {
            r = 1.0f * ViRandom.Value(0, (int)r);
            mid_pos.x = pos.x + (float)Math.Sin(radian) * r;
            mid_pos.z = pos.z + (float)Math.Cos(radian) * r;

            if (NavigationCommon.IsValidGrid(mid_pos.x, mid_pos.z))
                return mid_pos;
        }

        // If no attempt passes, the circle is dropped and NavigationCommon is asked for the
        // nearest valid ground position to the original center.
        mid_pos = pos;
        return NavigationCommon.GetNearestValidNavGroundPosition(mid_pos);
    }

    /// <summary>
    /// 计算值随机可用功能方块的可用位置
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="r"></param>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static Vector3 GetValidRandomPostionOnCircle(Vector3 pos, float r, float angle = -1)
    {
        // Uses the same random-angle rule, but the full radius r is kept, so candidates lie on the
        // rim rather than inside the circle.
        if (angle < 0)
        {
            //0-360
            angle = 1.0f * ViRandom.Value(0, 361);
        }

        Vector3 mid_pos = pos;

        double radian = Math.PI * angle / 180.0;
        for (int loop_index = 0; loop_index < 8; loop_index++)
        {
            mid_pos.x = pos.x + (float)Math.Sin(radian) * r;
            mid_pos.z = pos.z + (float)Math.Cos(radian) * r;

            if (NavigationCommon.IsValidGrid(mid_pos.x, mid_pos.z))
                return mid_pos;
        }

        // Falls back to the nearest valid ground position to the center, as the in-circle version
        // does.
        mid_pos = pos;
        return NavigationCommon.GetNearestValidNavGroundPosition(mid_pos);
    }

    /// <summary>
    /// Looks the character up across all groups through cCharacterManager and reads the type from
    /// its BattleEntityConfig. MonsterType_Unknown comes back when no character is found.
    /// </summary>
    public static CharacterConfigDefine.MonsterType QueryCharacterMonsterType(ulong _characterID)
    {
        CharacterConfigDefine.MonsterType _monsterType = CharacterConfigDefine.MonsterType.MonsterType_Unknown;

        iCharacterControllerBaseInterface _character = cCharacterManager.GetCharacterInAllGroup(_characterID);
        if (_character != null)
        {
            _monsterType = _character.BattleEntityConfig.ChararcterType;
        }

        return _monsterType;
    }

    public static CharacterConfigDefine.MonsterType QueryCharacterMonsterType(string _characterID)
    {
        CharacterConfigDefine.MonsterType _monsterType = CharacterConfigDefine.MonsterType.MonsterType_Unknown;

        // A null or empty id, or one that converts to 0, counts as not found and yields
        // MonsterType_Unknown.
        if (!string.IsNullOrEmpty(_characterID))
        {
            ulong id = cCharacterManager.GetCharacterUlongIDFromStringID(_characterID);
            if (id != 0)
            {
                _monsterType = QueryCharacterMonsterType(id);
            }
        }

        return _monsterType;
    }

    /// <summary>
    /// Returns null when no character has the id. Otherwise the character itself resolves the dummy
    /// name.
    /// </summary>
    public static GameObject GetDummyObjectFromCharacter(ulong _characterID, string dummyObjectName)
    {
        iCharacterControllerBaseInterface _character = cCharacterManager.GetCharacterInAllGroup(_characterID);
        if (_character == null)
        {
            return null;
        }

        return _character.GetDummyObject(dummyObjectName);
    }

    public static void GetDummyPositionAndEulerFromCharacter(ulong _characterID, string dummyObjectName, Vector3 _offset, bool _isGround, Vector3 _errorPosition, ref Vector3 _position, ref Vector3 _eulerAngle)
    {
        // Both outputs are preset so a missing character leaves the caller with _errorPosition and
        // zero rotation. When a character is found, it receives refs that already hold those
        // values.
        _position = _errorPosition;
        _eulerAngle = Vector3.zero;

        iCharacterControllerBaseInterface _character = cCharacterManager.GetCharacterInAllGroup(_characterID);
        if (_character == null)
        {
            return;
        }

        _character.GetDummyPositionAndEuler(dummyObjectName, _offset, _isGround, ref _position, ref _eulerAngle);
    }

    public static GameObject GetDummyObjectFromCharacter(string _characterID, string dummyObjectName)
    {
        // An id that converts to 0 is treated as unknown and returns null without a character
        // lookup.
        ulong id = cCharacterManager.GetCharacterUlongIDFromStringID(_characterID);
        if (id == 0)
        {
            return null;
        }

        return GetDummyObjectFromCharacter(id, dummyObjectName);
    }

    public static void GetDummyPositionAndEulerFromCharacter(string _characterID, string dummyObjectName, Vector3 _offset, bool _isGround, Vector3 _errorPosition, ref Vector3 _position, ref Vector3 _eulerAngle)
    {
        // Outputs are preset here as well because a 0 id returns before the ulong overload, which
        // would otherwise do it, is reached.
        _position = _errorPosition;
        _eulerAngle = Vector3.zero;

        ulong id = cCharacterManager.GetCharacterUlongIDFromStringID(_characterID);
        if (id == 0)
        {
            return;
        }

        GetDummyPositionAndEulerFromCharacter(id, dummyObjectName, _offset, _isGround, _errorPosition, ref _position, ref _eulerAngle);
    }

    public static void CheckSkillController(SkillControllerContext _controller)
    {
    }

    /// <summary>
    /// A null owner clears both cached refs and returns null. Otherwise the cached controller is
    /// replaced by a fresh lookup from SkillControllerContextManager and returned.
    /// </summary>
    public static SkillControllerContext GetSkillControllerContext(GameObject _currentOwner, ref GameObject _preOwner, ref SkillControllerContext _preController)
    {
        if (_currentOwner == null)
        {
            _preOwner = null;
            _preController = null;

            return _preController;
        }

        _preController = SkillControllerContextManager.GetSkillControllerContext(_currentOwner);

        return _preController;
    }

    /// <summary>
    /// Same pattern, using BuffControllerContextManager.Instance for the lookup.
    /// </summary>
    public static BuffControllerContext GetBuffControllerContext(GameObject _currentOwner, ref GameObject _preOwner, ref BuffControllerContext _preController)
    {
        if (_currentOwner == null)
        {
            _preOwner = null;
            _preController = null;

            return _preController;
        }

        _preController = BuffControllerContextManager.Instance.GetBuffControllerContext(_currentOwner);

        return _preController;
    }

    /// <summary>
    /// Same pattern, resolving the character from a parent transform through
    /// cCharacterManager.Instance.
    /// </summary>
    public static iCharacterControllerBaseInterface GetCharacterFromMainController(Transform _currentOwnerParent, ref Transform _preOwnerParent, ref iCharacterControllerBaseInterface _preController)
    {
        if (_currentOwnerParent == null)
        {
            _preOwnerParent = null;
            _preController = null;

            return _preController;
        }

        _preController = cCharacterManager.Instance.GetCharacterFromMainController(_currentOwnerParent);

        return _preController;
    }

    /// <summary>
    /// Returns a component's type name with the UnityEngine. prefix removed, and caches the result
    /// for each full type name.
    /// </summary>
    public static string GetComponentMainName(UnityEngine.Component _com)
    {
        // A null component, or a type with no full name, returns the literal "*UNKOWN*" and is not
        // cached.
        if (_com == null)
            return "*UNKOWN*";

        string _comType = _com.GetType().FullName;
        if (string.IsNullOrEmpty(_comType))
            return "*UNKOWN*";

        // A cache hit returns early. This also means the Add below never receives a key that is
        // already stored.
        if (UnityComponentFullNameToMainNameDict.ContainsKey(_comType))
            return UnityComponentFullNameToMainNameDict[_comType];

        string _name = string.Empty;
        // Only names longer than the prefix that contain it, ignoring case, lose their first
        // prefix-length characters. UnityEngine.BoxCollider becomes BoxCollider, while a type
        // outside that namespace keeps its full name.
        if (_comType.Length > UnityComponentPreFixName.Length)
        {
            if (_comType.ToLower().Contains(UnityComponentPreFixName.ToLower()))
            {
                _name = _comType.Substring(UnityComponentPreFixName.Length, _comType.Length - UnityComponentPreFixName.Length);
            }
            else
            {
                _name = _comType;
            }
        }
        else
        {
            _name = _comType;
        }

        // Both stripped and unchanged names are stored, so each type is worked out only once.
        UnityComponentFullNameToMainNameDict.Add(_comType, _name);

        return _name;
    }
}

[HutongGames.PlayMaker.ActionCategory("@ARPG_Action_Interface")]
[HutongGames.PlayMaker.Tooltip("本Action不执行任何动作，只作为其他Action的基础interface，执行辅助功能")]
public class FsmStateActionStringValueFilterBase : HutongGames.PlayMaker.FsmStateAction
{
}
