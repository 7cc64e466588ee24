/*
 * Snapshots a skill's PlayMaker FSM variables once per skill template, hides the skill's
 * controller object on reset, and defines two small target records whose Reset and InitObject put
 * their fields back to defaults. The backup method reads up to six FSM references on the context
 * and copies their bool, int, float, Vector2 and Vector3 variable arrays into one
 * SkillPrimaryControllerDataBackup stored in mSkillControllerContextDataBackupDict. Each FSM gets
 * a fixed slot index in the backup's arrays, so later readers of the dictionary must use the same
 * index order.
 */
using UnityEngine;

public partial class SkillControllerContext : iManagedObjectInterface
{
    /// <summary>
    /// Records at most one backup per SkillTemplate, so the values captured are those present the
    /// first time this runs for that template. Each FSM goes into a fixed slot, 0 to 5 in the order
    /// the blocks appear, across all five typed arrays. For example, FsmSkillEffectHandler's float
    /// variables land in SkillPrimaryController_FloatVariables[3].
    /// </summary>
    private void BackupSkillPrimaryControllerInitData()
    {
        // A later call for the same template returns here, so any change to the FSM values after
        // the first capture is never recorded.
        if (mSkillControllerContextDataBackupDict.ContainsKey(SkillTemplate))
        {
            return;
        }
        SkillPrimaryControllerDataBackup tBackup = new SkillPrimaryControllerDataBackup();
        // The entry is added before any variables are copied. A template whose FSMs are all
        // missing or disabled still gets an empty backup, and that empty backup then blocks any
        // later capture through the guard above.
        mSkillControllerContextDataBackupDict.Add(SkillTemplate, tBackup);

        PlayMakerFSM tSkillFsm = null;
        // Slot 0 holds FsmMainController.
        tSkillFsm = FsmMainController;
        // The Unity object truthiness test treats both a null reference and a destroyed component
        // as false. A disabled FSM is skipped too, so its slot is never written.
        if (tSkillFsm && tSkillFsm.enabled)
        {
            var tBoolVar = tSkillFsm.FsmVariables.BoolVariables;
            if (tBoolVar.Length > 0)
            {
                // Empty variable arrays are skipped, which leaves that slot in the backup as
                // constructed instead of overwriting it with an empty copy.
                tBackup.SkillPrimaryController_BoolVariables[0] = ParseDataHelper.CopyFsmData(tBoolVar);
            }
            var tIntVar = tSkillFsm.FsmVariables.IntVariables;
            if (tIntVar.Length > 0)
            {
                tBackup.SkillPrimaryController_IntVariables[0] = ParseDataHelper.CopyFsmData(tIntVar);
            }
            var tFloatVar = tSkillFsm.FsmVariables.FloatVariables;
            if (tFloatVar.Length > 0)
            {
                tBackup.SkillPrimaryController_FloatVariables[0] = ParseDataHelper.CopyFsmData(tFloatVar);
            }
            var tVec2Var = tSkillFsm.FsmVariables.Vector2Variables;
            if (tVec2Var.Length > 0)
            {
                tBackup.SkillPrimaryController_Vector2Variables[0] = ParseDataHelper.CopyFsmData(tVec2Var);
            }
            var tVec3Var = tSkillFsm.FsmVariables.Vector3Variables;
            if (tVec3Var.Length > 0)
            {
                tBackup.SkillPrimaryController_Vector3Variables[0] = ParseDataHelper.CopyFsmData(tVec3Var);
            }
        }

        // Slot 1 holds FsmHitEventHandler. It follows the same skip rules as slot 0.
        tSkillFsm = FsmHitEventHandler;
        if (tSkillFsm && tSkillFsm.enabled)
        {
            var tBoolVar = tSkillFsm.FsmVariables.BoolVariables;
            if (tBoolVar.Length > 0)
            {
                tBackup.SkillPrimaryController_BoolVariables[1] = ParseDataHelper.CopyFsmData(tBoolVar);
            }
            var tIntVar = tSkillFsm.FsmVariables.IntVariables;
            if (tIntVar.Length > 0)
            {
                tBackup.SkillPrimaryController_IntVariables[1] = ParseDataHelper.CopyFsmData(tIntVar);
            }
            var tFloatVar = tSkillFsm.FsmVariables.FloatVariables;
            if (tFloatVar.Length > 0)
            {
                tBackup.SkillPrimaryController_FloatVariables[1] = ParseDataHelper.CopyFsmData(tFloatVar);
            }
            var tVec2Var = tSkillFsm.FsmVariables.Vector2Variables;
            if (tVec2Var.Length > 0)
            {
                tBackup.SkillPrimaryController_Vector2Variables[1] = ParseDataHelper.CopyFsmData(tVec2Var);
            }
            var tVec3Var = tSkillFsm.FsmVariables.Vector3Variables;
            if (tVec3Var.Length > 0)
            {
                tBackup.SkillPrimaryController_Vector3Variables[1] = ParseDataHelper.CopyFsmData(tVec3Var);
            }
        }

        // Slot 2 holds FsmActionController.
        tSkillFsm = FsmActionController;
        if (tSkillFsm && tSkillFsm.enabled)
        {
            var tBoolVar = tSkillFsm.FsmVariables.BoolVariables;
            if (tBoolVar.Length > 0)
            {
                tBackup.SkillPrimaryController_BoolVariables[2] = ParseDataHelper.CopyFsmData(tBoolVar);
            }
            var tIntVar = tSkillFsm.FsmVariables.IntVariables;
            if (tIntVar.Length > 0)
            {
                tBackup.SkillPrimaryController_IntVariables[2] = ParseDataHelper.CopyFsmData(tIntVar);
            }
            var tFloatVar = tSkillFsm.FsmVariables.FloatVariables;
            if (tFloatVar.Length > 0)
            {
                tBackup.SkillPrimaryController_FloatVariables[2] = ParseDataHelper.CopyFsmData(tFloatVar);
            }
            var tVec2Var = tSkillFsm.FsmVariables.Vector2Variables;
            if (tVec2Var.Length > 0)
            {
                tBackup.SkillPrimaryController_Vector2Variables[2] = ParseDataHelper.CopyFsmData(tVec2Var);
            }
            var tVec3Var = tSkillFsm.FsmVariables.Vector3Variables;
            if (tVec3Var.Length > 0)
            {
                tBackup.SkillPrimaryController_Vector3Variables[2] = ParseDataHelper.CopyFsmData(tVec3Var);
            }
        }

        // Slot 3 holds FsmSkillEffectHandler.
        tSkillFsm = FsmSkillEffectHandler;
        if (tSkillFsm && tSkillFsm.enabled)
        {
            var tBoolVar = tSkillFsm.FsmVariables.BoolVariables;
            if (tBoolVar.Length > 0)
            {
                tBackup.SkillPrimaryController_BoolVariables[3] = ParseDataHelper.CopyFsmData(tBoolVar);
            }
            var tIntVar = tSkillFsm.FsmVariables.IntVariables;
            if (tIntVar.Length > 0)
            {
                tBackup.SkillPrimaryController_IntVariables[3] = ParseDataHelper.CopyFsmData(tIntVar);
            }
            var tFloatVar = tSkillFsm.FsmVariables.FloatVariables;
            if (tFloatVar.Length > 0)
            {
                tBackup.SkillPrimaryController_FloatVariables[3] = ParseDataHelper.CopyFsmData(tFloatVar);
            }
            var tVec2Var = tSkillFsm.FsmVariables.Vector2Variables;
            if (tVec2Var.Length > 0)
            {
                tBackup.SkillPrimaryController_Vector2Variables[3] = ParseDataHelper.CopyFsmData(tVec2Var);
            }
            var tVec3Var = tSkillFsm.FsmVariables.Vector3Variables;
            if (tVec3Var.Length > 0)
            {
                tBackup.SkillPrimaryController_Vector3Variables[3] = ParseDataHelper.CopyFsmData(tVec3Var);
            }
        }

        // Slot 4 holds FsmSkillAttributeHandler.
        tSkillFsm = FsmSkillAttributeHandler;
        if (tSkillFsm && tSkillFsm.enabled)
        {
            var tBoolVar = tSkillFsm.FsmVariables.BoolVariables;
            if (tBoolVar.Length > 0)
            {
                tBackup.SkillPrimaryController_BoolVariables[4] = ParseDataHelper.CopyFsmData(tBoolVar);
            }
            var tIntVar = tSkillFsm.FsmVariables.IntVariables;
            if (tIntVar.Length > 0)
            {
                tBackup.SkillPrimaryController_IntVariables[4] = ParseDataHelper.CopyFsmData(tIntVar);
            }
            var tFloatVar = tSkillFsm.FsmVariables.FloatVariables;
            if (tFloatVar.Length > 0)
            {
                tBackup.SkillPrimaryController_FloatVariables[4] = ParseDataHelper.CopyFsmData(tFloatVar);
            }
            var tVec2Var = tSkillFsm.FsmVariables.Vector2Variables;
            if (tVec2Var.Length > 0)
            {
                tBackup.SkillPrimaryController_Vector2Variables[4] = ParseDataHelper.CopyFsmData(tVec2Var);
            }
            var tVec3Var = tSkillFsm.FsmVariables.Vector3Variables;
            if (tVec3Var.Length > 0)
            {
                tBackup.SkillPrimaryController_Vector3Variables[4] = ParseDataHelper.CopyFsmData(tVec3Var);
            }
        }

        // Slot 5 holds FsmCharacterPositionController, the last slot the method writes.
        tSkillFsm = FsmCharacterPositionController;
        if (tSkillFsm && tSkillFsm.enabled)
        {
            var tBoolVar = tSkillFsm.FsmVariables.BoolVariables;
            if (tBoolVar.Length > 0)
            {
                tBackup.SkillPrimaryController_BoolVariables[5] = ParseDataHelper.CopyFsmData(tBoolVar);
            }
            var tIntVar = tSkillFsm.FsmVariables.IntVariables;
            if (tIntVar.Length > 0)
            {
                tBackup.SkillPrimaryController_IntVariables[5] = ParseDataHelper.CopyFsmData(tIntVar);
            }
            var tFloatVar = tSkillFsm.FsmVariables.FloatVariables;
            if (tFloatVar.Length > 0)
            {
                tBackup.SkillPrimaryController_FloatVariables[5] = ParseDataHelper.CopyFsmData(tFloatVar);
            }
            var tVec2Var = tSkillFsm.FsmVariables.Vector2Variables;
            if (tVec2Var.Length > 0)
            {
                tBackup.SkillPrimaryController_Vector2Variables[5] = ParseDataHelper.CopyFsmData(tVec2Var);
            }
            var tVec3Var = tSkillFsm.FsmVariables.Vector3Variables;
            if (tVec3Var.Length > 0)
            {
                tBackup.SkillPrimaryController_Vector3Variables[5] = ParseDataHelper.CopyFsmData(tVec3Var);
            }
        }
    }

