/*
 * Fires heroes' special skills automatically during a battle, on a schedule read from a config
 * string. A Start method picks the timing string for the battle mode, parses it into two lists of
 * delays in seconds, and builds releaser lists for the enemy side and, in arena, the local side.
 * StartAutoRelease must come after it, since it reads those lists to schedule start calls. Each
 * start call cancels and restarts a once-per-second loop that picks one living releaser by weight
 * and fires its skill. The first delay list belongs to whichever side goes first: in arena the
 * stronger side, with ties going to self, and otherwise the enemy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AutoReleaseAoYiController : MonoBehaviour
{
    public bool enemyAutoRelease;
    private ulong _enemyAutoReleaserId;
    public bool selfAutoRelease;
    private ulong _selfAutoReleaserId;
    private List<AoYiReleaser> _enemyAoYiReleaserList = new List<AoYiReleaser>();
    private List<AoYiReleaser> _selfAoYiReleaserList = new List<AoYiReleaser>();
    private bool _selfFirst;
    private List<int> _releaseTime1 = new List<int>();
    private List<int> _releaseTime2 = new List<int>();

    void Start()
    {
    }

    void Update()
    {
    }

    public void StartArenaAutoRelease()
    {
        // Self goes first when its group power is at least the enemy's, so a tie favours self.
        _selfFirst = AttributeControler.Instance.GetGroupPower(LocalPlayerControler.Instance.battleSelfGroup.HeroInfo) >=
                     AttributeControler.Instance.GetGroupPower(LocalPlayerControler.Instance.battleEnemyGroup.HeroInfo);
        _SetTime(ConstValue.ArenaAoYiTime.Value);

        _StartEnemyAutoRelease();
        _StartSelfAutoRelease();
    }

    public void StartSevenArenaAutoRelease()
    {
        // Only the enemy list is built in this mode; the self list stays as it was, empty unless
        // an earlier arena start filled it.
        _selfFirst = false;

        // BattleType 0, 1 and 2 select the 1v1, 2v2 and 4v4 timings; any other value falls back to
        // the 1v1 timing.
        switch (UIDataMgr.Ins.UISevenVSSevenDataMgr.BattleType)
        {
            case 0:
                _SetTime(ConstValue.SevenAoYiTime1v1.Value);
                break;
            case 1:
                _SetTime(ConstValue.SevenAoYiTime2v2.Value);
                break;
            case 2:
                _SetTime(ConstValue.SevenAoYiTime4v4.Value);
                break;
            default:
                _SetTime(ConstValue.SevenAoYiTime1v1.Value);
                break;
        }

        _StartEnemyAutoRelease();
    }

    public void StartExpeditionAutoRelease()
    {
        _selfFirst = false;
        _SetTime(ConstValue.ExpeditionAoYiTime.Value);

        _StartEnemyAutoRelease();
    }

    /// <summary>
    /// Parses "a,b,...|c,d,..." into _releaseTime1 (before the bar) and _releaseTime2 (after it),
    /// dropping entries that are not integers. For example "10,20|15" gives [10, 20] and [15]. With
    /// no bar, _releaseTime2 is not reassigned and keeps its earlier contents.
    /// </summary>
    private void _SetTime(string str)
    {
        string[] strArray = str.Split('|');

        string[] time1Strs = strArray[0].Split(',');
        _releaseTime1 = new List<int>();
        for (int i = 0; i < time1Strs.Length; i++)
        {
            int releaseTime;
            if (Int32.TryParse(time1Strs[i], out releaseTime))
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
                if (Int32.TryParse(time2Strs[i], out releaseTime))
                {
                    _releaseTime2.Add(releaseTime);
                }
            }
        }
    }

    /// <summary>
    /// A releaser may fire only while its battle entity still exists and has HP above zero.
    /// </summary>
    private bool _CheckEnableRelease(AoYiReleaser releaser)
    {
        GameBattleEntity battleEntity = GameEntityManager.Get(releaser.controller.ID);
        if (battleEntity == null)
        {
            return false;
        }

        if (battleEntity.GetHP() <= 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Builds a releaser from the character's hero template: its special skill and its
    /// HeroAoYiRelease weight. Returns null when either the character or the template is not found,
    /// and callers then skip that id.
    /// </summary>
    private AoYiReleaser _GetAoYiReleaser(ulong id)
    {
        iCharacterControllerBaseInterface controller = cCharacterManager.GetCharacterInAllGroup(id);
        if (controller != null)
        {
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.GetData(controller.TemplateID);
            if (heroStruct != null)
            {
                SpellStruct3 data = heroStruct.SpecialSkill.Data;

                return new AoYiReleaser()
                {
                    controller = controller,
                    aoYi = data,
                    weight = heroStruct.HeroAoYiRelease
                };
            }
        }

        return null;
    }

    private void _StartEnemyAutoRelease()
    {
        enemyAutoRelease = true;
        _enemyAoYiReleaserList = new List<AoYiReleaser>();
        for (int i = 0; i < LocalPlayerControler.Instance.enemyInfo.Count; i++)
        {
            ulong enemyId = (ulong)LocalPlayerControler.Instance.enemyInfo[i].ID;
            AoYiReleaser releaser = _GetAoYiReleaser(enemyId);
            if (releaser != null)
            {
                // The skill is registered on the enemy entity here, before it can be fired; the
                // self list built below does not do this.
                releaser.controller.Entity.BattleEntityAddSkill(releaser.aoYi.ID);
                _enemyAoYiReleaserList.Add(releaser);
            }
        }
    }

    /// <summary>
    /// Stops only the repeating loop; start calls still pending from StartAutoRelease will restart
    /// it when their delay ends.
    /// </summary>
    public void EnemyCancelInvoke()
    {
        CancelInvoke("_EnemyAutoRelease");
    }

    private void _EnemyStartAutoRelease()
    {
        // Cancelling first keeps at most one loop running when several scheduled delays restart
        // it.
        CancelInvoke("_EnemyAutoRelease");
        InvokeRepeating("_EnemyAutoRelease", 0.0f, 1.0f);
    }

    /// <summary>
    /// Each tick works out again which enemy releasers are alive and the sum of their weights, then
    /// fires at most one skill.
    /// </summary>
    private void _EnemyAutoRelease()
    {
        int weight = 0;
        List<AoYiReleaser> enableReleaser = new List<AoYiReleaser>();
        for (int i = 0; i < _enemyAoYiReleaserList.Count; i++)
        {
            if (_CheckEnableRelease(_enemyAoYiReleaserList[i]))
            {
                enableReleaser.Add(_enemyAoYiReleaserList[i]);
                weight += _enemyAoYiReleaserList[i].weight;
            }
        }

        if (enableReleaser.Count == 0)
        {
            return;
        }

        // When all weights are zero, one living releaser is chosen uniformly and fired without
        // checking its skill type.
        if (weight == 0)
        {
            int index = UnityEngine.Random.Range(0, enableReleaser.Count);
            enableReleaser[index].controller.FiredSpecialSkill_Command(enableReleaser[index].aoYi.ID,
                SkillControllerContextManager.DistributeSkillUniqueID(),
                0, Vector3.zero, null);
        }
        else
        {
            // Random.Range with ints excludes the upper bound, so random lies in 1..weight.
            // Weights 3 and 5 give a total of 8; random 4 passes the first entry (sum 3) and picks
            // the second (sum 8).
            int random = UnityEngine.Random.Range(1, weight + 1);
            int sum = 0;
            for (int i = 0; i < enableReleaser.Count; i++)
            {
                sum += enableReleaser[i].weight;
                if (sum >= random)
                {
                    // A chosen entry whose skill type is not 1000 is passed over. Since later sums
                    // also reach random, the next entry with type 1000 fires instead, and nothing
                    // fires if there is no such entry.
                    if (enableReleaser[i].aoYi.SkillType == 1000)
                    {
                        enableReleaser[i].controller.FiredSpecialSkill_Command(enableReleaser[i].aoYi.ID,
                            SkillControllerContextManager.DistributeSkillUniqueID(),
                            0, Vector3.zero, null);
                        break;
                    }
                }
            }
        }
    }

    private void _StartSelfAutoRelease()
    {
        selfAutoRelease = true;
        _selfAoYiReleaserList = new List<AoYiReleaser>();
        // TryGetList hands back the container's own list, which is only read here.
        List<ulong> sevantsLit = new List<ulong>();
        BattlePetContainer.Instance.TryGetList(ref sevantsLit);
        for (int i = 0; i < sevantsLit.Count; i++)
        {
            ulong servantId = sevantsLit[i];
            AoYiReleaser releaser = _GetAoYiReleaser(servantId);
            if (releaser != null)
            {
                _selfAoYiReleaserList.Add(releaser);
            }
        }
    }

    public void SelfCancelInvoke()
    {
        CancelInvoke("_SelfAutoRelease");
    }

    private void _SelfStartAutoRelease()
    {
        CancelInvoke("_SelfAutoRelease");
        InvokeRepeating("_SelfAutoRelease", 0.0f, 1.0f);
    }

    /// <summary>
    /// Same weighted choice as _EnemyAutoRelease, over the local side's releasers.
    /// </summary>
    private void _SelfAutoRelease()
    {
        int weight = 0;
        List<AoYiReleaser> enableReleaser = new List<AoYiReleaser>();
        for (int i = 0; i < _selfAoYiReleaserList.Count; i++)
        {
            if (_CheckEnableRelease(_selfAoYiReleaserList[i]))
            {
                enableReleaser.Add(_selfAoYiReleaserList[i]);
                weight += _selfAoYiReleaserList[i].weight;
            }
        }

        if (enableReleaser.Count == 0)
        {
            return;
        }

        if (weight == 0)
        {
            int index = UnityEngine.Random.Range(0, enableReleaser.Count);
            enableReleaser[index].controller.FiredSpecialSkill_Command(enableReleaser[index].aoYi.ID,
                SkillControllerContextManager.DistributeSkillUniqueID(),
                0, Vector3.zero, null);
        }
        else
        {
            int random = UnityEngine.Random.Range(1, weight + 1);
            int sum = 0;
            for (int i = 0; i < enableReleaser.Count; i++)
            {
                sum += enableReleaser[i].weight;
                if (sum >= random)
                {
                    if (enableReleaser[i].aoYi.SkillType == 1000)
                    {
                        enableReleaser[i].controller.FiredSpecialSkill_Command(enableReleaser[i].aoYi.ID,
                            SkillControllerContextManager.DistributeSkillUniqueID(),
                            0, Vector3.zero, null);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Schedules one start call per delay. Each one restarts the one-second loop, so a side's
    /// delays set when its releases begin again, not how many skills fire. With _selfFirst set,
    /// self uses the first delay list and the enemy the second; otherwise the two swap.
    /// </summary>
    public void StartAutoRelease()
    {
        int count;
        if (_selfFirst)
        {
            count = _releaseTime1.Count;
            for (int i = 0; i < count; i++)
            {
                Invoke("_SelfStartAutoRelease", (float)_releaseTime1[i]);
            }

            count = _releaseTime2.Count;
            for (int i = 0; i < count; i++)
            {
                Invoke("_EnemyStartAutoRelease", (float)_releaseTime2[i]);
            }
        }
        else
        {
            count = _releaseTime1.Count;
            for (int i = 0; i < count; i++)
            {
                Invoke("_EnemyStartAutoRelease", (float)_releaseTime1[i]);
            }

            count = _releaseTime2.Count;
            for (int i = 0; i < count; i++)
            {
                Invoke("_SelfStartAutoRelease", (float)_releaseTime2[i]);
            }
        }
    }

    /// <summary>
    /// Pairs a character controller with its special skill data and the weight used in the random
    /// pick.
    /// </summary>
    private class AoYiReleaser
    {
        public iCharacterControllerBaseInterface controller;
        public SpellStruct3 aoYi;
        public int weight;
    }
}
