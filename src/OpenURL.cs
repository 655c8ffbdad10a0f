/*
 * Opens the URL passed in, such as from a UI event.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class OpenURL : MonoBehaviour {

	public void OpenTab (string URL)
	{
		Application.OpenURL (URL);
	}
}
