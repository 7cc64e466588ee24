// Stand-in for the game server's TCP (cell) part, on loopback: not the real server. It speaks the game's
// own wire format through the game's classes (ViTcpClient around each accepted socket, ViOStream/ViIStream,
// the ViRPCMessage flags): accepts the login CellConnect sends, creates the Account entity, answers
// RandomName with a name and CreateRole by creating the Player entity with the name the client sent and
// the starting properties of player.txt, tells it its open systems, enters the main space, answers a
// register (login type 1) REGISTER_OK and a reconnect (type 5) RECONNECT_SUCCESS on the account's
// entities, and hands every Player RPC and GM command to PlayerCall, which logs it by name with its
// arguments and runs its reply, if any (Replies/).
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
        // The function number of a GM command's message (PlayerCommandInvoker).
        const ushort GM_FUNC = 60035;

        // player.txt: each name's lines in order (a value's last line, a container's entries).
        readonly Dictionary<string, List<string>> _start = new Dictionary<string, List<string>>();
        readonly TcpListener _listener;
        readonly List<string> _log = new List<string>();
        readonly List<Session> _sessions = new List<Session>();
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
                List<string> lines;
                if (!_start.TryGetValue(pair[0], out lines))
                    _start[pair[0]] = lines = new List<string>();
                lines.Add(pair.Length > 1 ? pair[1].Trim() : string.Empty);
            }
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        /// <summary>
        /// What the server has received, one line a message, in order.
        /// </summary>
        public List<string> Log { get { lock (_log) return new List<string>(_log); } }

        /// <summary>
        /// The latest connection that logged in with the account, or null.
        /// </summary>
        public Session SessionOf(string account)
        {
            lock (_sessions) return _sessions.FindLast(s => s.Account == account);
        }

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

        void _Serve(ViTcpClient client)
        {
            Session session = new Session(client, _start, _Write);
            session.All = _sessions;
            lock (_sessions) _sessions.Add(session);
            while (_running && client.Connected)
            {
                client.Update();
                ushort flag;
                ViIStream IS;
                bool any = false;
                while (client.GetIStream(out flag, out IS))
                {
                    any = true;
                    try
                    {
                        // One sender at a time on the connection's stream (a test may send too).
                        lock (session)
                        {
                            if (flag == LOGIN_FLAG)
                                _OnLogin(session, IS);
                            else if ((ViRPCMessage)flag == ViRPCMessage.ENTITY_MESSAGE)
                                _OnEntityMessage(session, IS);
                            else
                                _Write("message " + (ViRPCMessage)flag + " (" + IS.RemainLength + " bytes)");
                        }
                    }
                    catch (Exception e)
                    {
                        // A reply that fails is logged; the connection goes on.
                        _Write("failed: " + (e is TargetInvocationException ? e.InnerException : e));
                    }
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
            // A register (RegisterWndComponent) only registers: the client goes back to its login.
            if (loginType == (byte)ViRPCLoginType.LOGIN_REGISTER)
            {
                session.Begin(ViRPCMessage.LOGIN_RESULT).Append((byte)LoginResult.REGISTER_OK);
                session.Client.Send();
                return;
            }
            // A reconnect (CellConnect after a lost connection) takes up the account's entities again;
            // the client then sends again what it sent unacknowledged (GameConnect.ReconnectSuccess).
            Session before = SessionOf(account);
            if (loginType == (byte)ViRPCLoginType.LOGIN_RECONNECT && before != null && before != session)
            {
                session.Account = account;
                session.AccountID = before.AccountID;
                session.PlayerID = before.PlayerID;
                foreach (KeyValuePair<string, List<string>> pair in before.Values)
                    session.Values[pair.Key] = new List<string>(pair.Value);
                session.Begin(ViRPCMessage.LOGIN_RESULT).Append((byte)LoginResult.RECONNECT_SUCCESS);
                session.Client.Send();
                return;
            }
            session.Account = account;
            session.AccountID = (ulong)Interlocked.Increment(ref _nextID) + 1000;

            session.Begin(ViRPCMessage.LOGIN_RESULT).Append((byte)LoginResult.OK);
            session.Client.Send();
            ViOStream OS = session.Begin(ViRPCMessage.GAME_START);
            OS.Append(DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 10);
            OS.Append((long)0);
            session.Client.Send();
            var values = new Dictionary<string, List<string>> { { "AccountName", new List<string> { account } }, { "DeviceID", new List<string> { deviceId } } };
            _Create(session, ACCOUNT_TYPE, session.AccountID, "AccountReceiveProperty", values);
            session.BeginExec(session.AccountID, (ushort)AccountCellClientMethod.METHOD_0_OnCreateStart);
            session.Client.Send();
        }

        void _OnEntityMessage(Session session, ViIStream IS)
        {
            ushort func;
            ulong ID;
            IS.Read(out func);
            // A GM command (PlayerCommandInvoker): the command's number comes before the entity.
            ushort command = 0;
            if (func == GM_FUNC)
                IS.Read(out command);
            IS.Read(out ID);
            // Every call is acknowledged: the client's GameEntityACK reconnects on an unacknowledged one.
            session.Begin(ViRPCMessage.EXEC_ACK).Append(ID);
            session.Client.OS.Append(func);
            session.Client.Send();
            // A GM command (AccountCommandInvoker, PlayerCommandInvoker) carries the number of the
            // request it makes and is that request.
            if (func == GM_FUNC && ID == session.AccountID)
                _OnAccountMessage(session, command, IS);
            else if (func == GM_FUNC)
                PlayerCall.Answer(session, command, IS, "GM.");
            else if (ID == session.AccountID)
                _OnAccountMessage(session, func, IS);
            else
                PlayerCall.Answer(session, func, IS, "Player.");
        }

        void _OnAccountMessage(Session session, ushort func, ViIStream IS)
        {
            string name = "Account." + Session.Name(typeof(AccountClientCellMethod), func);
            switch ((AccountClientCellMethod)func)
            {
                case AccountClientCellMethod.METHOD_0_RandomName:
                    {
                        byte gender;
                        IS.Read(out gender);
                        _Write(name + "(" + gender + ")");
                        string[] names = session.Value("RandomNames", "Hero").Split(',');
                        session.BeginExec(session.AccountID, (ushort)AccountCellClientMethod.METHOD_1_OnRandomName).Append(names[ViRandom.Value(0, names.Length)].Trim());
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
                        session.BeginExec(session.AccountID, (ushort)AccountCellClientMethod.METHOD_2_OnCreateResult).Append((byte)0);
                        session.Client.Send();
                        _EnterGame(session, roleName);
                        break;
                    }
                case AccountClientCellMethod.METHOD_6_EnterGame:
                    _Write(name + "()");
                    break;
                default:
                    _Write(name + "(" + Hex(IS) + ")");
                    break;
            }
        }

        /// <summary>
        /// Creates the Player entity with the starting properties and the name, tells it the systems open
        /// to it (player.txt's OnOpenSystem), and enters the main space.
        /// </summary>
        void _EnterGame(Session session, string roleName)
        {
            session.PlayerID = (ulong)Interlocked.Increment(ref _nextID) + 2000;
            session.Values["PlayerName"] = new List<string> { roleName };
            session.Values["AccountName"] = new List<string> { session.Account };
            _Create(session, PLAYER_TYPE, session.PlayerID, "PlayerReceiveProperty", session.Values);
            var systems = new List<int>();
            foreach (string system in session.Value("OnOpenSystem", string.Empty).Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries))
                systems.Add(int.Parse(system));
            session.Exec("OnOpenSystem", systems);
            ViOStream OS = session.BeginExec(session.PlayerID, (ushort)PlayerCellClientMethod.METHOD_2_OnEnterMainSpace);
            OS.Append(int.Parse(session.Value("MainSpaceID", "0")));
            OS.Append(0f);
            OS.Append(0f);
            OS.Append(0f);
            OS.Append((int)0);
            session.Client.Send();
        }

        /// <summary>
        /// SELF_CREATE with the property stream the client's own receive-property class reads: its fields
        /// in order, each whose channels meet the self mask, valued from values by field name (a value's
        /// last line, a container's entry lines, a record's fields as Record.Field). The
        /// player's fields get their channel in Lua (Net.PlayerProperty: all the own client's), so all
        /// of them are sent.
        /// </summary>
        void _Create(Session session, ushort type, ulong ID, string propertyClass, Dictionary<string, List<string>> values)
        {
            // The client reads with the same assembly: a class not in its build has no fields to read.
            Type propertyType = typeof(ViReceiveProperty).Assembly.GetType(propertyClass);
            ViOStream OS = session.Begin(ViRPCMessage.SELF_CREATE);
            OS.Append(type);
            OS.Append(ID);
            if (propertyType != null)
            {
                Func<string, IList<string>> entries = name => { List<string> lines; return values.TryGetValue(name, out lines) ? lines : new List<string>(); };
                Func<string, string> value = name => { IList<string> lines = entries(name); return lines.Count > 0 ? lines[lines.Count - 1] : null; };
                foreach (KeyValuePair<string, ViReceiveDataNode> field in Wire.Fields(Activator.CreateInstance(propertyType)))
                    if (type == PLAYER_TYPE || (field.Value.ChannelMask & SELF_MASK) != 0)
                        Wire.AppendStart(OS, field.Value, field.Key, value, entries);
            }
            else
                _Write(propertyClass + " is not in the game's build: entity " + ID + " starts with no properties");
            session.Client.Send();
        }

        public static string Hex(ViIStream IS)
        {
            var bytes = new List<string>();
            byte b;
            while (IS.RemainLength > 0 && IS.Read(out b))
                bytes.Add(b.ToString("x2"));
            return string.Join(" ", bytes);
        }
    }
}
