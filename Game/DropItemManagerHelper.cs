/*
 * Calls DropItemObjectManager.ProcessDropList once per frame from Unity's Update.
 */
using UnityEngine;

public class DropItemManagerHelper:MonoBehaviour
{
    private void Update()
    {
        DropItemObjectManager.Instance.ProcessDropList();
    }
}
