/*
 * Vector3 flow list whose per-item length is end minus start position.
 */
using UnityEngine;

public class UIVectorTemplteList : UIValueTempleteListBase<Vector3>
{
    protected override Vector3 _GetLength(int index)
    {
        var startPos = _startPosList[index];
        var endPos = _endPosList[index];
        var vLength = endPos - startPos;

        return vLength;
    }
}
