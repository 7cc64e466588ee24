// Stand-in for the game's room server (the battle room of a room battle), on loopback: not the real
// server. It speaks the game's wire format through the game's classes, as the TCP part does. The cell's
// match (Replies/SkyMonster.cs) opens a room of one for the player, with a token and the space the
// match asked for; the client connects to the address the cell sent it (Player.OnRoomIP) and logs in
// with its player ID and that token (RoomConnect: flag 0, then the two); the room logs the login and
// enters the space (OnEnterGVESpace). Each call the client then sends (PlayerClientRoomInvoker, decoded
// by the invoker method's parameters and logged as "Room.Name(args)") goes back to it as the room call
// it reads (PlayerRoomClientMethod): its positions, casts, summons, flags and aoyi points as they came,
// its load as everyone's (the room's only member: all loaded, then, once the count-down the client plays
// is over, the battle's start), and its hits as the HP changes they make on the monster the room entered
// the space with (the client's own damage values, on that monster's HP as the space gives it). When the
// client's hits have taken that HP to nothing, the room clears the space (won, no rewards). While the
// battle runs it pings the client. It decides no damage, commands no monster and gives no reward of its
// own.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using TLProtocol.Data;

namespace GameServer
{
    /// <summary>
    /// A room of one: its player, the token the player logs in with, the match's detail (the member
    /// the line-up changes) and the space it enters, with the HP of the monster in it.
    /// </summary>
    public class Room
    {
        public ulong PlayerID;
        public int Token;
        public RoomDetailInfo Detail;
        public BattleSpaceProperty Space;
        public long BossHP;
        public ulong BossIndex;
        public ViTcpClient Client;
        public bool Battle;
        // When the battle starts (all loaded and the count-down over), and the next ping.
        public DateTime StartAt = DateTime.MaxValue, PingAt = DateTime.MaxValue;

        public RoomMemberClient Member
        {
            get { return Detail.List[0]; }
            set { Detail.List[0] = value; }
        }
    }

    public class RoomPart
    {
        // The login message's flag, as RoomConnect sends it.
        const ushort LOGIN_FLAG = 0;
        // Milliseconds between the room's pings once the battle runs (the client waits 30 s for one).
        const int PING_SPAN = 10000;
        // Milliseconds of the count-down the client plays once all have loaded (UIBattleDAL's FX_CountDown).
        const int COUNT_DOWN = 5000;

        /// <summary>
        /// The room part the cell's match opens rooms in, once started.
        /// </summary>
        public static RoomPart Running;

        readonly TcpListener _listener;
        readonly List<string> _log = new List<string>();
        readonly Dictionary<ulong, Room> _rooms = new Dictionary<ulong, Room>();
        bool _running;

        public RoomPart(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        /// <summary>
        /// What the room part has received, one line a message, in order.
        /// </summary>
        public List<string> Log { get { lock (_log) return new List<string>(_log); } }

        public void Start()
        {
            _listener.Start();
            _running = true;
            Running = this;
            new Thread(_Accept) { IsBackground = true }.Start();
            new Thread(_Tick) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _running = false;
            _listener.Stop();
            if (Running == this)
                Running = null;
        }

        /// <summary>
        /// A new room for the player (one at a time: a new match replaces the last), with a token.
        /// </summary>
        public Room Open(ulong playerID, RoomDetailInfo detail)
        {
            var room = new Room { PlayerID = playerID, Token = ViRandom.Value(1, int.MaxValue), Detail = detail };
            lock (_rooms) _rooms[playerID] = room;
            return room;
        }

        public Room RoomOf(ulong playerID)
        {
            Room room;
            lock (_rooms) _rooms.TryGetValue(playerID, out room);
            return room;
        }

        void _Write(string line)
        {
            lock (_log) _log.Add(line);
            Console.WriteLine("room: " + line);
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

        void _Serve(ViTcpClient client)
        {
            Room room = null;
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
                        if (flag == LOGIN_FLAG)
                            room = _OnLogin(client, IS);
                        else if (room != null && (ViRPCMessage)flag == ViRPCMessage.ENTITY_MESSAGE)
                            lock (client) _OnCall(room, IS);
                        else
                            _Write("message " + (ViRPCMessage)flag + " (" + IS.RemainLength + " bytes)");
                    }
                    catch (Exception e)
                    {
                        _Write("failed: " + (e is TargetInvocationException ? e.InnerException : e));
                    }
                }
                if (!any)
                    Thread.Sleep(5);
            }
            if (room != null)
                room.Battle = false;
            _Write("closed " + (room != null ? room.PlayerID.ToString() : "before a login"));
        }

