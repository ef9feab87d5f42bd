/*
 * Copies Unity's per-device persistent data folder into PPath once, in Start.
 */
using UnityEngine;

public class PersistanceStoragePath : MonoBehaviour
{
    public string PPath;

    void Start()
    {
        PPath = Application.persistentDataPath;
    }

    void Update()
    {
    }
}
