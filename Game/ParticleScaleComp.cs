/*
 * Scales a particle effect by setting the object's local scale uniformly and multiplying each
 * child particle system's start size, plus its renderer's length and velocity scales, by the same
 * factor. SetScaleParam first re-reads the current values into initialSizes and then writes the
 * scaled values back. The list holds one slot per system, plus two more for each system that has a
 * renderer, in GetComponentsInChildren order.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticleScaleComp : MonoBehaviour
{
    //大小
    public float ScaleSize = 1.0f;
    /// <summary>
    /// 粒子涉及值得初值
    /// </summary>
    List<float> initialSizes = new List<float>();
    //设置大小
    public void SetScaleParam(float scale)
    {
        // The values are re-read on every call, so calls compound. Calling SetScaleParam(2) twice
        // turns a start size of 1 into 4, while localScale ends at 2.
        InitScale();
        ScaleSize = scale;
        //修改
        this.gameObject.transform.localScale = new Vector3(ScaleSize, ScaleSize, ScaleSize);

        int i = 0;
        ParticleSystem[] systems = this.gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem system in systems)
        {
            // The multiplier is the scale itself, so a scale of 1 keeps the initial sizes.
            system.startSize = initialSizes[i++] * ScaleSize;

            ParticleSystemRenderer renderer = system.GetComponent<ParticleSystemRenderer>();
            if (renderer)
            {
                // The index advances in the same order InitScale added values, so each system
                // reads its own start-size, length and velocity slots. This holds only if the
                // child systems have not changed since InitScale ran.
                renderer.lengthScale = initialSizes[i++] * ScaleSize;
                renderer.velocityScale = initialSizes[i++] * ScaleSize;
            }
        }
    }

    //初始化当前大小
    private void InitScale()
    {
        initialSizes.Clear();

        ParticleSystem[] systems = this.gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem system in systems)
        {
            initialSizes.Add(system.startSize);

            ParticleSystemRenderer renderer = system.GetComponent<ParticleSystemRenderer>();
            if (renderer)
            {
                initialSizes.Add(renderer.lengthScale);
                initialSizes.Add(renderer.velocityScale);
            }
        }
    }
}
