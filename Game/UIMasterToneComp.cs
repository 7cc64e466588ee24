/*
 * Activity that reports MasterType.Type_Tone through Type; its reference, init and reset overrides
 * do nothing.
 */
using System;
using UnityEngine;
public class UIMasterToneComp : ActivityBase
{
    MasterType m_eType = MasterType.Type_Tone;
    public MasterType Type { get { return m_eType; } }
    public override void AddReference(){ }
    public override void RemoveReference(){ }
    public override void Init(object data){ }
    public override void ReSetData(object data){ }
}