        /// <summary>
        /// RoomConnect's login: the player's ID and the room's token. A known pair enters the space.
        /// </summary>
        Room _OnLogin(ViTcpClient client, ViIStream IS)
        {
            ulong playerID;
            int token;
            IS.Read(out playerID);
            IS.Read(out token);
            _Write("Login(" + playerID + ", " + token + ")");
            Room room = RoomOf(playerID);
            if (room == null || room.Token != token)
            {
                _Write("  no room for " + playerID + " with that token");
                client.Close();
                return null;
            }
            room.Client = client;
            var names = new List<string>();
            foreach (RoomMemberClient member in room.Detail.List)
                names.Add(member.PlayerName);
            lock (client) _Exec(room, "OnEnterGVESpace", room.Space, names);
            return room;
        }

        /// <summary>
        /// A call of the client's room invoker, decoded by its parameters, logged and sent back.
        /// </summary>
        void _OnCall(Room room, ViIStream IS)
        {
            ushort func;
            ulong ID;
            IS.Read(out func);
            IS.Read(out ID);
            string name = Session.Name(typeof(PlayerClientRoomMethod), func);
            MethodInfo invoker = typeof(PlayerClientRoomInvoker).GetMethod(name, BindingFlags.Public | BindingFlags.Static);
            if (invoker == null)
            {
                _Write(name + "(" + TcpPart.Hex(IS) + ")");
                return;
            }
            string shown;
            object[] args = Wire.ReadArgs(IS, invoker, out shown);
            _Write(name + "(" + shown + ")");
            switch ((PlayerClientRoomMethod)func)
            {
                case PlayerClientRoomMethod.METHOD_1_SyncPos:
                    {
                        var pos = (ViVector3)args[2];
                        _Exec(room, "OnSyncPos", new List<SyncPosInfo> { new SyncPosInfo { TargetID = (ulong)args[0], Pos = pos, NowPos = pos } });
                        break;
                    }
                case PlayerClientRoomMethod.METHOD_2_SpaceLoadFinish:
                    // The room's only member has loaded: everyone has, the first time; the battle
                    // starts after the count-down.
                    room.Battle = true;
                    room.StartAt = DateTime.Now.AddMilliseconds(COUNT_DOWN);
                    room.PingAt = DateTime.Now.AddMilliseconds(PING_SPAN);
                    _Exec(room, "OnAllLoadFinish", (sbyte)0);
                    break;
                case PlayerClientRoomMethod.METHOD_3_FireSkill:
                    _Exec(room, "OnFireSkill", new List<FireSkillStruct> { (FireSkillStruct)args[0] });
                    break;
                case PlayerClientRoomMethod.METHOD_4_SummonObject:
                    _Exec(room, "OnSummonObject", new List<SummonObjectInfo> { (SummonObjectInfo)args[0] });
                    break;
                case PlayerClientRoomMethod.METHOD_5_BattleHitList:
                    _OnHits(room, (List<BattleHitProperty>)args[0]);
                    break;
                case PlayerClientRoomMethod.METHOD_6_GroupBattleFlag:
                    _Exec(room, "OnGroupBattleFlag", (long)room.PlayerID, args[0]);
                    break;
                case PlayerClientRoomMethod.METHOD_8_AoyiPoint:
                    _Exec(room, "OnAoyiPoint", (long)room.PlayerID, args[0]);
                    break;
            }
        }

