// Stand-in for Xft weapon trails (XWeaponTrail): the component keeps whether its trail is running
// and its width, as the character controllers and the trail action set them; it draws nothing.
using UnityEngine;

namespace Xft
{
    public class XWeaponTrail : MonoBehaviour
    {
        public float TrailWidth;

        public bool IsTrailing { get; private set; }

        public void StartTrail()
        {
            IsTrailing = true;
        }

        public void StopTrail()
        {
            IsTrailing = false;
        }
    }
}
