// The game-server stand-in's side of one client connection (not the real server's code): its
// account and player, the player's values (player.txt's, then what the person chose), and the
// packets the stand-in sends on it in the game's wire format (ViRPCMessage): a call of a Player
// method (ENTITY_EXEC with the arguments the Player.On* method takes, by the game's serializers)
// and a property update (PROPERTY_UPDATE: the player, the field's number in
// PlayerReceiveProperty.OnPropertyUpdate, then the field's own update).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GameServer
{
    public class Session
    {
        public ViTcpClient Client;
        public string Account;
        public ulong AccountID, PlayerID;
        /// <summary>
        /// The player's values by receive-property field name: a value's last line, a dictionary's,
        /// set's or array's entry lines (player.txt's format); server settings by their names.
        /// </summary>
        public readonly Dictionary<string, List<string>> Values;
        /// <summary>
        /// Every connection the server has had, this one's included, in order (closed ones stay:
        /// their accounts are still known).
        /// </summary>
        public List<Session> All;
        readonly Action<string> _log;

        public Session(ViTcpClient client, Dictionary<string, List<string>> start, Action<string> log)
        {
            Client = client;
            Values = new Dictionary<string, List<string>>();
            foreach (KeyValuePair<string, List<string>> pair in start)
                Values[pair.Key] = new List<string>(pair.Value);
            _log = log;
        }

        public void Log(string line) { _log(line); }

        /// <summary>
        /// A value's current text (its last line), or otherwise.
        /// </summary>
        public string Value(string name, string otherwise)
        {
            List<string> lines;
            return Values.TryGetValue(name, out lines) && lines.Count > 0 ? lines[lines.Count - 1] : otherwise;
        }

        /// <summary>
        /// A value's current number, or 0.
        /// </summary>
        public int Int(string name)
        {
            int value;
            return int.TryParse(Value(name, "0"), out value) ? value : 0;
        }

        /// <summary>
        /// The latest connection of each account that has a player, in the order they came.
        /// </summary>
        public List<Session> Known()
        {
            var known = new List<Session>();
            lock (All)
                foreach (Session other in All)
                    if (other.PlayerID != 0)
                    {
                        known.RemoveAll(s => s.Account == other.Account);
                        known.Add(other);
                    }
            return known;
        }

        public IList<string> Entries(string name)
        {
            List<string> lines;
            return Values.TryGetValue(name, out lines) ? lines : new List<string>();
        }

        /// <summary>
        /// The fields of a dictionary's entry of that key (its line "key Field=value ..."), or null.
        /// </summary>
        public Dictionary<string, string> Entry(string name, object key)
        {
            foreach (string line in Entries(name))
            {
                Dictionary<string, string> fields;
                if (Wire.ParseEntry(line, true, out fields) == key.ToString())
                    return fields;
            }
            return null;
        }

        /// <summary>
        /// A field of a dictionary's entry of that key as a number, or otherwise where the entry or its field is missing.
        /// </summary>
        public int EntryInt(string name, object key, string field, int otherwise)
        {
            Dictionary<string, string> fields = Entry(name, key);
            string value;
            return fields != null && fields.TryGetValue(field, out value) ? int.Parse(value) : otherwise;
        }

        public ViOStream Begin(ViRPCMessage flag)
        {
            Client.ResetSendStream((ushort)flag);
            return Client.OS;
        }

        public ViOStream BeginExec(ulong ID, ushort func)
        {
            ViOStream OS = Begin(ViRPCMessage.ENTITY_EXEC);
            OS.Append(ID);
            OS.Append(func);
            return OS;
        }

        /// <summary>
        /// Calls Player.&lt;method&gt; on the client (PlayerCellClientMethod), the arguments written
        /// as that method's parameters (an int given for a short is converted).
        /// </summary>
        public void Exec(string method, params object[] args)
        {
            lock (this)
            {
                MethodInfo target = typeof(Player).GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
                ParameterInfo[] parameters = target.GetParameters();
                if (parameters.Length != args.Length)
                    throw new ArgumentException(method + " takes " + parameters.Length + " arguments");
                ViOStream OS = BeginExec(PlayerID, (ushort)Number(typeof(PlayerCellClientMethod), method));
                for (int i = 0; i < args.Length; ++i)
                    Wire.Append(OS, parameters[i].ParameterType, args[i]);
                Client.Send();
            }
        }

        /// <summary>
        /// The number of the method enum's member METHOD_{number}_{name}.
        /// </summary>
        public static int Number(Type methods, string name)
        {
            foreach (string member in Enum.GetNames(methods))
                if (member.StartsWith("METHOD_") && member.EndsWith("_" + name) && member.Length == member.IndexOf('_', 7) + 1 + name.Length)
                    return (int)Enum.Parse(methods, member);
            throw new ArgumentException(methods.Name + " has no method " + name);
        }

        /// <summary>
        /// The method's name from the game's method enum: the member named METHOD_{index}_Name.
        /// </summary>
        public static string Name(Type methods, ushort func)
        {
            string prefix = "METHOD_" + func + "_";
            foreach (string name in Enum.GetNames(methods))
                if (name.StartsWith(prefix))
                    return name.Substring(prefix.Length);
            return "#" + func;
        }

        static ViReceiveDataNode _Field(string field)
        {
            FieldInfo info = typeof(PlayerReceiveProperty).GetField(field);
            if (info == null || !typeof(ViReceiveDataNode).IsAssignableFrom(info.FieldType))
                throw new ArgumentException("PlayerReceiveProperty has no field " + field);
            return (ViReceiveDataNode)info.GetValue(new PlayerReceiveProperty());
        }

        ViOStream _BeginUpdate(ViReceiveDataNode node)
        {
            ViOStream OS = Begin(ViRPCMessage.PROPERTY_UPDATE);
            OS.Append(PlayerID);
            OS.Append((byte)node.PropertyIndex);
            return OS;
        }

        /// <summary>
        /// A PROPERTY_UPDATE of one of the player's values (PlayerName, Level, HeroBlessLevel ...).
        /// </summary>
        public void Update(string field, object value)
        {
            lock (this)
            {
                ViReceiveDataNode node = _Field(field);
                Type valueType = Wire.ValueType(node.GetType());
                if (valueType == null)
                    throw new ArgumentException(field + " is not a value");
                Wire.AppendValue(_BeginUpdate(node), valueType, value);
                Client.Send();
                Log("  -> update " + field + " " + Wire.Format(value));
            }
        }

        /// <summary>
        /// A PROPERTY_UPDATE of a dictionary's, set's or array's entry: ADD_BACK the key (an array:
        /// none) and the record of fields ("Template=20001 StackCount=5"; a present key is
        /// replaced), MOD each named field of the key's record (an array: the index's), DEL the key
        /// (index), CLEAR. One packet a change.
        /// </summary>
        public void UpdateEntry(string field, ViDataArrayOperator op, object key, string fields)
        {
            lock (this)
            {
                ViReceiveDataNode node = _Field(field);
                Type keyType, record;
                if (Wire.Container(node.GetType(), out keyType, out record) == null)
                    throw new ArgumentException(field + " is not a dictionary, set or array");
                Type indexType = keyType ?? typeof(int);
                if (op == ViDataArrayOperator.MOD)
                {
                    Dictionary<string, string> values;
                    Wire.ParseEntry(fields ?? string.Empty, false, out values);
                    foreach (KeyValuePair<string, string> pair in values)
                    {
                        Type valueType;
                        ushort slot = Wire.Slot(record, pair.Key, out valueType);
                        ViOStream OS = _BeginUpdate(node);
                        OS.Append((byte)op);
                        Wire.AppendValue(OS, indexType, key);
                        OS.Append(slot);
                        Wire.AppendValue(OS, valueType, pair.Value);
                        Client.Send();
                    }
                }
                else
                {
                    ViOStream OS = _BeginUpdate(node);
                    OS.Append((byte)op);
                    if (op == ViDataArrayOperator.ADD_BACK)
                        Wire.AppendEntry(OS, keyType, record, (keyType != null ? Wire.Format(key) + " " : string.Empty) + fields);
                    else if (op == ViDataArrayOperator.DEL)
                        Wire.AppendValue(OS, indexType, key);
                    Client.Send();
                }
                Log("  -> update " + field + " " + op + " " + Wire.Format(key) + (string.IsNullOrEmpty(fields) ? string.Empty : " " + fields));
            }
        }

        /// <summary>
        /// Stores a value the person chose as asked and sends it back as its property update.
        /// </summary>
        public void Store(string field, object value)
        {
            lock (this)
            {
                Values[field] = new List<string> { Wire.Format(value) };
                Update(field, value);
            }
        }
    }
}
