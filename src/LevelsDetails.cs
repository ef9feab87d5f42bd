using UnityEngine;

/// <summary>
/// One level as GameplayScreensHandler reads it; ObjectiveText and TaskVehicles hold one entry a
/// task, the vehicle given by its GameObject name.
/// </summary>
[System.Serializable]
public class LevelsDetails
{
    public GameObject LevelObj;
    public string[] ObjectiveText;
    public string[] TaskVehicles;
    public GameObject ParkingArea;
    public GameObject[] Rocks;
}
