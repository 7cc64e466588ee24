/*
 * Two actions switch an ice look on or off for a dummy character by writing a float shader
 * property on its materials. Both take the target from EffectObject, activate it if it is
 * inactive, and walk every Renderer beneath it. They differ only in writing EnableIceEffectValue
 * or DisableIceEffectValue. The property name and both values come from HitedColorEffect, and
 * materials that lack that property are skipped.
 */
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class MovieEnableDummyCharacterIceEffect : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Effect Object")]
        public FsmGameObject EffectObject;

        public override void OnEnter()
        {
            //如果输入EffectObject为none
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            //如果输入EffectObject无效
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }

            GameObject obj = EffectObject.Value;

            if (obj == null)
            {
                Finish();
            }

            // The object is activated before the walk, so an inactive target becomes visible as a
            // side effect of this action.
            if (obj.activeSelf == false)
            {
                obj.SetActive(true);
            }

            // Passing true includes renderers on inactive children as well.
            Renderer[] renders = obj.gameObject.GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < renders.Length; i++)
            {
                Material[] mats = renders[i].materials;
                if (mats.Length > 0)
                {
                    for (int j = 0; j < mats.Length; j++)
                    {

                        // HasProperty guards SetFloat, so shaders without the ice keyword are left
                        // untouched; the mats.Length check above only skips renderers that have no
                        // materials.
                        if (mats[j].HasProperty(HitedColorEffect.IceEffectPropertyKeyWord))
                        {
                            mats[j].SetFloat(HitedColorEffect.IceEffectPropertyKeyWord, HitedColorEffect.EnableIceEffectValue);
                        }
                    }
                }

            }

            Finish();
        }

    }

    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class MovieDisableDummyCharacterIceEffect : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Effect Object")]
        public FsmGameObject EffectObject;

        public override void OnEnter()
        {
            //如果输入EffectObject为none
            if (EffectObject.IsNone)
            {
                Finish();
                return;
            }
            //如果输入EffectObject无效
            if (EffectObject.Value == null)
            {
                Finish();
                return;
            }

            GameObject obj = EffectObject.Value;

            if (obj == null)
            {
                Finish();
            }

            if (obj.activeSelf == false)
            {
                obj.SetActive(true);
            }

            Renderer[] renders = obj.gameObject.GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < renders.Length; i++)
            {
                Material[] mats = renders[i].materials;
                if (mats.Length > 0)
                {
                    for (int j = 0; j < mats.Length; j++)
                    {

                        if (mats[j].HasProperty(HitedColorEffect.IceEffectPropertyKeyWord))
                        {
                            // A renderer with several materials gets the value on each material
                            // that has the property.
                            mats[j].SetFloat(HitedColorEffect.IceEffectPropertyKeyWord, HitedColorEffect.DisableIceEffectValue);
                        }
                    }
                }

            }
            Finish();
        }
    }
}
