// Stand-in for the game server's TCP (cell) part, on loopback: not the real server. It speaks the game's
// own wire format through the game's classes (ViTcpClient around each accepted socket, ViOStream/ViIStream,
// the ViRPCMessage flags): accepts the login CellConnect sends, creates the Account entity, answers
// RandomName with a name and CreateRole by creating the Player entity with the name the client sent and
// the starting properties of player.txt, enters the main space, and logs every RPC it receives by name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace GameServer
{
    public class TcpPart
    {
        // The login message's flag: the one before ViRPCMessage's first, as CellConnect sends it.
        public const ushort LOGIN_FLAG = 0;
        const ushort ACCOUNT_TYPE = 11, PLAYER_TYPE = 12;
        const ushort SELF_MASK = 6;

        readonly Dictionary<string, string> _start = new Dictionary<string, string>();
        readonly TcpListener _listener;
        readonly List<string> _log = new List<string>();
        int _nextID;
        bool _running;

        public TcpPart(string dataFile, int port)
        {
            foreach (string line in File.ReadAllLines(dataFile))
            {
                string text = line.Trim();
                if (text.Length == 0 || text.StartsWith("#"))
                    continue;
                string[] pair = text.Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
                _start[pair[0]] = pair.Length > 1 ? pair[1].Trim() : string.Empty;
            }
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        /// <summary>
        /// What the server has received, one line a message, in order.
        /// </summary>
        public List<string> Log { get { lock (_log) return new List<string>(_log); } }

        public void Start()
        {
            _listener.Start();
            _running = true;
            new Thread(_Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _running = false;
            _listener.Stop();
        }

        void _Accept()
        {
            while (_running)
            {
                TcpClient tcp;
                try { tcp = _listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                tcp.NoDelay = true;
                new Thread(() => _Serve(new ViTcpClient(tcp))) { IsBackground = true }.Start();
            }
        }

        void _Write(string line)
        {
            lock (_log) _log.Add(line);
            Console.WriteLine("tcp: " + line);
        }

        class Session
        {
            public ViTcpClient Client;
            public string Account;
            public ulong AccountID, PlayerID;
        }

        void _Serve(ViTcpClient client)
        {
            Session session = new Session { Client = client };
            while (_running && client.Connected)
            {
                client.Update();
                ushort flag;
                ViIStream IS;
                bool any = false;
                while (client.GetIStream(out flag, out IS))
                {
                    any = true;
                    if (flag == LOGIN_FLAG)
                        _OnLogin(session, IS);
                    else if ((ViRPCMessage)flag == ViRPCMessage.ENTITY_MESSAGE)
                        _OnEntityMessage(session, IS);
                    else
                        _Write("message " + (ViRPCMessage)flag + " (" + IS.RemainLength + " bytes)");
                }
                if (!any)
                    Thread.Sleep(5);
            }
            _Write("closed " + session.Account);
        }

        void _OnLogin(Session session, ViIStream IS)
        {
            string account, passwd, deviceId, token;
            byte loginType, channel;
            IS.Read(out account);
            IS.Read(out passwd);
            IS.Read(out loginType);
            IS.Read(out deviceId);
            IS.Read(out token);
            IS.Read(out channel);
            _Write("Login(" + account + ", " + new string('*', passwd.Length) + ", " + loginType + ", " + deviceId + ", " + token + ", " + channel + ")");
            session.Account = account;
            session.AccountID = (ulong)Interlocked.Increment(ref _nextID) + 1000;

            _Begin(session, ViRPCMessage.LOGIN_RESULT).Append((byte)LoginResult.OK);
            session.Client.Send();
            ViOStream OS = _Begin(session, ViRPCMessage.GAME_START);
            OS.Append(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 10);
            OS.Append((long)0);
            session.Client.Send();
            var values = new Dictionary<string, string> { { "AccountName", account }, { "DeviceID", deviceId } };
            _Create(session, ACCOUNT_TYPE, session.AccountID, "AccountReceiveProperty", values);
            _Exec(session, session.AccountID, (ushort)AccountCellClientMethod.METHOD_0_OnCreateStart);
            session.Client.Send();
        }

        void _OnEntityMessage(Session session, ViIStream IS)
        {
            ushort func;
            ulong ID;
            IS.Read(out func);
            IS.Read(out ID);
            // Every call is acknowledged: the client's GameEntityACK reconnects on an unacknowledged one.
            _Begin(session, ViRPCMessage.EXEC_ACK).Append(ID);
            session.Client.OS.Append(func);
            session.Client.Send();
            if (ID == session.AccountID)
                _OnAccountMessage(session, func, IS);
            else
                _Write("Player." + _Name(typeof(PlayerClientCellMethod), func) + "(" + _Hex(IS) + ")");
        }

        void _OnAccountMessage(Session session, ushort func, ViIStream IS)
        {
            string name = "Account." + _Name(typeof(AccountClientCellMethod), func);
            switch ((AccountClientCellMethod)func)
            {
                case AccountClientCellMethod.METHOD_0_RandomName:
                    {
                        byte gender;
                        IS.Read(out gender);
                        _Write(name + "(" + gender + ")");
                        string[] names = _Value("RandomNames", "Hero").Split(',');
                        _Exec(session, session.AccountID, (ushort)AccountCellClientMethod.METHOD_1_OnRandomName).Append(names[ViRandom.Value(0, names.Length)].Trim());
                        session.Client.Send();
                        break;
                    }
                case AccountClientCellMethod.METHOD_1_CreateRole:
                    {
                        string roleName;
                        int occupation, other;
                        IS.Read(out roleName);
                        IS.Read(out occupation);
                        IS.Read(out other);
                        _Write(name + "(" + roleName + ", " + occupation + ", " + other + ")");
                        _Exec(session, session.AccountID, (ushort)AccountCellClientMethod.METHOD_2_OnCreateResult).Append((byte)0);
                        session.Client.Send();
                        _EnterGame(session, roleName);
                        break;
                    }
                case AccountClientCellMethod.METHOD_6_EnterGame:
                    _Write(name + "()");
                    break;
                default:
                    _Write(name + "(" + _Hex(IS) + ")");
                    break;
            }
        }

        /// <summary>
        /// Creates the Player entity with the starting properties and the name, tells it the systems open
        /// to it (none), and enters the main space.
        /// </summary>
        void _EnterGame(Session session, string roleName)
        {
            session.PlayerID = (ulong)Interlocked.Increment(ref _nextID) + 2000;
            var values = new Dictionary<string, string>(_start) { { "PlayerName", roleName }, { "AccountName", session.Account } };
            _Create(session, PLAYER_TYPE, session.PlayerID, "PlayerReceiveProperty", values);
            _Exec(session, session.PlayerID, (ushort)PlayerCellClientMethod.METHOD_312_OnOpenSystem).Append((int)0);  // no system open yet
            session.Client.Send();
            ViOStream OS = _Exec(session, session.PlayerID, (ushort)PlayerCellClientMethod.METHOD_2_OnEnterMainSpace);
            OS.Append(int.Parse(_Value("MainSpaceID", "0")));
            OS.Append(0f);
            OS.Append(0f);
            OS.Append(0f);
            OS.Append((int)0);
            session.Client.Send();
        }

        string _Value(string key, string otherwise)
        {
            string value;
            return _start.TryGetValue(key, out value) ? value : otherwise;
        }

        ViOStream _Begin(Session session, ViRPCMessage flag)
        {
            session.Client.ResetSendStream((ushort)flag);
            return session.Client.OS;
        }

        ViOStream _Exec(Session session, ulong ID, ushort func)
        {
            ViOStream OS = _Begin(session, ViRPCMessage.ENTITY_EXEC);
            OS.Append(ID);
            OS.Append(func);
            return OS;
        }

        /// <summary>
        /// SELF_CREATE with the property stream the client's own receive-property class reads: its fields
        /// in order, each whose channels meet the self mask, valued from values by field name. The
        /// player's fields get their channel in Lua (Net.PlayerProperty: all the own client's), so all
        /// of them are sent.
        /// </summary>
        void _Create(Session session, ushort type, ulong ID, string propertyClass, Dictionary<string, string> values)
        {
            // The client reads with the same assembly: a class not in its build has no fields to read.
            Type propertyType = typeof(ViReceiveProperty).Assembly.GetType(propertyClass);
            ViOStream OS = _Begin(session, ViRPCMessage.SELF_CREATE);
            OS.Append(type);
            OS.Append(ID);
            if (propertyType != null)
                _WriteFields(OS, Activator.CreateInstance(propertyType), values, type == PLAYER_TYPE);
            else
                _Write(propertyClass + " is not in the game's build: entity " + ID + " starts with no properties");
            session.Client.Send();
        }

        static void _WriteFields(ViOStream OS, object record, Dictionary<string, string> values, bool all)
        {
            var types = new List<Type>();
            for (Type t = record.GetType(); t != null && t != typeof(object); t = t.BaseType)
                types.Insert(0, t);
            foreach (Type t in types)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ViReceiveDataNode node = field.GetValue(record) as ViReceiveDataNode;
                    if (node != null)
                        _WriteNode(OS, node, field.Name, values, all || (node.ChannelMask & SELF_MASK) != 0);
                }
        }

        static void _WriteNode(ViOStream OS, ViReceiveDataNode node, string name, Dictionary<string, string> values, bool sent)
        {
            Type valueType = _ValueType(node.GetType());
            if (valueType != null)
            {
                if (!sent)
                    return;
                string text;
                values.TryGetValue(name, out text);
                _Append(OS, valueType, text);
            }
            else if (node.GetType().IsGenericType)
            {
                if (sent)
                    OS.Append((int)0);  // an array, dictionary or set: starts empty
            }
            else if (sent)
            {
                _WriteFields(OS, node, values, true);  // a record: its fields have its channels
            }
        }

        static Type _ValueType(Type t)
        {
            for (; t != null; t = t.BaseType)
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ViReceiveDataValue<>))
                    return t.GetGenericArguments()[0];
            return null;
        }

        static void _Append(ViOStream OS, Type type, string text)
        {
            if (type == typeof(string)) { OS.Append(text ?? string.Empty); return; }
            object value = string.IsNullOrEmpty(text) ? Activator.CreateInstance(type)
                : Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
            switch (Type.GetTypeCode(type))
            {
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

        /// <summary>
        /// The method's name from the game's method enum: the member named METHOD_{index}_Name.
        /// </summary>
        static string _Name(Type methods, ushort func)
        {
            string prefix = "METHOD_" + func + "_";
            foreach (string name in Enum.GetNames(methods))
                if (name.StartsWith(prefix))
                    return name.Substring(prefix.Length);
            return "#" + func;
        }

        static string _Hex(ViIStream IS)
        {
            var bytes = new List<string>();
            byte b;
            while (IS.RemainLength > 0 && IS.Read(out b))
                bytes.Add(b.ToString("x2"));
            return string.Join(" ", bytes);
        }
    }
}
