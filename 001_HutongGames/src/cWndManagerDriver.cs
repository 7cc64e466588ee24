using Decode;
using Net.Connect;
using VelbeNix2;
using ProtocolModule;
using Net.Processing;
using Utils;
using UIHelper;
using Core.OperationTarget;
using Core.TargetInterface;
using Core.Attack;
using Analyzer;
using Core.Shape;
using Core.Buff;
using UnityEngine;

public class cWndManagerDriver : MonoBehaviour
{
    /// <summary>
    /// Must be set before the first LateUpdate; it is set as soon as the manager is created.
    /// </summary>
    public cWndManager mWndManagerRef;

    void LateUpdate()
    {
        mWndManagerRef.LateUpdate();
    }
}
