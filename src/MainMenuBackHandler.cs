/*
 * Makes the Escape key, which is Android's back button in Unity, toggle an exit dialog. The first
 * press instantiates the ExitDialogue prefab, and the next press destroys that instance and sets
 * Time.timeScale back to 1.
 */
using UnityEngine;

public class MainMenuBackHandler : MonoBehaviour
{
    public GameObject ExitDialogue;

    GameObject ExitDialogueInstance;

    // Use this for initialization
    void Start()
    {

    }
    public void GameExitButtonPressed()
    {
        Debug.Log("Instantiating Exit Dialogue");

        ExitDialogueInstance = Instantiate(ExitDialogue);
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("Escape Button Pressed");

              // The tracked instance is what separates open from closed; once it is destroyed the
              // reference tests null again.
              if (ExitDialogueInstance != null)
              {
                 Time.timeScale = 1;
                 Destroy(ExitDialogueInstance);
                Debug.Log("Destroy Exit Dialogue");
              }
              else
              {
                  GameExitButtonPressed();
              }

     
        }
    }
}
