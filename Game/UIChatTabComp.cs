/*
 * Holds the two labels that InitTab fills with a tab's channel name.
 */
using UnityEngine;

public class UIChatTabComp : MonoBehaviour
{
    public UILabel selLabel;
    public UILabel unSelLabel;

    public UIChatTabComp()
    {

    }
}
