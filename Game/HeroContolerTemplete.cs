/*
 * Shows a hero or monster model beside a story dialog line. A caller gets the component with Get
 * and calls AddReference to cache the LPoint and RPoint anchors and clear any old model. It then
 * calls SetData with a talk ID for each line. SetData looks up the talk row, loads the prefab
 * named in the hero or monster table and parents it to the anchor for the speaker's side. It
 * places, scales, layers and animates the model from the DialogUIData row keyed by the same
 * template ID, keeping only one model, in _pet, at a time.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 剧情展示中的英雄组件
/// </summary>
public class HeroContolerTemplete : BaseSubPanelComp
{
    private GameObject _leftAnchor;

    private GameObject _rightAnchor;

    private GameObject _player;

    private GameObject _pet;

    private Animator _animator;

    UITweenScale _serialTweenL = new UITweenScale(); 

    UITweenScale _serialTweenR = new UITweenScale(); 

    /// <summary>
    /// Returns the existing component on go and adds one only if none is there, so repeated calls
    /// reuse the same instance.
    /// </summary>
    public static HeroContolerTemplete Get(GameObject go)
    {
        HeroContolerTemplete comp = go.transform.GetComponent<HeroContolerTemplete>();
        if (comp == null)
        {
            comp = go.AddComponent<HeroContolerTemplete>();
        }

        return comp;
    }

    public override void AddReference()
    {
        base.AddReference();
        _leftAnchor = transform.Find("LPoint").gameObject;
        _rightAnchor = transform.Find("RPoint").gameObject;
        // Destroying here lets AddReference double as a reset; the dialog component calls it again
        // to clear the model when its list is empty or finished.
        _DestroyPlayerObj();
        _initTween();
    }

    public void SetData(int talkID)
    {
        var dialogData = ViSealedDB<TalkBasicStruct>.GetData(talkID);
        _ChangeModel(dialogData);
    }

    private void _ChangeModel(TalkBasicStruct talkStruct)
    {
        // The previous model is destroyed before the lookup, so a missing hero or monster row
        // below leaves the slot empty instead of showing the old speaker.
        if (_pet != null)
        {
            GameObject.Destroy(_pet);
        }

        // HeroType 1 reads HeroStruct; any other value reads MonsterBasic, both keyed by
        // HeroTemplete.
        if (talkStruct.HeroType == 1)
        {
            var heroData = ViSealedDB<HeroStruct>.GetData(talkStruct.HeroTemplete);
            if (heroData == null)
            { 
                return;
            }
            _pet = _GetPlay (heroData.PrefabName);
        }
        else
        {
            var monsterData = ViSealedDB<MonsterBasic>.GetData(talkStruct.HeroTemplete);
            if (monsterData == null)
            {
                return;
            }
            _pet = _GetPlay (monsterData.PrefabName);
        }

        // sideSign mirrors the placement for the right side. For example, UIPOSX 120 and Angle 30 on
        // the left become -120 and -30 on the right.
        int sideSign;
        if (talkStruct.Side == 1)
        {
            _pet.transform.parent = _leftAnchor.transform;
            sideSign = 1;
        }
        else
        {
            _pet.transform.parent = _rightAnchor.transform;
            sideSign = -1;
        }
        _pet.gameObject.SetActive (true);
        _animator = _pet.GetComponent<Animator>();

        var dialogData = ViSealedXMLHashDB<DialogUIData, DialogUIDataCollect>.Data(talkStruct.HeroTemplete);
        _pet.transform.localPosition = new Vector3(dialogData.UIPOSX * sideSign, dialogData.UIPOSY, dialogData.UIPOSZ);
        _pet.transform.localRotation = Quaternion.Euler(0, dialogData.Angle * sideSign, 0);
        _pet.transform.localScale = Vector3.one * dialogData.Scale;

        // Puts the model and all its children on this component's layer so it renders with the
        // rest of this UI.
        SeLayerRecursively(_pet, gameObject.layer);
        // AlwaysAnimate keeps the animator running even when its renderers are not considered
        // visible.
        _animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        PlayAnimator(dialogData.Motion);
        _initTween();
    }

    void _initTween()
    {
    }

    private GameObject _GetPlay(string name)
    {
        GameObject go = ResourceMoudle.LoadGameObject (name, ResType.T_NPC);
        return go;
    }
    /// <summary>
    /// Depth-first recursion sets obj and every descendant to value.
    /// </summary>
    private void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform tf = obj.transform.GetChild(i);
            SeLayerRecursively(tf.gameObject, value);
        }
    }
    private void _SetModelLayer()
    {
        if (_player != null)
        {
            // The returned array includes _player's own transform, so the root is set to layer 0
            // as well.
            Transform[] children = _player.GetComponentsInChildren<Transform>();
            foreach (Transform tf in children)
            {
                tf.gameObject.layer = 0;
            }
        }
    }


    private void _DestroyPlayerObj()
    {
        if (_pet != null)
        {
            GameObject.Destroy(_pet);
        }

        if (_player != null)
        {
            GameObject.Destroy(_player);
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="str"></param>
    public void PlayAnimator(string str)
    {
        // Does nothing until a model has been built, because _animator is only assigned in
        // _ChangeModel.
        if (_animator != null)
        {
            _animator.Play(str);
        }
    }

    /// <summary>
    /// Coroutine that waits animLength seconds, then blends into the Show state over 0.2 seconds.
    /// </summary>
    IEnumerator PlayIdle(Animator anim,float animLength)
    {
        yield return new WaitForSeconds(animLength);
        if(_animator!=null)
            _animator.CrossFade("Show", 0.2f);
    }
} 
