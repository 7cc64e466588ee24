// The game-server stand-in's replies for chat, friends, rank and the head icon (not the real server's
// code): a chat line goes to who is on its channel, the player lists and boards are the accounts the
// stand-in knows, the chosen head icon is stored as asked. Mail (DealMail), friend requests
// (FriendAddFriendApply, FriendApply, FriendProcessApply, FriendBlackList, FriendEnergy) and the
// download and share rewards (GainDownloadReward, GainShareReward) are decided by the server's rules:
// they get no reply and stay logged with their arguments.
using System;
using System.Collections.Generic;
using TLProtocol.Data;

namespace GameServer.Replies
{
    static class Social
    {
        // ChatDataMgr.GetServerChannel: 3 is a private line, to its target.
        const sbyte PRIVATE_CHANNEL = 3;

        /// <summary>
        /// The player as the lists show a player: online, or offline since now.
        /// </summary>
        static GlobalPlayerBriefProperty _Brief(Session session)
        {
            return new GlobalPlayerBriefProperty
            {
                PlayerID = session.PlayerID,
                Name = session.Value("PlayerName", string.Empty),
                Level = (uint)session.Int("Level"),
                ServantTemplateID = (uint)session.Int("Avartar"),
                VIP = (byte)session.Int("VIPLevel"),
                OffLineTime = session.Client.Connected ? 0 : DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 10,
            };
        }

        // The chat window's send (UIChatMainComp): the line, as OnChat, to the sender and to every
        // player online on the channel (a private line: to its target).
        [Reply("ReqChat")]
        static void ReqChat(PlayerCall call)
        {
            ulong target = call.Arg<ulong>(0);
            sbyte channel = call.Arg<sbyte>(1);
            var line = new ChatProperty
            {
                SendTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 10,
                Channel = channel,
                TargetID = (long)target,
                Sender = _Brief(call.Session),
                Content = call.Arg<string>(2),
                GuildName = string.Empty,
            };
            var lines = new List<ChatProperty> { line };
            foreach (Session other in call.Session.Known())
                if (other.Client.Connected && (other.Account == call.Session.Account || channel != PRIVATE_CHANNEL || other.PlayerID == target))
                    other.Exec("OnChat", lines);
        }

        // Friends' recommended (1) and nearby (2) players: the other accounts the stand-in knows.
        [Reply("FriendFriendList")]
        static void FriendFriendList(PlayerCall call)
        {
            var players = new List<FriendBaseProperty>();
            foreach (Session other in call.Session.Known())
                if (other.Account != call.Session.Account)
                    players.Add(new FriendBaseProperty { Info = _Brief(other), GuildName = string.Empty });
            call.Exec("OnFriendListReply", players);
        }

        // A board (RankType) from its begin: the accounts the stand-in knows, by the value the board
        // names. The stand-in holds the level and each account's 7v7 score (its SevenBattle line); the
        // other values (power, arena, strength, ladder, beasts) are the server's to work out, and are 0 here.
        [Reply("ReqRankInfo")]
        static void ReqRankInfo(PlayerCall call)
        {
            sbyte type = call.Arg<sbyte>(0);
            short begin = call.Arg<short>(1);
            bool seven = type == (sbyte)RankType.RANK_SEVEN_BATTLE_TIAN || type == (sbyte)RankType.RANK_SEVEN_BATTLE_DI;
            Func<Session, int> value = s => type == (sbyte)RankType.RANK_LEVEL ? s.Int("Level")
                : seven ? Modes.Parse<SevenBattleDetail>(s.Value("SevenBattle", string.Empty)).SelfRankValue : 0;
            var known = Ranked(call.Session, value);
            short self = (short)(known.FindIndex(s => s.Account == call.Session.Account) + 1);
            if (type == (sbyte)RankType.RANK_HERO)
            {
                // The heroes' power is the server's to work out: no hero is ranked.
                call.Exec("OnHeroRankInfo", new HeroRankList { RankType = type, Begin = begin, List = new List<HeroRank>() });
                return;
            }
            if (type == (sbyte)RankType.RANK_BEAST)
            {
                var beasts = new List<PlayerBeastRank>();
                foreach (Session s in known)
                    beasts.Add(new PlayerBeastRank { Info = _Base(s), Value = value(s), BeastList = new List<DominateBeastProperty>() });
                call.Exec("OnPlayerBeastRankInfo", new PlayerBeastRankList { RankType = type, AllRank = (short)beasts.Count, Begin = begin, List = beasts, SelfRank = self });
                return;
            }
            if (seven)
            {
                // The 7v7 sky and ground boards (Player.OnGlobalPlayerRank).
                var ranks = new List<GlobalPlayerRank>();
                foreach (Session s in known)
                    ranks.Add(new GlobalPlayerRank { Info = new GlobalPlayerInfo { Info = _Base(s), ServerName = string.Empty }, Value = value(s), Append = string.Empty });
                call.Exec("OnGlobalPlayerRank", new GlobalPlayerRankList
                {
                    RankType = type, AllRank = (short)ranks.Count, Begin = begin, List = ranks, SelfRank = self, SelfValue = value(call.Session),
                });
                return;
            }
            var players = Ranks(known, value);
            call.Exec("OnPlayerRankInfo", new PlayerRankList
            {
                RankType = type, AllRank = (short)players.Count, Begin = begin, List = players, SelfRank = self, SelfValue = value(call.Session),
            });
        }

        /// <summary>
        /// The accounts the stand-in knows, by a board's value, highest first.
        /// </summary>
        internal static List<Session> Ranked(Session session, Func<Session, int> value)
        {
            var known = session.Known();
            known.Sort((l, r) => value(r).CompareTo(value(l)));
            return known;
        }

        /// <summary>
        /// A board's rows: the accounts in their rank order (Ranked), each with its value.
        /// </summary>
        internal static List<PlayerRank> Ranks(List<Session> ranked, Func<Session, int> value)
        {
            var players = new List<PlayerRank>();
            foreach (Session s in ranked)
                players.Add(new PlayerRank { Info = _Base(s), Value = value(s) });
            return players;
        }

        static PlayerBasePorperty _Base(Session session)
        {
            return new PlayerBasePorperty
            {
                PlayerID = (long)session.PlayerID,
                PlayerName = session.Value("PlayerName", string.Empty),
                Level = session.Int("Level"),
                VipLv = (short)session.Int("VIPLevel"),
                GuildName = string.Empty,
                HeroList = new List<HeroBaseProperty>(),
            };
        }

        // The head icon chosen in WND_ChangePlayerIcon (the hero's ID).
        [Reply("SetAvatar")]
        static void SetAvatar(PlayerCall call)
        {
            call.Store("Avartar", (int)call.Arg<uint>(0));
        }
    }
}
