/*
 * Switches a level-select entry between locked and unlocked. Whichever of a Button and a Toggle
 * exist on the same object lose or regain interactivity, and the Lock overlay is shown or hidden
 * to match. Lock must be assigned, because both methods call SetActive on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionButton : MonoBehaviour
{
    public GameObject Lock;
    Text t;
    // Use this for initialization
    void Start()
    {


    }
    public void LockButton()
    {
        if (gameObject.GetComponent<Button>() != null)
        {
            gameObject.GetComponent<Button>().interactable = false;
        }
        if (gameObject.GetComponent<Toggle>() != null)
        {
            gameObject.GetComponent<Toggle>().interactable = false;
        }
        Lock.SetActive(true);
    }
    public void UnlockButton()
    {
        if (gameObject.GetComponent<Button>() != null)
        {
            gameObject.GetComponent<Button>().interactable = true;
        }
        if (gameObject.GetComponent<Toggle>() != null)
        {
            gameObject.GetComponent<Toggle>().interactable = true;
        }
        Lock.SetActive(false);
    }





    // Update is called once per frame
    void Update()
    {

    }

}
