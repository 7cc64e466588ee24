/*
 * Holds a dialog ID, a position and an arrow direction behind plain get and set properties; as a
 * class, its instances are shared by reference.
 */
using UnityEngine;

public class GuideDialogPropertyStruct
{

    private int m_DialogID;


    public int DialogID
    {
        get { return m_DialogID; }
        set { m_DialogID = value; }
    }


    private Vector3 m_DialogPostion;


    public Vector3 DialogPostion
    {
        get { return m_DialogPostion; }
        set { m_DialogPostion = value; }
    }


    private UIDialogGuideComp.ArrowDeriction m_ArrowDer;


    public UIDialogGuideComp.ArrowDeriction ArrowDer
    {
        get { return m_ArrowDer; }
        set { m_ArrowDer = value; }
    }  

}
