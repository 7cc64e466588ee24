/*
 * Plays full-screen battle effects on a child overlay named "AlphaCross". On Start it collects
 * that child's HayBattleSenceEffect components into a map keyed by effect name, has each call
 * CloseCurSenceEffect when it finishes, disables them and hides the overlay. ShowSenceEffectByName
 * then swaps the current effect for the named one, and closing disables it and hides the overlay
 * again.
 */
using System.Collections.Generic;
using UnityEngine;

public class HayBattleCompMgr : MonoBehaviour
{
    private GameObject m_objRoot;

    private GameObject m_objAlpha;

    private bool m_bIsInit = false;

    private Dictionary<string, HayBattleSenceEffect> m_MapBattlesenceEffect;

    private HayBattleSenceEffect m_pCurBattleSenceEffect;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    void Init()
    {
        m_objRoot = this.gameObject;

        if (null == m_MapBattlesenceEffect)
        {
            m_MapBattlesenceEffect = new Dictionary<string, HayBattleSenceEffect>();
        }

        if (null == m_MapBattlesenceEffect || null == m_objRoot)
            return;

        // Expects a child named "AlphaCross"; without it, reading gameObject from the null result
        // throws.
        m_objAlpha = m_objRoot.transform.FindChild("AlphaCross").gameObject;

        HayBattleSenceEffect[] BattleSenceEffects = m_objAlpha.GetComponents<HayBattleSenceEffect>();

        for (int i = 0; i < BattleSenceEffects.Length; ++i)
        {
            HayBattleSenceEffect pBaseBattleSenceEffect = BattleSenceEffects[i] as HayBattleSenceEffect;

            if (null != pBaseBattleSenceEffect)
            {
                // Dictionary.Add throws if a second effect has the same name.
                m_MapBattlesenceEffect.Add(pBaseBattleSenceEffect.GetEffectName(), pBaseBattleSenceEffect);

                pBaseBattleSenceEffect.SetOnFinished(CloseCurSenceEffect);

                pBaseBattleSenceEffect.SetEnable(false);
            }
        }

        if (m_objAlpha.activeInHierarchy)
        {
            m_objAlpha.SetActive(false);
        }

        m_bIsInit = true;
    }

    public void ShowSenceEffectByName(string strEffectName)
    {
        // Calls made before Start has run Init do nothing.
        if (!m_bIsInit)
            return;

        if (null == m_MapBattlesenceEffect)
        {
            Init();
        }

        // An unknown name leaves the current effect as it is.
        HayBattleSenceEffect pNewBattleSenceEffect;
        if (!m_MapBattlesenceEffect.TryGetValue(strEffectName, out pNewBattleSenceEffect))
            return;

        if (null == pNewBattleSenceEffect)
            return;


        // Stops the previous effect and hides the overlay before reactivating it, so the new
        // effect starts fresh from its first frame.
        CloseCurSenceEffect();
        m_pCurBattleSenceEffect = pNewBattleSenceEffect;

        if (!m_objAlpha.activeInHierarchy)
        {
            m_objAlpha.SetActive(true);
        }

        m_pCurBattleSenceEffect.ResetToBeginning();
        m_pCurBattleSenceEffect.PlayForward();

    }

    public void CloseCurSenceEffect()
    {
        if (!m_bIsInit)
            return;

        if (null != m_pCurBattleSenceEffect)
            m_pCurBattleSenceEffect.SetEnable(false);

        m_objAlpha.SetActive(false);
    }

    /// <summary>
    /// On first activation OnEnable runs before Start, while m_bIsInit is still false, so this
    /// close only acts on later re-enables.
    /// </summary>
    void OnEnable()
    {
        CloseCurSenceEffect();
    }

    void OnDestroy()
    {
        CloseCurSenceEffect();
    }

    void OnDisable()
    {
        CloseCurSenceEffect();
    }
}
