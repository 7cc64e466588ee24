using System.Collections.Generic;

/// <summary>
/// ViGameUnit的调试命令表(ViGameUnitCellMethod没有方法，表为空)，与PlayerCommandInvoker一样登记入口
/// </summary>
public class ViGameUnitCommandInvoker : ViEntityCommandInvoker<ViGameUnit>
{
    public static void Start()
    {
        ViEntityCommandInvoker.Register(Exec);
    }

    new public static bool Exec(ViEntity entity, string name, List<string> paramList)
    {
        ViGameUnit typeEntity = entity as ViGameUnit;
        if (typeEntity == null)
            return false;
        return ViEntityCommandInvoker<ViGameUnit>.Exec(typeEntity, name, paramList);
    }
}
