/*
 * Config contract that lists types to optimize for GC and extra property names per type, plus
 * flags for code generation and hotfix.
 */
using System;
using System.Collections.Generic;

namespace XLua
{
    public interface GCOptimizeConfig
    {
        List<Type> TypeList { get; }
        Dictionary<Type, List<String>> AdditionalProperties { get; }
    }

    public enum GenFlag
    {
        No,
        GCOptimize
    }

    public enum HotfixFlag
    {
        Stateless,
        Stateful
    }
}
