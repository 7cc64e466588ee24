// Stand-in for Unity's standard image effects (UnityStandardAssets.ImageEffects): the bases that
// the blur agents derive from and MotionBlur, keeping the settings the camera code sets; they
// render nothing. Their enums are the first commit's (ImageEffectEnums.cs).
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class PostEffectsBase : MonoBehaviour
    {
    }

    public class ImageEffectBase : MonoBehaviour
    {
    }

    public class MotionBlur : ImageEffectBase
    {
        public float blurAmount = 0.8f;
        public bool extraBlur;
    }
}
