/*
 * Pooled record describing one avatar-layer buff request: which buff, which template, a control
 * flag and the action to take. Instances come from and go back to SimpleObjectPoolManager, and
 * Reset returns every field to the same defaults the field initializers give, so a reused unit
 * starts like a new one.
 */
using System;

public class AvatarLayerBuffUnit : iSimpleManagedObjectInterface
{
    public enum BuffAction
    {
        STBY             = 0,
        StartAvatarBuff,
        StopAvatarBuff,
        Discard,
    }

    public bool                     Control;
    public AvatarLayerBuffUnit.BuffAction Action;
    /// <summary>
    /// int.MinValue marks that no buff ID has been assigned yet; Reset restores it.
    /// </summary>
    public int                BuffID              = int.MinValue;
    public int                BuffTemplate        = BuffControllerContextManager.ErrorBuffTemplateID;

    public static AvatarLayerBuffUnit GetInstance()
    {
        return SimpleObjectPoolManager.Instance.GetObject<AvatarLayerBuffUnit>
        (
            16,
            16,
            0
        );
    }

    public static void Discard(AvatarLayerBuffUnit _unit)
    {
        SimpleObjectPoolManager.Instance.Discard<AvatarLayerBuffUnit>(_unit);
    }

    public override void Reset()
    {
        base.Reset();
        BuffID = int.MinValue;
        BuffTemplate = BuffControllerContextManager.ErrorBuffTemplateID;
        Control = false;
        Action = BuffAction.STBY;
    }
}
