/*
 * Places a hero model under this object as the main-city avatar and plays its intro once the main
 * window is showing. ChangeAvatar replaces any earlier model with the prefab named by the hero
 * table row for avatarId, and the caller arms NeedPlayAnimation. Update waits for the main window
 * to be shown, then starts ShowAvatar once per arming. ShowAvatar plays the enter clip and
 * afterwards returns to the show clip.
 */
using UnityEngine;
using System.Collections;

public class MainCityAvatarComponent : MonoBehaviour
{

	private string prefabName;
	public string enterAnimatorName;
	public string showAnimatorName;
	public Vector3 scale;
	public Vector3 position;
	public int avatarId;

	private GameObject avatarObj;
	private Animator animator;
	
	private bool NeedPlayAnimation = true;
	// Use this for initialization
	void Awake ()
	{
		if (null != Player.LocalPlayer)
		{
			ChangeAvatar();
			NeedPlayAnimation = true;
		}

	}
	
	
	private void _OnCallBack(uint eventID, ViReceiveDataNode node, object oldValue)
	{
		ChangeAvatar();
		NeedPlayAnimation = true;
	}
	
	private void ChangeAvatar()
	{
		HeroStruct heroData = ViSealedDB<HeroStruct>.Data(avatarId);
		if (null != avatarObj)
		{
			GameObject.Destroy( avatarObj );
		}
		
		prefabName = heroData.PrefabName;
	
		avatarObj = ResourceMoudle.LoadGameObject( prefabName, ResType.T_NPC );
		if (null != avatarObj)
		{
			avatarObj.SetActive(true);
			avatarObj.transform.parent = this.transform;
			avatarObj.transform.localPosition = position;
			// ShowAngle is divided by 100 before it is used as degrees, so a value of 18000 turns
			// the model 180 degrees about the vertical axis.
			avatarObj.transform.localRotation = Quaternion.Euler( 0f, heroData.ShowAngle / 100f, 0f);
				// A zero scale field keeps the prefab's own scale.
				if(scale != Vector3.zero){
				avatarObj.transform.localScale = scale;
			}
			animator =  avatarObj.transform.GetComponent<Animator>();
             animator.cullingMode =  AnimatorCullingMode.AlwaysAnimate;
	    	animator.Play(showAnimatorName);
	    	
			// The root and every skinned mesh, inactive ones included, go to the hero layer;
			// afterwards the HitedAgent child is moved to the pick layer instead.
			avatarObj.layer = UnityLayerAndTags.mUnityLayer_Hero_LayerIndex;
			
			var skins = avatarObj.GetComponentsInChildren<SkinnedMeshRenderer>(true);
			foreach (var s in skins)
			{
				s.transform.gameObject.layer = UnityLayerAndTags.mUnityLayer_Hero_LayerIndex;
			}

			var hideAgent = avatarObj.GetComponentInChildren<HitedAgent>();
			if (hideAgent)
			{
				hideAgent.gameObject.layer = UnityLayerAndTags.mUnityLayer_Player_pick_LayerIndex;
			}
		} else
		{
			HayUtil.Debug.LogError("资源加载失败::::::::::::::::::::::error::::::::::::::::::" + prefabName);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		//当前窗口管理器中，主界面已经加载而且显示
		if (null != AllWndInstance.Instance.MainWndInstance
			&& null != AllWndInstance.Instance.MainWndInstance.Comp
			&& AllWndInstance.Instance.MainWndInstance.Comp.IsShow ()
			&& NeedPlayAnimation)
		{
			// The flag is cleared before the coroutine starts, so the intro runs once per arming
			// instead of every frame.
			NeedPlayAnimation = false;
			StartCoroutine (ShowAvatar ());
		}

	}
	
	IEnumerator ShowAvatar ()
	{
		// The wait is the length of the enter clip, so the show clip resumes just as the enter
		// clip ends.
		float animLength = cCharacterManager.GetAnimationLenght (prefabName, enterAnimatorName);
		if (null != animator)
		{
			animator.Play (enterAnimatorName);
		}
		
		yield return new WaitForSeconds (animLength);
		
		if (null != animator)
		{
			animator.Play (showAnimatorName);
		}
		yield return null;
	}
}
