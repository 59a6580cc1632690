/*
 * Start button handler: shows the sponsor logo, then loads the next scene in build order.
 */
using UnityEngine;
using Assets.Scripts.Helpers;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadScene : MonoBehaviour
{
    public Sprite SponsorSprite;
    public Image LogoImage;

    void Awake()
    {

    }

    public void StartGame()
    {
        LogoImage.sprite = SponsorSprite;
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
