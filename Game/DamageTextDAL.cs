/*
 * Forwards combat feedback to the DamageTextWnd singleton, choosing the font style from the kind
 * of event. The Enemy normal and critical methods use white and yellow, the Hero ones NormalRed
 * and CriticalRed, and the cures NormalGreen and CriticalGreen. Skill text and skill failure tips
 * use NORMAL, while immunity and absorb notices use BuffText. PlayDamageEffect is the one path
 * that shows an image effect instead of text. Nothing is stored apart from the lazily created
 * instance, so the methods can be called in any order.
 */
using UnityEngine;

public class DamageTextDAL
{
    #region Constructor：构造函数

    public DamageTextDAL()
    {

    } 

    #endregion Constructor：构造函数

    #region Singleton：单态

    /// <summary>
    /// Created on the first read of Instance; the public constructor can still make other
    /// instances, which behave the same because there is no state.
    /// </summary>
    private static DamageTextDAL _mInstance = null;
    
    public static DamageTextDAL Instance
    {
        get
        {
            if (_mInstance == null) 
            {
                _mInstance = new DamageTextDAL();
            }
            
            return _mInstance;
        }
    }
        
    #endregion Singleton：单态

    #region public：公共函数

    /// <summary>
    /// 在玩家身上播放战斗文字特效
    /// </summary>
    /// <param name="pos">战斗特效播放位置</param>
    public void PlayEnemyNormalDamageText(Vector3 pos, int damage)
    {
        
        // The amount goes through as an int, unformatted.
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.WHITE,pos,damage);
    }

    /// <summary>
    /// 播放战斗特效暴击伤害
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="damage"></param>
    public void PlayEnemyCriticalHitDamageText(Vector3 pos, int damage)
    {
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.YELLOW, pos, damage);
    }

    /// <summary>
    /// 在怪物身上播放战斗文字特效
    /// </summary>
    /// <param name="pos">战斗特效播放位置</param>
    public void PlayHeroNormalDamageText(Vector3 pos, int damage)
    {
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NormalRed, pos, damage);
    }

    /// <summary>
    /// 播放英雄暴击红色伤害
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="damage"></param>
    public void PlayHeroCriticalHitDamageText(Vector3 pos, int damage)
    {
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.CriticalRed, pos, damage);
    }

    /// <summary>
    /// 播放英雄的普通战斗飘血特效
    /// </summary>
    public void PlayNormalCureText(Vector3 pos, int damage)
    {
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NormalGreen, pos, damage);
    }

    /// <summary>
    /// 播放英雄暴击绿色血量
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="damage"></param>
    public void PlayCriticalCureText(Vector3 pos, int damage)
    {
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.CriticalGreen, pos, damage);
    }

    /// <summary>
    /// 播放伤害效果
    /// </summary>
    /// <param name="pos">播放位置</param>
    /// <param name="type">播放类型</param>
    public void PlayDamageEffect(Vector3 pos, DamageTextWnd.EffectStyle type)
    {
        DamageTextWnd.Instance.PlayImageEffect(pos, type);
    }

    /// <summary>
    /// 播放技能飘字
    /// </summary>
    public void PlaySkillText(Vector3 pos, string text, GameObject objPos = null)
    {
        // objPos is passed through as given, null by default.
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NORMAL, pos, text, objPos);
    }

    /// <summary>
    /// 播放技能失败文字提示
    /// </summary>
    /// <param name="pos">位置</param>
    /// <param name="text">文字</param>
    public void PlaySkillFailTips(Vector3 pos, string text)
    {
        // Same call as PlaySkillText, with objPos fixed to null.
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NORMAL, pos, text, null);
    }

    //播放免疫buff提示
    public void PlayImmunityText(Vector3 pos)
    {
        // Text entry 185 is fetched from UICommon on every call, so it follows whatever that
        // lookup returns at the time.
        string immunityText = UICommon.GetTextName(185);
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.BuffText, pos, immunityText, null);
    }
    //播放吸收提示
    public void PlayAbSorbText(Vector3 pos,int num)
    {
        string immunityText = UICommon.GetTextName(184);
        // Entry 184 is used as a format template: any {0} in it is replaced by num, so a template
        // ending in {0} with num 30 ends in 30.
        immunityText = string.Format(immunityText, num);
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.BuffText, pos, immunityText, null);
    }
    #endregion public：公共函数
}
