/*
 * Declares an empty sub-panel component type with no behaviour of its own.
 */
using UnityEngine;

public class UIEquipBeastCpt : BaseSubPanelComp
{
}
