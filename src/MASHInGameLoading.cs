using UnityEngine;

public class MASHInGameLoading : MonoBehaviour
{
	void Start()
	{
		// Loads whatever scene name MASHApplication.LoadLevel last saved.
		Application.LoadLevel(PlayerPrefs.GetString("MASHSceneToLoadName"));
	}

	// Update is called once per frame
	void Update()
	{
	}
}
