/*
 * Unity component storing one integer, exposed through BeastTempleteId.
 */
using UnityEngine;

public class BeastSkillData : MonoBehaviour
{

    private int _beastTempleteId;

    public int BeastTempleteId
    {
        get { return _beastTempleteId; }
        set { _beastTempleteId = value; }
    }
}
