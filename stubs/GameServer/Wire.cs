// The game-server stand-in's reading and writing of values by their type, through the game's own
// classes (not the real server's code): a call's arguments with the game's serializers
// (Int32Serializer, RewardPropertySerializer ...: Read(IS, out T) and Append(OS, T), a List<T> by
// the same class), and a receive-data node's Start stream (PlayerReceiveProperty's fields: a value,
// a record's fields in order, a fixed list's elements, a dictionary's, set's or array's entries).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace GameServer
{
    public static class Wire
    {
        static readonly Assembly Game = typeof(ViReceiveDataNode).Assembly;
        static readonly Dictionary<Type, string> Primitives = new Dictionary<Type, string>
        {
            { typeof(sbyte), "Int8" }, { typeof(byte), "UInt8" }, { typeof(short), "Int16" }, { typeof(ushort), "UInt16" },
            { typeof(int), "Int32" }, { typeof(uint), "UInt32" }, { typeof(long), "Int64" }, { typeof(ulong), "UInt64" },
            { typeof(float), "Float" }, { typeof(double), "Double" }, { typeof(string), "String" },
        };

        /// <summary>
        /// The game's serializer class of a type (of its element for a List).
        /// </summary>
        static Type _Serializer(Type type)
        {
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                type = type.GetGenericArguments()[0];
            string name;
            if (!Primitives.TryGetValue(type, out name))
                name = type.Name;
            Type serializer = Game.GetType(name + "Serializer");
            if (serializer == null)
                throw new NotSupportedException("no serializer for " + type);
            return serializer;
        }

        public static object Read(ViIStream IS, Type type)
        {
            MethodInfo read = _Serializer(type).GetMethod("Read", new[] { typeof(ViIStream), type.MakeByRefType() });
            object[] args = { IS, null };
            read.Invoke(null, args);
            return args[1];
        }

        /// <summary>
        /// The arguments of an invoker's call (its parameters after the entity, in order), and the way
        /// the log shows them: "a, b, ...".
        /// </summary>
        public static object[] ReadArgs(ViIStream IS, MethodInfo invoker, out string shown)
        {
            ParameterInfo[] parameters = invoker.GetParameters();
            var args = new object[parameters.Length - 1];
            var texts = new List<string>();
            for (int i = 1; i < parameters.Length; ++i)
            {
                args[i - 1] = Read(IS, parameters[i].ParameterType);
                texts.Add(Format(args[i - 1]));
            }
            shown = string.Join(", ", texts);
            return args;
        }

        public static void Append(ViOStream OS, Type type, object value)
        {
            MethodInfo append = _Serializer(type).GetMethod("Append", new[] { typeof(ViOStream), type });
            append.Invoke(null, new[] { OS, Convert(value, type) });
        }

        /// <summary>
        /// A value given as another primitive (an int for a short), a text or nothing, as the type.
        /// </summary>
        public static object Convert(object value, Type type)
        {
            if (value == null || (value is string && type != typeof(string) && ((string)value).Length == 0))
                return type == typeof(string) ? string.Empty : Activator.CreateInstance(type);
            if (type.IsInstanceOfType(value) || !(value is IConvertible))
                return value;
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A decoded value as the log shows it: a list in brackets, a struct's fields in braces.
        /// </summary>
        public static string Format(object value)
        {
            if (value == null)
                return "null";
            if (value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
                return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            var parts = new List<string>();
            if (value is IEnumerable)
            {
                foreach (object item in (IEnumerable)value)
                    parts.Add(Format(item));
                return "[" + string.Join(", ", parts) + "]";
            }
            foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                parts.Add(field.Name + "=" + Format(field.GetValue(value)));
            return "{" + string.Join(", ", parts) + "}";
        }

        #region receive-data nodes

        /// <summary>
        /// The value type of a single-value node (ViReceiveDataValue&lt;T&gt;), else null.
        /// </summary>
        public static Type ValueType(Type node)
        {
            return _Generic(node, typeof(ViReceiveDataValue<>), 0);
        }

        static Type _Generic(Type t, Type definition, int argument)
        {
            for (; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == definition)
                    return t.GetGenericArguments()[argument];
            return null;
        }

        /// <summary>
        /// A container node's kind (ViReceiveDataDictionary, ViReceiveDataSet or ViReceiveDataArray),
        /// its key type (none for an array) and its record type (none for a set).
        /// </summary>
        public static Type Container(Type node, out Type key, out Type record)
        {
            key = record = null;
            if (node.IsGenericType)
            {
                Type definition = node.GetGenericTypeDefinition();
                Type[] args = node.GetGenericArguments();
                if (definition == typeof(ViReceiveDataDictionary<,,,>)) { key = args[1]; record = args[2]; return definition; }
                if (definition == typeof(ViReceiveDataSet<,>)) { key = args[1]; return definition; }
                if (definition == typeof(ViReceiveDataArray<,>)) { record = args[0]; return definition; }
            }
            return null;
        }

        /// <summary>
        /// A record's synced fields, its base's first, in declaration order: the order of its Start.
        /// </summary>
        public static List<KeyValuePair<string, ViReceiveDataNode>> Fields(object record)
        {
            var types = new List<Type>();
            for (Type t = record.GetType(); t != null && t != typeof(ViReceiveDataNode) && t != typeof(object); t = t.BaseType)
                types.Insert(0, t);
            var fields = new List<KeyValuePair<string, ViReceiveDataNode>>();
            foreach (Type t in types)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ViReceiveDataNode node = field.GetValue(record) as ViReceiveDataNode;
                    if (node != null)
                        fields.Add(new KeyValuePair<string, ViReceiveDataNode>(field.Name, node));
                }
            return fields;
        }

        /// <summary>
        /// A fixed list's elements (ViReceiveDataFixedList), else null.
        /// </summary>
        static IList _Elements(ViReceiveDataNode node)
        {
            for (Type t = node.GetType(); t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ViReceiveDataFixedList<>))
                    return (IList)t.GetField("_elements", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(node);
            return null;
        }

        /// <summary>
        /// Appends a node's Start stream. A value is value(path) (empty: zero); a record's fields
        /// are path.Field, a fixed list's elements path.0, path.1 ...; a container's entries are
        /// entries(path), one line each: a key (dictionary, set), then the record's fields as
        /// Field=value (dictionary, array). A container inside an entry starts empty.
        /// </summary>
        public static void AppendStart(ViOStream OS, ViReceiveDataNode node, string path, Func<string, string> value, Func<string, IList<string>> entries)
        {
            Type valueType = ValueType(node.GetType());
            Type key, record;
            IList elements;
            if (valueType != null)
                AppendValue(OS, valueType, value(path));
            else if (Container(node.GetType(), out key, out record) != null)
            {
                IList<string> lines = entries != null ? entries(path) : new string[0];
                OS.Append(lines.Count);
                foreach (string line in lines)
                    AppendEntry(OS, key, record, line);
            }
            else if ((elements = _Elements(node)) != null)
            {
                for (int i = 0; i < elements.Count; ++i)
                    AppendStart(OS, (ViReceiveDataNode)elements[i], _Path(path, i.ToString()), value, entries);
            }
            else
            {
                foreach (KeyValuePair<string, ViReceiveDataNode> field in Fields(node))
                    AppendStart(OS, field.Value, _Path(path, field.Key), value, entries);
            }
        }

        /// <summary>
        /// One entry of a container as its Start and ADD_BACK read it: the key, then the record whose
        /// fields the line names (Field=value or Field="text").
        /// </summary>
        public static void AppendEntry(ViOStream OS, Type key, Type record, string line)
        {
            Dictionary<string, string> fields;
            string keyText = ParseEntry(line, key != null, out fields);
            if (key != null)
                AppendValue(OS, key, keyText);
            if (record != null)
                AppendStart(OS, (ViReceiveDataNode)Activator.CreateInstance(record), string.Empty, name => { string v; fields.TryGetValue(name, out v); return v; }, null);
        }

        /// <summary>
        /// An entry line's key (the first word, where the container has keys) and its Field=value pairs.
        /// </summary>
        public static string ParseEntry(string line, bool keyed, out Dictionary<string, string> fields)
        {
            fields = new Dictionary<string, string>();
            string keyText = null;
            int i = 0;
            while (i < line.Length)
            {
                while (i < line.Length && char.IsWhiteSpace(line[i]))
                    ++i;
                if (i >= line.Length)
                    break;
                var word = new StringBuilder();
                bool quoted = false;
                for (; i < line.Length && (quoted || !char.IsWhiteSpace(line[i])); ++i)
                {
                    if (line[i] == '"')
                        quoted = !quoted;
                    else
                        word.Append(line[i]);
                }
                string text = word.ToString();
                int equals = text.IndexOf('=');
                if (keyed && keyText == null && equals < 0)
                    keyText = text.TrimEnd(',');
                else if (equals > 0)
                    fields[text.Substring(0, equals)] = text.Substring(equals + 1);
            }
            return keyText;
        }

        /// <summary>
        /// The slot a MOD of a record's field names: the field's place among the record's values
        /// once the record registers them in itself, as a container's element does (StartByArray).
        /// </summary>
        public static ushort Slot(Type record, string field, out Type valueType)
        {
            ViReceiveDataNode node = (ViReceiveDataNode)Activator.CreateInstance(record);
            node.StartByArray();
            ViReceiveDataNode target = node;
            foreach (string part in field.Split('.'))
            {
                IList elements = _Elements(target);
                target = elements != null ? (ViReceiveDataNode)elements[int.Parse(part)] : Fields(target).Find(f => f.Key == part).Value;
                if (target == null)
                    throw new ArgumentException(record.Name + " has no field " + field);
            }
            valueType = ValueType(target.GetType());
            return target.PropertyIndex;
        }

        static string _Path(string path, string name)
        {
            return path.Length == 0 ? name : path + "." + name;
        }

        public static void AppendValue(ViOStream OS, Type type, object text)
        {
            object value = Convert(text, type);
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.String: OS.Append((string)value); break;
                case TypeCode.SByte: OS.Append((sbyte)value); break;
                case TypeCode.Byte: OS.Append((byte)value); break;
                case TypeCode.Boolean: OS.Append((bool)value); break;
                case TypeCode.Int16: OS.Append((short)value); break;
                case TypeCode.UInt16: OS.Append((ushort)value); break;
                case TypeCode.Int32: OS.Append((int)value); break;
                case TypeCode.UInt32: OS.Append((uint)value); break;
                case TypeCode.Int64: OS.Append((long)value); break;
                case TypeCode.UInt64: OS.Append((ulong)value); break;
                case TypeCode.Single: OS.Append((float)value); break;
                case TypeCode.Double: OS.Append((double)value); break;
                default: throw new NotSupportedException("property of type " + type);
            }
        }

        #endregion
    }
}
