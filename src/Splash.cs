using UnityEngine;
using UnityEngine.SceneManagement;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Shows the splash for three seconds before loading Scene01.
        Invoke("LoadMainLevel", 3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void LoadMainLevel()
    {
        SceneManager.LoadScene("Scene01");
    }
}
