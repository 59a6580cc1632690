/*
 * Room title and discovered-count display; UIController forwards text to it, hides it while a
 * hazard panel is open and shows it again on close.
 */
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI
{
    public class GlobalPanel : MonoBehaviour
    {
        Text roomTitleText;
        Text discoveredHazardsText;
        private bool showTutorial = true;

        private void Awake()
        {
            roomTitleText = transform.FindChild("RoomTitleText").GetComponent<Text>();
            discoveredHazardsText = transform.FindChild("DiscoveredHazardsText").GetComponent<Text>();
        }

        public void UpdateRoomTitleText(string text)
        {
            roomTitleText.text = text;
            // The first title update, made for the starting room, also hides the panel once.
            if(showTutorial)
            {
                showTutorial = false;
                gameObject.SetActive(false);
            }
        }

        public void UpdateDiscoveredHazardsText(string text)
        {
            discoveredHazardsText.text = text;
        }
    }
}
