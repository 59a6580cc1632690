/*
 * Shows the sticker objects only while the hazard is Fixed; they start hidden and every other
 * state hides them again.
 */
using Assets.Scripts.Enums;
using UnityEngine;

namespace Assets.Scripts
{
    public class GeneralFurnitureHazardBehaviour : HazardBehaviour
    {

        public GameObject[] stickers;

        private void Start()
        {
            SetStickerState(false);
        }

        public override void PostSetHazardState(HazardState state)
        {
            SetStickerState(state == HazardState.Fixed);
        }

        private void SetStickerState(bool active)
        {
            foreach (var sticker in stickers)
            {
                sticker.SetActive(active);
            }
        }
    }
}
