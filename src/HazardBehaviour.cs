/*
 * Base for hazard reactions; HazardController broadcasts PostSetHazardState after setting a state,
 * and this default only logs it.
 */
using Assets.Scripts.Enums;
using Assets.Scripts.Helpers;
using UnityEngine;

namespace Assets.Scripts
{
    public abstract class HazardBehaviour : MonoBehaviour
    {
        public virtual void PostSetHazardState(HazardState state)
        {
            Debug.Log(string.Format("{0} hazard state set to {1}", gameObject.name, state));
        }
    }
}
