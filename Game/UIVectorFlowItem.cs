/*
 * Vector3 flow item with no behaviour beyond UIVectorIndexTemplte.
 */
using UnityEngine;


public class UIVectorFlowItem : UIVectorIndexTemplte
{

}
