/*
 * Controls the congratulations panel's two pages: Awake finds the child texts and buttons and
 * shows only Next; NextPanel replaces the text with NextTitle and NextMessage and swaps Next for
 * Replay and Quit.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts;

public class EndGameController : MonoBehaviour
{
    public string NextTitle;
    [Multiline]
    public string NextMessage;
    Text congratzTitleText;
    Text congratzMessageText;

    GameObject NextButton;
    GameObject StayButton;
    GameObject ReplayButton;
    GameObject QuitButton;

    AppController appController;
    
    private void Awake()
    {
        appController = FindObjectOfType<AppController>();
        congratzTitleText = transform.FindChild("TitleText").GetComponent<Text>();
        congratzMessageText = transform.FindChild("DescriptionText").GetComponent<Text>();

        NextButton = transform.FindChild("NextBtn").gameObject;
        ReplayButton = transform.FindChild("ReplayBtn").gameObject;
        QuitButton = transform.FindChild("QuitBtn").gameObject;

        SetButtonState(false);
    }

    public void NextPanel()
    {
        congratzTitleText.text = NextTitle;
        congratzMessageText.text = NextMessage;
        SetButtonState(true);
    }

    private void SetButtonState(bool state)
    {
        NextButton.SetActive(!state);
        ReplayButton.SetActive(state);
        QuitButton.SetActive(state);
    }

    /// <summary>
    /// Lets AppController skip its all-fixed check, so the panel is not reopened each time the
    /// camera returns.
    /// </summary>
    public void StayInGame()
    {
        appController.StayingInGame = true;
    }
}
