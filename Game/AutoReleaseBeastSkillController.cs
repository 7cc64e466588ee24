/*
 * Fires spirit beast skills for both sides at scheduled delays read from a config string. Start
 * parses the delays. StartSelfAutoRelease and StartEnemyAutoRelease collect each side's beast
 * skills and star totals, and they must run before StartAutoRelease, which schedules one release
 * per skill up to the number of delays. The side with more beast stars uses the first delay list,
 * and each scheduled release takes the next skill from the front of its side's queue.
 */
using System.Collections.Generic;
using UnityEngine;

public class AutoReleaseBeastSkillController : MonoBehaviour
{
    public bool enemyAutoRelease;
    private int _enemyBeastStars;
    private List<KeyValuePair<ulong, int>> _enemyBeastSkills = new List<KeyValuePair<ulong, int>>();
    public bool selfAutoRelease;
    private int _selfBeastStars;
    private List<KeyValuePair<ulong, int>> _selfBeastSkills = new List<KeyValuePair<ulong, int>>();
    private List<int> _releaseTime1 = new List<int>();
    private List<int> _releaseTime2 = new List<int>();

    void Start()
    {
        // Uses the same "a,b|c,d" format as the other timing strings: the part before the bar
        // fills _releaseTime1 and the part after fills _releaseTime2, skipping entries that are
        // not integers.
        string[] strArray = ConstValue.MonsterTime.Value.Split('|');

        string[] time1Strs = strArray[0].Split(',');
        _releaseTime1 = new List<int>();
        for (int i = 0; i < time1Strs.Length; i++)
        {
            int releaseTime;
            if (int.TryParse(time1Strs[i], out releaseTime))
            {
                _releaseTime1.Add(releaseTime);
            }
        }

        if (strArray.Length > 1)
        {
            string[] time2Strs = strArray[1].Split(',');
            _releaseTime2 = new List<int>();
            for (int i = 0; i < time2Strs.Length; i++)
            {
                int releaseTime;
                if (int.TryParse(time2Strs[i], out releaseTime))
                {
                    _releaseTime2.Add(releaseTime);
                }
            }
        }
    }

    /// <summary>
    /// Self is the group whose PlayerID equals the local player's; enemy is the first group whose
    /// PlayerID differs.
    /// </summary>
    private List<KeyValuePair<ulong, int>> _GetBeastSkills(bool self)
    {
        List<BattleBeast> beasts;

        if (self)
        {
            BattleGroupStruct battleGroup =
                LocalPlayerControler.Instance.BattleSpaceInfo.HeroGroupList.Find(
                    battleGroup2 => battleGroup2.PlayerID == (long)Player.LocalPlayerID);

            beasts = battleGroup.HeroInfo.BeastSkill;
        }
        else
        {
            BattleGroupStruct battleGroup =
                LocalPlayerControler.Instance.BattleSpaceInfo.HeroGroupList.Find(
                    battleGroup2 => battleGroup2.PlayerID != (long)Player.LocalPlayerID);
            beasts = battleGroup.HeroInfo.BeastSkill;
        }

        List<System.Collections.Generic.KeyValuePair<ulong, int>> skillList =
            new List<System.Collections.Generic.KeyValuePair<ulong, int>>();
        if (beasts != null && beasts.Count > 0)
        {
            for (int i = 0; i < beasts.Count; ++i)
            {
                DominateBeastSkillData data =
                    UIDataMgr.Ins.BeastBusinessData.GetBeastSkillByStar(beasts[i].BeastID, beasts[i].Star);
                // Beasts without skill data for their star level add neither stars nor a skill.
                // Stars are added onto the running totals, which are not reset here.
                if (data != null)
                {
                    if (self)
                    {
                        _selfBeastStars += beasts[i].Star;
                    }
                    else
                    {
                        _enemyBeastStars += beasts[i].Star;
                    }

                    // Each pair holds the beast's Index, later used to look up its character, and
                    // its skill id.
                    skillList.Add(new System.Collections.Generic.KeyValuePair<ulong, int>(beasts[i].Index, data.BeastSkill));
                }
            }
        }

        return skillList;
    }

    public void StartEnemyAutoRelease()
    {
        enemyAutoRelease = true;
        _enemyBeastSkills = _GetBeastSkills(false);
    }

    public void StartSelfAutoRelease()
    {
        selfAutoRelease = true;
        _selfBeastSkills = _GetBeastSkills(true);
    }

    public void StartAutoRelease()
    {
        // Ties go to self, which then uses the first delay list.
        if (_selfBeastStars >= _enemyBeastStars)
        {
            // Taking the smaller count means every scheduled release has a queued skill to take.
            // With 3 skills and delays [5, 10], only two fire, at 5 and 10 seconds.
            int count = Mathf.Min(_selfBeastSkills.Count, _releaseTime1.Count);
            for (int i = 0; i < count; i++)
            {
                Invoke("_SelfAutoRelease", (float) _releaseTime1[i]);
            }

            count = Mathf.Min(_enemyBeastSkills.Count, _releaseTime2.Count);
            for (int i = 0; i < count; i++)
            {
                Invoke("_EnemyAutoRelease", (float) _releaseTime2[i]);
            }
        }
        else
        {
            int count = Mathf.Min(_enemyBeastSkills.Count, _releaseTime1.Count);
            for (int i = 0; i < count; i++)
            {
                Invoke("_EnemyAutoRelease", (float) _releaseTime1[i]);
            }

            count = Mathf.Min(_selfBeastSkills.Count, _releaseTime2.Count);
            for (int i = 0; i < count; i++)
            {
                Invoke("_SelfAutoRelease", (float) _releaseTime2[i]);
            }
        }
    }

    /// <summary>
    /// Consumes the head of the queue, so skills fire in the order they were collected. The head is
    /// removed even when the spell is not found or is not of type 2000, which uses up that release.
    /// </summary>
    private void _EnemyAutoRelease()
    {
        KeyValuePair<ulong, int> beastSkillInfo = _enemyBeastSkills[0];

        SpellStruct3 skillData = ViSealedDB<SpellStruct3>.Data(beastSkillInfo.Value);
        if (skillData != null)
        {
            if (skillData.SkillType == 2000)
            {
                iCharacterControllerBaseInterface controller =
                    cCharacterManager.GetCharacterInAllGroup(beastSkillInfo.Key);
                controller.FiredSpiritBeastSkill_Command(skillData.ID,
                    SkillControllerContextManager.DistributeSkillUniqueID(), 0, Vector3.zero, null);
            }
        }

        _enemyBeastSkills.RemoveAt(0);
    }

    /// <summary>
    /// Same as _EnemyAutoRelease, over the local side's queue.
    /// </summary>
    private void _SelfAutoRelease()
    {
        KeyValuePair<ulong, int> beastSkillInfo = _selfBeastSkills[0];

        SpellStruct3 skillData = ViSealedDB<SpellStruct3>.Data(beastSkillInfo.Value);
        if (skillData != null)
        {
            if (skillData.SkillType == 2000)
            {
                iCharacterControllerBaseInterface controller =
                    cCharacterManager.GetCharacterInAllGroup(beastSkillInfo.Key);

                controller.FiredSpiritBeastSkill_Command(skillData.ID,
                    SkillControllerContextManager.DistributeSkillUniqueID(), 0, Vector3.zero, null);
            }
        }

        _selfBeastSkills.RemoveAt(0);
    }
}
