/*
 * Hub between the game and its panels: it opens and closes the hazard panel, keeps the global
 * panel hidden while one is open, and relays room texts to the global panel. Opening marks the
 * hazard active in AppController; closing clears it and sends the camera back, which can end the
 * game.
 */
using UnityEngine;

namespace Assets.Scripts.UI
{
    public class UIController : MonoBehaviour
    {
        public HazardPanel HazardPanel;
        public GlobalPanel GlobalPanel;
        public GameObject CongratzPanel;
        public GameObject HazardPanelButton;

        private AppController appController;
        [HideInInspector]
        public bool UiOut;

        private void Awake()
        {
            appController = FindObjectOfType<AppController>();
            // Hidden at start; AppController shows it once every hazard is fixed.
            CongratzPanel.SetActive(false);
        }

        private void Update()
        {
            // Slides the hazard panel toward x = 19.3% of screen width when out or -19.3% when in,
            // e.g. 193 or -193 on a 1000-pixel-wide screen, easing by deltaTime × 5 each frame.
            if (HazardPanel.transform.position.x < Screen.width * .193 && UiOut)
            {
                HazardPanel.transform.position = Vector3.Lerp(HazardPanel.transform.position,
                    new Vector3((float)(Screen.width * .193), HazardPanel.transform.position.y, HazardPanel.transform.position.z),
                    Time.deltaTime * 5);
            }
            else if (HazardPanel.transform.position.x > -(Screen.width * .193) && !UiOut)
            {
                HazardPanel.transform.position = Vector3.Lerp(HazardPanel.transform.position,
                    new Vector3((float)(-(Screen.width * .193)), HazardPanel.transform.position.y, HazardPanel.transform.position.z),
                    Time.deltaTime * 5);
            }
        }

        public void OpenHazardPanel(HazardController hazardController)
        {
            GlobalPanel.gameObject.SetActive(false);
            UiOut = true;
            HazardPanel.Open(hazardController);
            appController.SetActiveHazard(hazardController);
            HazardPanelButton.SetActive(true);
        }

        public void CloseHazardPanel()
        {
            GlobalPanel.gameObject.SetActive(true);
            UiOut = false;
            appController.SetActiveHazard(null);
            appController.MoveCamera();
        }

        public void UpdateRoomTitleText(string text)
        {
            GlobalPanel.UpdateRoomTitleText(text);
        }

        public void UpdateDiscoveredHazardsText(string text)
        {
            GlobalPanel.UpdateDiscoveredHazardsText(text);
        }
    }
}
