// The game-server stand-in's replies for the sky-monster match (not the real server's code). The match
// puts the player at once into a room of one (RoomPart) against the boss its settings name; the hero
// and the state the person picks in the line-up are stored in the room as asked and sent back as the
// member's change; once the member is ready the room's address and token go out (OnRoomIP), and the
// room enters the space its settings name with the picked hero. The roll after the battle has nothing
// to roll for (the stand-in drops nothing): it is told as over, with no winner and nothing to buy.
using System;
using System.Collections.Generic;
using System.Reflection;
using TLProtocol.Data;

namespace GameServer.Replies
{
    static class SkyMonster
    {
        // The boss's index in the space: one no hero ID of player.txt takes (10010 would hand the boss
        // to the client's own AI; any other leaves it to the room, which commands it nothing).
        const ulong BOSS_INDEX = 90001;

        // The sky-monster window's match (UISkyMonsterMainCpt): the group type, single or party.
        [Reply("StartGVEMatch")]
        static void StartGVEMatch(PlayerCall call)
        {
            if (RoomPart.Running == null)
            {
                call.Session.Log("  no room part running: the match stays unanswered");
                return;
            }
            Session session = call.Session;
            var member = new RoomMemberClient
            {
                PlayerID = (long)session.PlayerID,
                ServerID = 1,
                ServerName = string.Empty,
                PlayerName = session.Value("PlayerName", string.Empty),
                State = (sbyte)eSkyMonsterPlayerState.eUnconnect,
                HeroInfo = _Blank(new HeroProperty()),
            };
            var detail = new RoomDetailInfo
            {
                GroupType = call.Arg<sbyte>(0),
                BossID = int.Parse(session.Value("SkyMonsterBossID", "0")),
                List = new List<RoomMemberClient> { member },
            };
            RoomPart.Running.Open(session.PlayerID, detail);
            call.Exec("OnWaitMatchRoom", 0, (sbyte)1);
            call.Exec("OnRoomDetail", detail);
        }

        // The line-up's hero (UISkyMonsterShangZhenComp): the hero of the player's with that template, as
        // player.txt gives it (its learned skill slots too).
        [Reply("ChangeRoomHero")]
        static void ChangeRoomHero(PlayerCall call)
        {
            Room room = _Room(call);
            if (room == null)
                return;
            int template = call.Arg<int>(0);
            foreach (string line in call.Session.Entries("HeroPropertyList"))
            {
                HeroProperty hero = Battle._Hero(line);
                if (hero.TemplateId == template)
                {
                    RoomMemberClient member = room.Member;
                    member.HeroInfo = _Blank(hero);
                    room.Member = member;
                }
            }
            call.Exec("OnRoomMemberChange", (sbyte)0, room.Member);
        }

        // The line-up's confirm of the match and its ready: the member's state; a room of one whose
        // member has just got ready goes into battle.
        [Reply("ChangeRoomState")]
        static void ChangeRoomState(PlayerCall call)
        {
            Room room = _Room(call);
            if (room == null)
                return;
            RoomMemberClient member = room.Member;
            bool wasReady = member.State >= (sbyte)eSkyMonsterPlayerState.eReady;
            member.State = call.Arg<sbyte>(0);
            room.Member = member;
            call.Exec("OnRoomMemberChange", (sbyte)0, member);
            if (wasReady || member.State < (sbyte)eSkyMonsterPlayerState.eReady || member.HeroInfo.TemplateId == 0)
                return;
            string host = call.Session.Value("RoomHost", null);
            if (host == null)
            {
                call.Session.Log("  no RoomHost setting: the room's address stays unsent");
                return;
            }
            room.BossHP = long.Parse(call.Session.Value("SkyMonsterBossHP", "0"));
            room.BossIndex = BOSS_INDEX;
            var group = new BattleGroupStruct
            {
                PlayerID = (long)room.PlayerID,
                HeroInfo = _Blank(new BattleHeroInfo { HeroList = new List<HeroProperty> { member.HeroInfo } }),
                MonsterList = new List<BattleMonster> { new BattleMonster { Index = BOSS_INDEX, TemplateID = room.Detail.BossID } },
            };
            room.Space = new BattleSpaceProperty
            {
                SpaceID = int.Parse(call.Session.Value("SkyMonsterSpaceID", "0")),
                BattleType = (short)IntercationType.BATTLE_GVE,
                Param = room.Detail.GroupType,
                BossHP = room.BossHP,
                // 0: the boss has its MonsterBasic row's values (SkyMonsterBossHP is its MaxHP there).
                MonsterLevel = 0,
                HeroGroupList = new List<BattleGroupStruct> { group },
            };
            call.Exec("OnRoomIP", host, (ushort)RoomPart.Running.Port, room.Token);
        }

        // The battle result's countdown (UIShowBattleResultComponent.OnCountDownRoll): the drop's roll.
        [Reply("ReadyRoll")]
        static void ReadyRoll(PlayerCall call)
        {
            Room room = _Room(call);
            if (room == null)
                return;
            var roll = new RollDetail
            {
                State = 1,
                List = new List<RollPlayer> { new RollPlayer { PlayerID = (long)room.PlayerID } },
            };
            call.Exec("OnRollDetail", _Blank(roll));
        }

        static Room _Room(PlayerCall call)
        {
            Room room = RoomPart.Running != null ? RoomPart.Running.RoomOf(call.Session.PlayerID) : null;
            if (room == null)
                call.Session.Log("  no room for the player");
            return room;
        }

        /// <summary>
        /// The value with every null text and list in it (and in the structs it holds) made empty,
        /// as the game's serializers write them.
        /// </summary>
        static T _Blank<T>(T value)
        {
            return (T)_Fill(value, typeof(T));
        }

        static object _Fill(object value, Type type)
        {
            if (type == typeof(string))
                return value ?? string.Empty;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return value ?? Activator.CreateInstance(type);
            if (!type.IsValueType || type.IsPrimitive || type.IsEnum)
                return value;
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                field.SetValue(value, _Fill(field.GetValue(value), field.FieldType));
            return value;
        }
    }
}
