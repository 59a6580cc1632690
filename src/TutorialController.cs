/*
 * Pages through TutorialMessages with Next and Previous buttons. Previous is hidden on the first
 * page and Next on the last, where the title and Skip button change to a ready prompt with an OK
 * label. Stepping back restores the title and Skip look saved in Awake.
 */
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;

public class TutorialController : MonoBehaviour
{
    [Multiline]
    public string[] TutorialMessages;
    private int currentMessage;
    private GameObject nextButton;
    private GameObject previousButton;
    private GameObject skipButton;
    private Text tutorialTitle;
    private Text tutorialMessage;

    private Text skipButtonText;
    private Image skipButtonImage;
    /// <summary>
    /// Saved so PreviousMessage can undo the last-page styling.
    /// </summary>
    private Color originalSkipButtonColor;
    private string originalSkipButtonText;

    private string originalTitleText;

    private void Awake()
    {
        nextButton = transform.FindChild("NextBtn").gameObject;
        previousButton = transform.FindChild("PreviousBtn").gameObject;
        previousButton.SetActive(false);
        skipButton = transform.Find("SkipBtn").gameObject;
        tutorialTitle = transform.FindChild("TitleText").GetComponent<Text>();
        originalTitleText = tutorialTitle.text;
        tutorialMessage = transform.FindChild("DescriptionText").GetComponent<Text>();

        skipButtonText = skipButton.GetComponentInChildren<Text>();
        originalSkipButtonColor = skipButtonText.color;
        originalSkipButtonText = skipButtonText.text;
        skipButtonImage = skipButton.GetComponent<Image>();
    }

    private void Start()
    {
        // Needs at least one message; index 0 is shown first.
        tutorialMessage.text = TutorialMessages[currentMessage];
    }

    public void NextMessage()
    {
        Debug.Log("NextMessage");
        // With three messages, from index 1 this moves to 2, which equals Length - 1, so Next is
        // hidden and Skip becomes OK; with a single message the first press hides Next without
        // moving.
        if (currentMessage + 1 < TutorialMessages.Length)
        {
            currentMessage++;
            tutorialMessage.text = TutorialMessages[currentMessage];
        }

        if(!previousButton.activeSelf & currentMessage > 0)
        {
            previousButton.SetActive(true);
        }

        if(currentMessage == TutorialMessages.Length-1)
        {
            nextButton.SetActive(false);
            ChangeSkipButton("ARE YOU READY TO START?", "OK", true, Color.white);
        }
    }

    public void PreviousMessage()
    {
        if(currentMessage - 1 >= 0)
        {
            currentMessage--;
            tutorialMessage.text = TutorialMessages[currentMessage];
        }

        // Restores only when Next was hidden by reaching the last page and the index is now before
        // it.
        if(!nextButton.activeSelf & currentMessage < TutorialMessages.Length-1)
        {
            nextButton.SetActive(true);
            ChangeSkipButton(originalTitleText, originalSkipButtonText, false, originalSkipButtonColor);
        }

        if(currentMessage == 0)
        {
            previousButton.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the tutorial title as well as the Skip button's label, color and background image.
    /// </summary>
    private void ChangeSkipButton(string titleText, string buttonText, bool activateButtonImage, Color textColor)
    {
        tutorialTitle.text = titleText;
        skipButtonText.text = buttonText;
        skipButtonText.color = textColor;
        skipButtonImage.enabled = activateButtonImage;
    }
}
