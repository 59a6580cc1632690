/*
 * Boiler reaction to state changes: every state shows the hazard panel and its button, except
 * Broken, which hides both and shows the carbon monoxide panel instead.
 */
using UnityEngine;
using Assets.Scripts;
using Assets.Scripts.Enums;

namespace Assets.Scripts
{
    public class BoilerHazard : HazardBehaviour
    {

        public GameObject CarbonMonoxidePanel;
        public GameObject HazardPanel;
        public GameObject HazardPanelButton;


        public override void PostSetHazardState(HazardState state)
        {
            HazardPanel.SetActive(true);
            HazardPanelButton.SetActive(true);
            CarbonMonoxidePanel.SetActive(false);
            if (state == HazardState.Broken)
            {
                HazardPanel.SetActive(false);
                HazardPanelButton.SetActive(false);
                CarbonMonoxidePanel.SetActive(true);
            }
        }

    }
}