        /// <summary>
        /// The client's hits on the room's monster change the HP the room holds for it by the
        /// client's values and go back as its HP; once it is gone the space is cleared, won.
        /// </summary>
        void _OnHits(Room room, List<BattleHitProperty> hits)
        {
            var changes = new List<SyncHPInfo>();
            foreach (BattleHitProperty hit in hits)
            {
                if (hit.TarID != room.BossIndex || room.BossHP <= 0)
                    continue;
                bool cure = (hit.Flag & (ushort)SkillExportDataSerializeModule.ExportFlag.CURE) != 0;
                int delta = cure ? hit.Value : -hit.Value;
                room.BossHP = Math.Max(0, room.BossHP + delta);
                changes.Add(new SyncHPInfo { ID = hit.ID, BattleFlag = hit.Flag, ExporterID = hit.SrcID, TargetID = hit.TarID, DeltaHP = delta, LeftHP = (int)room.BossHP, AbsorbVal = hit.AbsorbVal });
            }
            if (changes.Count == 0)
                return;
            _Exec(room, "OnSyncHP", changes);
            if (room.BossHP > 0)
                return;
            room.Battle = false;
            var result = new FinishSpaceResult
            {
                SpaceID = (uint)room.Space.SpaceID,
                SpaceType = (short)SpaceType.ST_New_SkyMonster,
                Star = 1,
                Rewards = new RewardProperty { RewardList = new List<ConsumeItems>() },
                HeroBattleResult = new List<HeroBattleRecord>(),
            };
            _Exec(room, "OnClearSpace", result);
        }

        /// <summary>
        /// Calls Player.&lt;method&gt; on the room's client by the room's numbering
        /// (PlayerRoomClientMethod), the arguments written as that method's parameters.
        /// </summary>
        void _Exec(Room room, string method, params object[] args)
        {
            ParameterInfo[] parameters = typeof(Player).GetMethod(method, BindingFlags.Public | BindingFlags.Instance).GetParameters();
            room.Client.ResetSendStream((ushort)ViRPCMessage.ENTITY_EXEC);
            room.Client.OS.Append(room.PlayerID);
            room.Client.OS.Append((ushort)Session.Number(typeof(PlayerRoomClientMethod), method));
            for (int i = 0; i < args.Length; ++i)
                Wire.Append(room.Client.OS, parameters[i].ParameterType, args[i]);
            room.Client.Send();
            var shown = new List<string>();
            foreach (object arg in args)
                shown.Add(Wire.Format(arg));
            string line = "  -> " + method + "(" + string.Join(", ", shown) + ")";
            _Write(line.Length > 200 ? line.Substring(0, 200) + " ..." : line);
        }

        /// <summary>
        /// Starts the battle of every room whose count-down is over and pings the client of every room
        /// whose battle runs.
        /// </summary>
        void _Tick()
        {
            while (_running)
            {
                Thread.Sleep(100);
                List<Room> rooms;
                lock (_rooms) rooms = new List<Room>(_rooms.Values);
                foreach (Room room in rooms)
                    if (room.Battle && room.Client != null && room.Client.Connected)
                        lock (room.Client)
                        {
                            try
                            {
                                if (DateTime.Now >= room.StartAt)
                                {
                                    room.StartAt = DateTime.MaxValue;
                                    _Exec(room, "OnAllLoadFinish", (sbyte)1);
                                }
                                if (DateTime.Now >= room.PingAt)
                                {
                                    room.PingAt = DateTime.Now.AddMilliseconds(PING_SPAN);
                                    _Exec(room, "OnRoomPing", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 10);
                                }
                            }
                            catch (Exception e) { _Write("failed: " + e.Message); }
                        }
            }
        }
    }
}
