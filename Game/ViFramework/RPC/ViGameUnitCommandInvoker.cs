/*
 * Connects the ViGameUnit command table to the global command router, passing on only entities
 * that are ViGameUnit.
 */
using System.Collections.Generic;

/// <summary>
/// 战斗单位的调试命令表：登记到ViEntityCommandInvoker，只接受ViGameUnit实体
/// </summary>
public static class ViGameUnitCommandInvoker
{
	public static void Start()
	{
		// Each call adds another registration, so Start is meant to run once.
		ViEntityCommandInvoker.Register(Exec);
	}

	public static bool Exec(ViEntity entity, string name, List<string> paramList)
	{
		ViGameUnit unit = entity as ViGameUnit;
		// Returning false lets other registered handlers try the entity.
		if (unit == null) return false;
		return ViEntityCommandInvoker<ViGameUnit>.Exec(unit, name, paramList);
	}
}
