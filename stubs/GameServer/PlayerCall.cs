// The game-server stand-in's replies to the Player's RPCs (not the real server's code).
//
// How an area adds its replies (one file of its own under Replies/, no shared file edited): a static
// method taking a PlayerCall, marked [Reply("MethodName")] with the name of a PlayerClientCellMethod
// member (the PlayerClientCellInvoker method the client calls); PlayerCall.Answer finds it by that
// name. call.Args holds the request's arguments, decoded by the invoker method's parameter types
// (call.Arg<T>(i)); the call is already logged as "Player.Name(args)". A reply may:
//   call.Exec("OnRewardResult", ...)      call a Player.On* method (PlayerCellClientMethod), its
//                                         arguments written as that method's parameters;
//   call.Update("HeroBlessLevel", 3)      send a PROPERTY_UPDATE of one of the player's values;
//   call.UpdateEntry("ItemList", ViDataArrayOperator.ADD_BACK, 20001, "Template=20001 StackCount=5")
//                                         ... of a dictionary/set/array entry: ADD_BACK, MOD (the
//                                         named fields), DEL, CLEAR;
//   call.Store("PlayerName", name)        keep a value the person chose and send it back;
//   call.Session.Value/Entries(...)       read the player's values (player.txt's, then stored).
// The stand-in applies no game rule: a request the server decides by its rules (costs, levels,
// random results, rewards) gets no [Reply] and stays logged with its decoded arguments, unanswered.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GameServer
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ReplyAttribute : Attribute
    {
        public readonly string Method;
        public ReplyAttribute(string method) { Method = method; }
    }

    public class PlayerCall
    {
        public readonly Session Session;
        public readonly string Name;
        public readonly object[] Args;

        static readonly Dictionary<string, Action<PlayerCall>> _replies = _FindReplies();

        PlayerCall(Session session, string name, object[] args)
        {
            Session = session;
            Name = name;
            Args = args;
        }

        static Dictionary<string, Action<PlayerCall>> _FindReplies()
        {
            var replies = new Dictionary<string, Action<PlayerCall>>();
            foreach (Type type in typeof(PlayerCall).Assembly.GetTypes())
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    ReplyAttribute reply = method.GetCustomAttribute<ReplyAttribute>();
                    if (reply != null)
                        replies.Add(reply.Method, (Action<PlayerCall>)method.CreateDelegate(typeof(Action<PlayerCall>)));
                }
            return replies;
        }

        /// <summary>
        /// Decodes a Player RPC (PlayerClientCellMethod func) by its invoker's parameters, logs it
        /// with its arguments (as prefix + name) and runs its reply, if one is registered.
        /// </summary>
        public static void Answer(Session session, ushort func, ViIStream IS, string prefix)
        {
            string name = Session.Name(typeof(PlayerClientCellMethod), func);
            MethodInfo invoker = Invoker.Of(func);
            if (invoker == null)
            {
                session.Log(prefix + name + "(" + TcpPart.Hex(IS) + ")");
                return;
            }
            string shown;
            object[] args = Wire.ReadArgs(IS, invoker, out shown);
            session.Log(prefix + name + "(" + shown + ")");
            Action<PlayerCall> reply;
            if (_replies.TryGetValue(name, out reply))
                reply(new PlayerCall(session, name, args));
        }

        public T Arg<T>(int index) { return (T)Wire.Convert(Args[index], typeof(T)); }

        public void Exec(string method, params object[] args) { Session.Exec(method, args); }
        public void Update(string field, object value) { Session.Update(field, value); }
        public void UpdateEntry(string field, ViDataArrayOperator op, object key, string fields) { Session.UpdateEntry(field, op, key, fields); }
        public void Store(string field, object value) { Session.Store(field, value); }
    }
}
