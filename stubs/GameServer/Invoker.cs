// The game-server stand-in's way to a request's arguments (not the real server's code): the client's
// PlayerClientCellInvoker method that sends it (named as the PlayerClientCellMethod member of its
// number) writes them by its parameters after the player's ID; where two methods share the name
// (AddItem, GetTeamList) the one whose body loads the request's number is it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace GameServer
{
    public static class Invoker
    {
        static readonly Dictionary<short, OpCode> _opCodes = new Dictionary<short, OpCode>();

        static Invoker()
        {
            foreach (FieldInfo field in typeof(OpCodes).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                OpCode code = (OpCode)field.GetValue(null);
                _opCodes[code.Value] = code;
            }
        }

        /// <summary>
        /// The PlayerClientCellInvoker method that sends request func, or null.
        /// </summary>
        public static MethodInfo Of(ushort func)
        {
            string name = Session.Name(typeof(PlayerClientCellMethod), func);
            List<MethodInfo> methods = new List<MethodInfo>();
            foreach (MethodInfo method in typeof(PlayerClientCellInvoker).GetMethods(BindingFlags.Public | BindingFlags.Static))
                if (method.Name == name)
                    methods.Add(method);
            return methods.Count <= 1 ? (methods.Count == 1 ? methods[0] : null) : methods.Find(m => _Loads(m, func));
        }

        /// <summary>
        /// Whether the method's IL loads the integer constant.
        /// </summary>
        static bool _Loads(MethodInfo method, int constant)
        {
            byte[] il = method.GetMethodBody().GetILAsByteArray();
            for (int i = 0; i < il.Length; )
            {
                short value = il[i++];
                if (value == 0xFE)
                    value = (short)(0xFE00 | il[i++]);
                OpCode code = _opCodes[value];
                if (code == OpCodes.Ldc_I4 && BitConverter.ToInt32(il, i) == constant)
                    return true;
                if (code == OpCodes.Ldc_I4_S && (sbyte)il[i] == constant)
                    return true;
                i += _OperandSize(code.OperandType, il, i);
            }
            return false;
        }

        static int _OperandSize(OperandType type, byte[] il, int at)
        {
            switch (type)
            {
                case OperandType.InlineNone: return 0;
                case OperandType.ShortInlineBrTarget:
                case OperandType.ShortInlineI:
                case OperandType.ShortInlineVar: return 1;
                case OperandType.InlineVar: return 2;
                case OperandType.InlineI8:
                case OperandType.InlineR: return 8;
                case OperandType.InlineSwitch: return 4 + 4 * BitConverter.ToInt32(il, at);
                default: return 4;
            }
        }
    }
}
