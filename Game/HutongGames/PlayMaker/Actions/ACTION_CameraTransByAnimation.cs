/*
 * A PlayMaker state action that plays a named animation clip on the target object at a set speed
 * and waits for it to stop. On enter it finds the target and its Animation component and starts
 * the clip. Each late update checks the animation, and once nothing is playing it zeroes the
 * object's local position and sends the finish event. On exit it zeroes the position again and
 * stops the animation.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory(ActionCategory.PhysicsRigidBody)]
    [Tooltip("Camera Trans By Animation")]
    public class ACTION_CameraTransByAnimation : FsmStateAction
    {
        [RequiredField]
        public FsmOwnerDefault m_pGameObject;

        public string m_strAnimationName = "CamrTran1";
        public float m_fAnimationSpeed = 1.0f;
        public FsmEvent m_pfinishEvent;
        

        GameObject m_objTransAniObj = null;
        /// <summary>
        /// While this is null, late update does nothing, so a missing target or Animation component
        /// means the finish event is never sent.
        /// </summary>
        Animation m_pAnimation = null;

        public override void Reset()
        {
            OnSelfReset();
        }

        public override void OnEnter()
        {
            OnSelfEnter();
        }

        public override void OnUpdate()
        {
        }

        public override void OnLateUpdate()
        {
            OnSelfLateUpdate();
        }

        public override void OnExit()
        {
            if (null != m_objTransAniObj)
            {
                // Also resets the position when the state is left before the clip ends.
                m_objTransAniObj.transform.localPosition = new Vector3(0f, 0f, 0f);
            }
            

            if (null == m_pAnimation)
            {
                return;
            }

            m_pAnimation.Stop();
        }

        void OnSelfReset()
        {
            m_pGameObject = null;
            m_pfinishEvent = null;
        }

        void OnSelfEnter()
        {
            m_objTransAniObj = Fsm.GetOwnerDefaultTarget(m_pGameObject);
            if (null == m_objTransAniObj)
            {
                return;
            }

            m_pAnimation = m_objTransAniObj.GetComponent<Animation>();
            if (null == m_pAnimation)
            {
                return;
            }

            // The clip is not restarted here, but m_pAnimation stays set, so late update waits for
            // whatever is already playing to end.
            if (m_pAnimation.isPlaying == true)
            {
                return;
            }

            // The speed is set before Play so it takes effect from the first frame; 2.0 plays the
            // clip at twice its normal rate.
            m_pAnimation.GetComponent<Animation>()[m_strAnimationName].speed = m_fAnimationSpeed;
            m_pAnimation.Play(m_strAnimationName);
        }

        void OnSelfLateUpdate()
        {
            if (null == m_pAnimation)
            {
                return;
            }

            if (m_pAnimation.isPlaying == false)
            {
                m_objTransAniObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                Fsm.Event(m_pfinishEvent);
            }
        }
    }
}
