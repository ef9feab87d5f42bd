/*
 * Waits for the intro animation plus a 0.2 s margin, 1.2 s with the defaults, then loads
 * SceneToLoad directly.
 */
using UnityEngine;

public class MASHStartLoading : MonoBehaviour
{
    public string SceneToLoad = "MainMenu";
    public float AnimationTime = 1f;
    
    void Start()
    {
        Invoke("StartLoading",AnimationTime + 0.2f);
    }

    void StartLoading()
    {
        Application.LoadLevel(SceneToLoad);

    }

	// Update is called once per frame
	void Update()
	{
	}
}
