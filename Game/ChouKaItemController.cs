/*
 * Calls the ChouKa window's step 1 and step 2 methods once each, on the first Update after the
 * matching serialized flag becomes true; after step 2 it disables the Animator and this component,
 * so Update stops running.
 */
using UnityEngine;

public class ChouKaItemController : MonoBehaviour
{
    [HideInInspector]
    [SerializeField]
    private bool step1Start;
    [HideInInspector]
    [SerializeField]
    private bool step2Start;

    private bool step1Over = false;
    private bool step2Over = false;
    private void Update()
    {
        if (step1Start && !step1Over)
        {
            AllWndInstance.Instance.ChouKaWndInstance.Comp.ChouKaItemStep1();
            step1Over = true;
        }
        if (step2Start && !step2Over)
        {
            AllWndInstance.Instance.ChouKaWndInstance.Comp.ChouKaItemStep2();
            step2Over = true;
            gameObject.transform.GetComponent<Animator>().enabled = false;
            enabled = false;
        }
    }
}
