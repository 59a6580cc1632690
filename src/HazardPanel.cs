/*
 * Side panel for the selected hazard: Open fills its title and description and rewires the two
 * buttons so Consequences breaks that hazard and Fix fixes it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.UI
{
    public class HazardPanel : MonoBehaviour
    {
        private Button consequencesButton;
        private Button fixButton;
        private Text titleText;
        private Text descriptionText;

        private void Awake()
        {
            consequencesButton = transform.FindChild("ConsequencesButton").GetComponent<Button>();
            fixButton = transform.FindChild("FixButton").GetComponent<Button>();
            titleText = transform.FindChild("TitleText").GetComponent<Text>();
            descriptionText = transform.FindChild("DescriptionText").GetComponent<Text>();
        }

        public void Open(HazardController hazardController)
        {
            titleText.text = hazardController.Title;
            descriptionText.text = hazardController.Description;

            // Dropping the previous hazard's listener first keeps one click from changing two
            // hazards.
            consequencesButton.onClick.RemoveAllListeners();
            consequencesButton.onClick.AddListener(() =>
            {
                hazardController.SetHazardState("Broken");
            });

            fixButton.onClick.RemoveAllListeners();
            fixButton.onClick.AddListener(() =>
            {
                hazardController.SetHazardState("Fixed");
            });

            // Fix stays disabled and greyed until the hazard is fixed or its Broken model is
            // showing, so consequences come first; Open never re-enables it, ResetFixButton does.
            if (!hazardController.HazardFixed && !hazardController.brokenInstance.activeSelf)
            {
                fixButton.enabled = false;
                fixButton.image.color = new Color(.5f, .5f, .5f, .5f);
            }
        }

        public void ResetFixButton()
        {
            fixButton.enabled = true;
            fixButton.image.color = new Color(1, 1, 1, 1);
        }
    }
}
