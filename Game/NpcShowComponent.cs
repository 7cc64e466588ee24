/*
 * Plays a configured animator state at Start and on each call to play, and applies the scale only
 * when a non-zero one is set.
 */
using UnityEngine;

public class NpcShowComponent : MonoBehaviour
{
	public string animatorName;
	public Vector3 scale;
	
	public Animator animator;

	// Use this for initialization
	void Awake ()
	{
		animator = transform.GetComponent<Animator>();
    
	}
	
	// Use this for initialization
	void Start () {
    	animator.Play(animatorName);
    	if(scale != Vector3.zero){
			transform.localScale = scale;
		}
    }
    
    public void play(){
    	animator.Play(animatorName);
    }
}
