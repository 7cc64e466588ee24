/*
 * Sub-panel component with no behaviour beyond what BaseSubPanelComp provides.
 */
using UnityEngine;

public class UIBeastListComp : BaseSubPanelComp {


    public UIBeastListComp()
    {
    }

}
