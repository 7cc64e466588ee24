/*
 * Holds a position plus a sprite width and height as plain properties; as a class, its instances
 * are shared by reference.
 */
using UnityEngine;

public class GuideMaskPropertyStruct
{

    private Vector3 m_Postion;

    public Vector3 Postion
    {
        get { return m_Postion; }
        set { m_Postion = value; }
    }


    private int m_SpritWidth;

    public int SpritWidth
    {
        get { return m_SpritWidth; }
        set { m_SpritWidth = value; }
    }


    private int m_SpritHeight;

    public int SpritHeight
    {
        get { return m_SpritHeight; }
        set { m_SpritHeight = value; }
    }

}
