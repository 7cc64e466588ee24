/*
 * Routes debug commands: each entity kind registers one ExecCommand, and Exec tries them in
 * registration order until one accepts. The generic class holds a per-entity-type table from
 * command name to handler, and a registered ExecCommand can forward into it.
 */
using System.Collections.Generic;

/// <summary>
/// 调试命令：每种实体的命令表登记一个Exec，命令依次交给各个Exec，直到有一个接受
/// </summary>
public class ViEntityCommandInvoker
{
    public delegate bool ExecCommand(ViEntity entity, string name, List<string> paramList);

    //登记一种实体的命令入口
    public static void Register(ExecCommand exec) { _execList.Add(exec); }

    //执行命令，没有实体接受时返回false
    public static bool Exec(ViEntity entity, string name, List<string> paramList)
    {
        // The first handler that returns true wins, and later ones are never tried.
        foreach (ExecCommand exec in _execList)
        {
            if (exec(entity, name, paramList))
                return true;
        }
        return false;
    }

    static List<ExecCommand> _execList = new List<ExecCommand>();
}

/// <summary>
/// 一种实体的命令表：命令名到处理函数
/// </summary>
public class ViEntityCommandInvoker<TEntity>
{
    /// <summary>
    /// Each closed generic type has its own static _funcs, so tables for different TEntity types
    /// are separate.
    /// </summary>
    public delegate bool Func(TEntity entity, List<string> paramList);

    /// <summary>
    /// The indexer replaces any earlier handler registered under the same name.
    /// </summary>
    public static void AddFunc(string name, Func func) { _funcs[name] = func; }

    //执行命令，未知命令返回false
    public static bool Exec(TEntity entity, string name, List<string> paramList)
    {
        Func func;
        if (!_funcs.TryGetValue(name, out func))
            return false;
        return func(entity, paramList);
    }

    static Dictionary<string, Func> _funcs = new Dictionary<string, Func>();
}
