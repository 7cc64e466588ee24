/*
 * Builds per-skill-template auxiliary parameter arrays from loaded table data and hands them out
 * through one shared buffer. Init keeps each record whose ID is a valid skill and whose unit
 * passes Verify, storing it by template ID. GenerateSkillAUXParameters then copies a template's
 * stored values into the 15-slot static array. Init must run first, or every template yields
 * zeros.
 */
using System.Collections.Generic;

// 主要为AUX辅助系数的生成类
// SkillAUX 应该按现有概念理解为 技能辅助系数

public class SkillAUXParameterGenerateModule
{
	/// <summary>
	/// Reused result buffer: each GenerateSkillAUXParameters call overwrites it, so a result a
	/// caller still holds changes too.
	/// </summary>
	private static int[] mSkillAUXParameters = new int[15];
	private static Dictionary<int, SkillAUXParametersUnit> mSkillAUXParametersUnitDict = new Dictionary<int, SkillAUXParametersUnit>(new IntCompare());

	public static int[] GenerateSkillAUXParameters(int _SkillTemplate)
	{
		// Zeroing first means an unknown template, or a unit with fewer than 15 values, leaves the
		// remaining slots at 0.
		for (int i = 0; i < mSkillAUXParameters.Length; i++)
			mSkillAUXParameters[i] = 0;

		SkillAUXParametersUnit unit=null;
		if (mSkillAUXParametersUnitDict.TryGetValue(_SkillTemplate, out unit) && unit != null)
		{
			int[] aux_parameters = unit.SkillAUXParameters;
			for (int i = 0;i<aux_parameters.Length;i++)
				mSkillAUXParameters[i] = aux_parameters[i];
		}
       
		return mSkillAUXParameters;
	}

	public static void Init()
	{
		List<SkillAUXParameterData> all_aux_data = ViSealedXMLHashDB<SkillAUXParameterData, SkillAUXParameterDataCollect>.Datas;
		if (null== all_aux_data)
			return;
		if (all_aux_data.Count == 0)
			return;

		foreach (var aux_data in all_aux_data)
		{
			if (!SkillControllerContextManager.Valid(aux_data.ID))//无效则跳过
				continue;
			SkillAUXParametersUnit unit = new SkillAUXParametersUnit();
			unit.SkillTemplate = aux_data.ID;
			unit.AddSkillAUXParas(aux_data.SlotWeightDatas);

			if (!unit.Verify)
				continue;

			// A later record with the same ID replaces the earlier unit.
			if (mSkillAUXParametersUnitDict.ContainsKey(unit.SkillTemplate))
				mSkillAUXParametersUnitDict[unit.SkillTemplate] = unit;
			else
				mSkillAUXParametersUnitDict.Add(unit.SkillTemplate, unit);
		}
	}

	public static int SkillAUXParametersLenght
	{
		get { return mSkillAUXParameters.Length; }
	}

	public static SkillAuxParameterSlot TranSkillAuxParameterSlot(int _indicator)
	{
		switch (_indicator)
		{
			case 1: return SkillAuxParameterSlot.Slot1;
			case 2: return SkillAuxParameterSlot.Slot2;
			case 3: return SkillAuxParameterSlot.Slot3;
			case 4: return SkillAuxParameterSlot.Slot4;
			case 5: return SkillAuxParameterSlot.Slot5;
			case 6: return SkillAuxParameterSlot.Slot6;
			case 7: return SkillAuxParameterSlot.Slot7;
			case 8: return SkillAuxParameterSlot.Slot8;
			case 9: return SkillAuxParameterSlot.Slot9;
			case 10: return SkillAuxParameterSlot.Slot10;
			case 11: return SkillAuxParameterSlot.Slot11;
			case 12: return SkillAuxParameterSlot.Slot12;
			case 13: return SkillAuxParameterSlot.Slot13;
			case 14: return SkillAuxParameterSlot.Slot14;
			case 15: return SkillAuxParameterSlot.Slot15;
		}

		// Indicators 1 to 15 map to Slot1 to Slot15; anything else, such as 0 or 16, ends up here.
		return SkillAuxParameterSlot.SLOTMAX;
	}
}