    /// <summary>
    /// Deactivates the skill's controller GameObject before the base reset runs, so the object is
    /// already hidden when base.Reset does its work.
    /// </summary>
    public override void Reset()
    {
        // SetActive(false) is called only when the object exists and is active. A null or
        // destroyed controller is skipped by the Unity truthiness check.
        if (SkillPrimaryController && SkillPrimaryController.activeSelf)
        {
            SkillPrimaryController.SetActive(false);
        }

        base.Reset();
    }
}


/// <summary>
/// Identifies one enemy target by a numeric ID, an optional HitedAgent and a validity flag.
/// </summary>
public class EnemyTargetData : iSimpleManagedObjectInterface
{
    public EnemyTargetData() : base() { }

    /// <summary>
    /// Zero is the value both Reset and InitObject restore, so zero marks an unassigned target.
    /// </summary>
    public ulong ID = 0;
    public HitedAgent Agent = null;
    /// <summary>
    /// A target counts as valid by default and again after either Reset or InitObject.
    /// </summary>
    public bool TargetValid = true;

    /// <summary>
    /// Restores ID and TargetValid but leaves Agent as it is. InitObject is the path that clears
    /// all three fields.
    /// </summary>
    public override void Reset()
    {
        TargetValid = true;
        ID = 0;
        base.Reset();
    }

    /// <summary>
    /// Clears ID, Agent and TargetValid before calling the base InitObject.
    /// </summary>
    public override void InitObject()
    {
        ID = 0;
        Agent = null;
        TargetValid = true;
        base.InitObject();
    }
}

/// <summary>
/// Holds a selected target as a string ID and a world position.
/// </summary>
public class SelectedTargetData : iSimpleManagedObjectInterface
{
    public string IDStr;
    public Vector3 Position;

    /// <summary>
    /// Only IDStr is cleared, so Position keeps its last value after Reset.
    /// </summary>
    public override void Reset()
    {
        IDStr = string.Empty;
        base.Reset();
    }

    /// <summary>
    /// Like Reset, this clears only IDStr before calling the base InitObject, so Position is not
    /// reinitialized here.
    /// </summary>
    public override void InitObject()
    {
        IDStr = string.Empty;
        base.InitObject();
    }
}
