/*
 * Opens the given link through Application.OpenURL, e.g. from a button.
 */
using UnityEngine;

public class URLOpenor : MonoBehaviour {

	public void OpenUrl(string UrlLink) {
		Application.OpenURL(UrlLink);
	}
}
