/*
 * Freezes the scene animator at a fixed point of its MainCamera state and shares that animator and
 * its normalized time with UIMainComponent.
 */
using UnityEngine;

public class MainSceneAnimatorComponent : MonoBehaviour
{
    private Animator animator;

    public int startSceneFrame = 213;
    public int totalSceneFrame = 336;

    // Use this for initialization
    void Awake()
    {
        animator = transform.GetComponent<Animator>();
        animator.enabled = true;
        animator.speed = 0;
        // With the default values, 213 / 336 gives about 0.634 of the clip.
        float percent = (float)startSceneFrame / (float)totalSceneFrame;
        animator.Play("MainCamera", 0, percent);
        UIMainComponent.animator = animator;
        UIMainComponent.animatorTime = percent;
    }

    // Use this for initialization
    void Start()
    {

    }
}
