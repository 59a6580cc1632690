/*
 * Bullseye size animations through ScaleHelper: a pulse between 0.1 and 0.12 from Start, a 0.1 s
 * grow from zero in Appear, and an instant snap to maximum, since a zero-length lerp ends at its
 * target.
 */
using Assets.Scripts.Enums;
using Assets.Scripts.Helpers;
using UnityEngine;

namespace Assets.Scripts.Helpers
{
    [RequireComponent(typeof(ScaleHelper))]
    public class BullseyeScale : MonoBehaviour
    {
        public float MinimumScale = .1f;
        public float MaximumScale = .12f;

        private void Start()
        {
            GetComponent<ScaleHelper>().InitiateScalePingPong(MinimumScale, MaximumScale, 0.1f);
        }

        public void Appear()
        {
            GetComponent<ScaleHelper>().InitiateScaleLerp(0, MaximumScale, 0.1f);
        }

        public void ToMaximumScale()
        {
            GetComponent<ScaleHelper>().InitiateScaleLerp(MaximumScale, MaximumScale, 0f);
        }
    }
}
