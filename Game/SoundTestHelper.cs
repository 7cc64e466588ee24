/*
 * An empty MonoBehaviour; attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundTestHelper : MonoBehaviour
{
    
}
