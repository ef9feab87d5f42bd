/*
 * Runs one gameplay scene. Start hides the result dialogs, shows only the level stored in
 * PlayerPrefs "SelectedLevel" and resets that level's progress keys. It then walks the player
 * through the level's task list, one vehicle per task. PlayerPrefs "Tasks" is the shared task
 * cursor: VehicleActivatorAndTask activates the vehicle named for the current index, shows its
 * objective and arrows, then advances the cursor, and once the list is used up it schedules level
 * completion. Static methods reach the dialogs through Instance, so they must not run before Start
 * has. Pause, complete and fail set Time.timeScale to 0.01, and only Resume, Restart and Home set
 * it back to 1.
 */
using EZCameraShake;
using UnityEngine;
using UnityEngine.UI;

public class GameplayScreensHandler : MonoBehaviour
{
    [Header("GamePlay Screen Dialogues")]
    [Space(7)]
    //Dialogue referrence Variables
    [Tooltip("Pause Dialogue Object/Panel")]
    public GameObject PauseScreen;
    [Tooltip("Game Complete Dialogue Object/Panel")]
    public GameObject GCScreen;
    [Tooltip("Game Fail Dialogue Object/Panel")]
    public GameObject GFScreen;
    /// <summary>
    /// Shown instead of the complete dialog when GiveCardOnLevelComplete is set; unlike the three
    /// dialogs above it has no lookup by name, so it must be assigned for that case.
    /// </summary>
    public GameObject RandomCardScreen;




    /// <summary>
    /// Carries RCC_Camera, DragMouseOrbit, SmoothFollow and CameraShaker; the control methods below
    /// enable and disable these so that one controller drives the camera at a time.
    /// </summary>
    public GameObject MainCamera;



    [Space(10)]
    [Header("Character , Vehicle And Level Objects")]
    [Space(7)]

    [Tooltip("Main Character Third Person Object")]
    public GameObject Character;

    /// <summary>
    /// Matched by GameObject name against the level's TaskVehicles strings, and the names
    /// "Excavator", "Truck", "LevelerRipper", "RockBreaker" and "RCF" choose the control buttons,
    /// so renaming an object changes behaviour. Vehicles with an RCC_CarControllerV3 stay active
    /// and only lose canControl, while the others are deactivated.
    /// </summary>
    [Tooltip("Set All Vehicle in the inspector")]
    public GameObject[] Vehicles;

    /// <summary>
    /// Indexed by SelectedLevel. ObjectiveText is read with the same task index as TaskVehicles, so
    /// it needs at least as many entries.
    /// </summary>
    [Tooltip("Number of Levels object to activate ")]
    public LevelsDetails[] Levels;

    [Space(10)]
    [Header("Character and Vehicle Control Objects")]
    [Space(7)]

    [Tooltip("Main Parent Object of Multiple markers as a Child ")]
    public GameObject[] MarkerPointsObj;

    [Tooltip("Main Parent of Character Control/ Joystick ")]
    public GameObject CharacterControl;

    [Tooltip("Joystick for Excavator Control Part1 From CNJoystick")]
    public GameObject ExcavatorControl1;

    [Tooltip("Joystick for Excavator Control Part2 From CNJoystick")]
    public GameObject ExcavatorControl2;

    [Tooltip("Joystick for Truck Control From CNJoystick")]
    public GameObject TruckControl;

    [Tooltip("Joystick for Leveler and Ripping Control From CNJoystick")]
    public GameObject LevelRipControl;

    [Tooltip("Canvas object of Car Control")]
    public GameObject MoveCarControl;

    [Space(10)]
    [Header("Vehicle Control Buttons")]
    [Space(7)]

    [Tooltip("Excavation Button to Activate controls to Excavator Functionality")]
    public GameObject ExcavationButton;

    [Tooltip("Truck Back Button to Activate controls to Truck Functionality")]
    public GameObject TruckButton;

    [Tooltip("Vehicle Button to Activate controls to Vehicle Movement Functionality")]
    public GameObject MovingVehicleButton;

    [Tooltip("Leveler/Ripping Button to Activate controls to Leveler/Ripper Functionality")]
    public GameObject LevelRiprringButton;

    [Tooltip("ROckBreaker Button to Activate controls to RockBreaker Functionality")]
    public GameObject RockBreakerButton;

    [Tooltip("ROckBreaker Driller Button to drill the Rock/Object")]
    public GameObject RockBreakerDrill;

    [Space(10)]
    public GameObject ExplodeButton;

    /// <summary>
    /// Its position and rotation are copied to the camera rig when the explosion plays.
    /// </summary>
    public GameObject ExplosiveSite;


    public GameObject[] ExplosionParticles;


    public GameObject BigRocksParent;

    public Text TaskText;

    public GameObject ArrowTask;
    public GameObject ArrowVehicle;

    public GameObject TaskImage;

    /// <summary>
    /// Set by CurrentCarCheckAndActivation. The control-panel methods dereference it, so they
    /// assume a task vehicle has already been activated.
    /// </summary>
    GameObject CurrentCharacterOrVehicle;
    /// <summary>
    /// Magnitude, Roughness and FadeOutTime are passed to CameraShaker.ShakeOnce with a fade-in of
    /// 0.
    /// </summary>
    public float Magnitude = 2f;
    public float Roughness = 10f;
    public float FadeOutTime = 5f;

    /// <summary>
    /// Set true by PickMarker and DropMarker; this class never clears or reads them.
    /// </summary>
    public static bool Pick;
    public static bool Drop;


    public static bool ExitVehicle;

    public static bool LevelingEnd;
    public static bool RollingEnd;
    public static bool RippingEnd;

    /// <summary>
    /// True from RockBreakerDrillON until RockBreakerDrillOFF.
    /// </summary>
    public static bool CrusherRotate;
    bool MarkersConfirm, ExcavationConfirm, RippingConfirm, LevelingConfirm, RoadRollerConfirm;
    public bool GiveCardOnLevelComplete;
    /// <summary>
    /// Incremented once per marker drop in TaskChecker and compared for equality with the marker
    /// count. It starts at 0 because every restart reloads the scene and builds a new instance.
    /// </summary>
    int countMarkers;
    public static int DigCount;
    Vector3 offset=new Vector3(0,8.0f,0);

    Vector3 offsetTask = new Vector3(0, 4.0f, 0);
    /// <summary>
    /// Holds the most recently started instance, for the static level-result methods.
    /// </summary>
    public static GameplayScreensHandler Instance = null;


    void Start()
    {
        // Assigned first so that the static result methods and any task triggered later in Start
        // can reach this instance.
        Instance = this;

        // Falls back to finding each dialog by scene object name when it is not assigned in the
        // inspector.
        if (PauseScreen == null)
        {
            PauseScreen = GameObject.Find("PauseScreen");
        }

        if (GCScreen == null)
        {
            GCScreen = GameObject.Find("GameCompleteScreen");
        }

        if (GFScreen == null)
        {
            GFScreen = GameObject.Find("GameFailScreen");
        }



        if (GCScreen != null)
            GCScreen.SetActive(false);

        if (PauseScreen != null)
            PauseScreen.SetActive(false);

        if (GFScreen != null)
            GFScreen.SetActive(false);


        // Every level is turned off, then only the selected one is turned on; a stored
        // SelectedLevel outside the Levels range throws here.
        for (int i = 0; i < Levels.Length; i++)
        {
            Levels[i].LevelObj.SetActive(false);
        }

        Levels[PlayerPrefs.GetInt("SelectedLevel")].LevelObj.SetActive(true);

        // Progress keys are zeroed on every scene load, so a restart begins the level from
        // scratch.
        PlayerPrefs.SetInt("ExcavationTask", 0);
        PlayerPrefs.SetInt("MarkerSet", 0);
        PlayerPrefs.SetInt("LevelingTask", 0);
        PlayerPrefs.SetInt("RippingTask", 0);
        PlayerPrefs.SetInt("RollerTask", 0);

        // Must be reset before DeActiveControl, because that call starts task 0 from this key.
        PlayerPrefs.SetInt("Tasks",0);

        TaskImage.SetActive(true);
        // The objective banner starts visible and slides out after 4 s.
        Invoke("DisableText", 4);
        DeActiveControl();
    }
  
    public void PauseButtonPressed()
    {

        // 0.01 rather than 0 keeps the game ticking at one hundredth speed, so Invoke timers also
        // run a hundred times slower while paused. The time scale is set on every press, but the
        // pause ad is shown only when the screen was not already open.
        Time.timeScale = 0.01f;
        if (PauseScreen.activeSelf == false)
        {
            PauseScreen.SetActive(true);

           
			AdInitializer.ShowGamePausedAdd();
        }



    }

    public void ResumeButtonPressed()
    {

        Time.timeScale = 1;
        if (PauseScreen.activeSelf == true)
        {
            PauseScreen.SetActive(false);
        }

    }

    /// <summary>
    /// Static so it can be called without a reference; it freezes time, then either shows the card
    /// screen and returns, or goes straight to the complete screen. In the card case the complete
    /// screen waits for GiftDidGivenNonStatic.
    /// </summary>
    public static void LevelDidCompleted()     
    {
        Time.timeScale = 0.01f;

         if(Instance.GiveCardOnLevelComplete)
         {
              Instance.RandomCardScreen.SetActive(true);
              return;
         } 

        ShowLevelCompleteScreen();
    }

    public static void ShowLevelCompleteScreen()
    {
        // The guard makes repeated calls no-ops, so the unlock below runs at most once per
        // completion screen.
        if (GameplayScreensHandler.Instance.GCScreen.activeSelf == false)
        {
            int UnlockedLevelsCount = PlayerPrefs.GetInt("UnlockedLevelsCount");
            int currentLevel = PlayerPrefs.GetInt("SelectedLevel");

            int MaxLevels = PlayerPrefs.GetInt("TotalLevels");


            // Unlocks a level only when finishing the highest unlocked one. For example, with
            // UnlockedLevelsCount 3 and TotalLevels 5, finishing level 2 gives 3 == 3 and 3 < 5,
            // so the count becomes 4. Replaying level 0 leaves it at 3, and finishing the last
            // level, 4 with a count of 5, fails 5 < 5.
            if ((currentLevel + 1) == UnlockedLevelsCount)
            {
                if ((currentLevel + 1) < MaxLevels)
                {
                    PlayerPrefs.SetInt("UnlockedLevelsCount", UnlockedLevelsCount + 1);
                }
            }

            GameplayScreensHandler.Instance.GCScreen.SetActive(true);
            AdInitializer.ShowGameCompleteScreenAdd();
        }
    }

    /// <summary>
    /// Instance wrapper so that Invoke and UI events, which need an instance method name, can
    /// trigger the static completion path.
    /// </summary>
    public void LevelDidCompletedNonStatic()
    {


        LevelDidCompleted();

      
    }
    /// <summary>
    /// Closes the card screen and shows the complete screen; time stays at 0.01 from
    /// LevelDidCompleted.
    /// </summary>
    public void GiftDidGivenNonStatic()
    {
        Debug.Log("Gift Did Given Non Static");
        RandomCardScreen.SetActive(false);
        ShowLevelCompleteScreen();
    }

    public void LevelDidFailedNonStatic()
    {


        LevelDidFailed();
    }


    /// <summary>
    /// Guarded like the complete screen, so time is slowed and the fail ad is shown only on the
    /// first call.
    /// </summary>
    public static void LevelDidFailed()
    {
        if (GameplayScreensHandler.Instance.GFScreen.activeSelf == false)
        {
            GameplayScreensHandler.Instance.GFScreen.SetActive(true);
            Time.timeScale = 0.01f;
			AdInitializer.ShowGameFaillScreenAdd();

        }
    }

    public void RestartButtonPressed()
    {

        // Time.timeScale is global and survives scene loads, so it is restored before reloading;
        // the level to play is re-read from PlayerPrefs in the new Start.
        Time.timeScale = 1;
        MASHApplication.LoadLevel("Gameplay");
    }

    public void HomeButtonPressed()
    {
        Time.timeScale = 1;
        MASHApplication.LoadLevel("LevelSelection");
		AdInitializer.ShowBackToMainMenuScreenAdd();

    }

    public void NextLevelButtonPressed()
    {
        int SelectedLevel = PlayerPrefs.GetInt("SelectedLevel");
        int MaxLevels = PlayerPrefs.GetInt("TotalLevels");

        // Advances SelectedLevel unless it is the last level. With TotalLevels 5 and SelectedLevel
        // 4, 4 < 4 fails and the same level reloads. UnlockedLevelsCount is not checked here.
        if (SelectedLevel < (MaxLevels-1))
        {
            PlayerPrefs.SetInt("SelectedLevel", SelectedLevel + 1);
        }

        RestartButtonPressed();

    }

    /// <summary>
    /// Hands the camera from SmoothFollow to the shaker, parents it to the "MainCamFollow" object
    /// and moves that parent onto ExplosiveSite. It then fires every particle, hides the big rocks,
    /// shakes the camera, and starts the next task after 3 s of scaled time.
    /// </summary>
    public void ExplosionButton()
    {
        MainCamera.GetComponent<CameraShaker>().enabled = true;
        MainCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;

        ExplodeButton.SetActive(false);
        MainCamera.transform.parent =GameObject.Find("MainCamFollow").transform;
        MainCamera.transform.parent.position = ExplosiveSite.transform.position;
        MainCamera.transform.parent.rotation = ExplosiveSite.transform.rotation;

        for (int i = 0; i < ExplosionParticles.Length; i++)
        {
            ExplosionParticles[i].SetActive(true);
        }
       
        CameraShaker.Instance.ShakeOnce(Magnitude, Roughness, 0f, FadeOutTime);
        BigRocksParent.SetActive(false);
        Invoke("VehicleActivatorAndTask", 3);
    }

    public void PickMarker()
    {
        Pick = true;
    }

    public void DropMarker()
    {
        Drop = true;

        // The 1.5 s delay lets the drop play out before the count is checked.
        Invoke("TaskChecker", 1.5f);
      
    }

    /// <summary>
    /// Counts one dropped marker; once every marker point of the selected level has one, the next
    /// task starts.
    /// </summary>
    void TaskChecker()
    {
        countMarkers++;

        // Equality means the next task starts exactly once. For example, with 3 marker children
        // the third drop calls VehicleActivatorAndTask, and any fourth drop does nothing.
        if (countMarkers == MarkerPointsObj[PlayerPrefs.GetInt("SelectedLevel")].transform.childCount)
        {
            VehicleActivatorAndTask();
        }
    }



  
    void LateUpdate()
    {
    }

    public void DisableText()
    {
        // The Animator's "Movement" bool drives the banner; false slides it out.
        TaskImage.GetComponent<Animator>().SetBool("Movement",false);
    }

    public void EnableTaskText()
    {
        // Called before VehicleActivatorAndTask increments "Tasks", so it shows the objective of
        // the task that is being started.
        TaskText.text = Levels[PlayerPrefs.GetInt("SelectedLevel")].ObjectiveText[PlayerPrefs.GetInt("Tasks")];
        TaskImage.GetComponent<Animator>().SetBool("Movement", true);
        Invoke("DisableText",3);
    }

    /// <summary>
    /// Replays the banner with its current text unchanged.
    /// </summary>
    public void EnableTextAnim()
    {
        TaskImage.GetComponent<Animator>().SetBool("Movement", true);
        Invoke("DisableText", 3);
    }

    /// <summary>
    /// Swaps the driving panel for the two excavator joysticks and makes the Rigidbody kinematic so
    /// physics does not move the vehicle while digging. It also gives the camera to the mouse
    /// orbit. MoveCarControlActive reverses each of these steps.
    /// </summary>
    public void ExcavatorControl()
    {
        MoveCarControl.SetActive(false);
        ExcavatorControl1.SetActive(true);
        ExcavatorControl2.SetActive(true);
        MovingVehicleButton.SetActive(true);
        ExcavationButton.SetActive(false);
        CurrentCharacterOrVehicle.GetComponent<Rigidbody>().isKinematic = true;

        MainCamera.GetComponent<RCC_Camera>().enabled = false;
        MainCamera.GetComponent<DragMouseOrbit>().enabled = true;
    }

    public void DumpTruckControl()
    {
        MoveCarControl.SetActive(false);
        TruckControl.SetActive(true);
        MovingVehicleButton.SetActive(true);
        TruckButton.SetActive(false);
        CurrentCharacterOrVehicle.GetComponent<Rigidbody>().isKinematic = true;

        MainCamera.GetComponent<RCC_Camera>().enabled = false;
        MainCamera.GetComponent<DragMouseOrbit>().enabled = true;
    }

    /// <summary>
    /// Unlike the other control modes, this one leaves the Rigidbody's isKinematic as it is.
    /// </summary>
    public void LevelRipperControl()
    {
        MoveCarControl.SetActive(false);
        LevelRipControl.SetActive(true);
        MovingVehicleButton.SetActive(true);
        LevelRiprringButton.SetActive(false);

        MainCamera.GetComponent<RCC_Camera>().enabled = false;
        MainCamera.GetComponent<DragMouseOrbit>().enabled = true;
    }

    public void RockBreakerControl()
    {
        MoveCarControl.SetActive(false);
        RockBreakerDrill.SetActive(true);
        MovingVehicleButton.SetActive(true);
        RockBreakerButton.SetActive(false);

        CurrentCharacterOrVehicle.GetComponent<Rigidbody>().isKinematic = true;
        MainCamera.GetComponent<RCC_Camera>().enabled = false;
        MainCamera.GetComponent<DragMouseOrbit>().enabled = true;
    }

    public void RockBreakerDrillON()
    {
        CrusherRotate = true;
    }

    public void RockBreakerDrillOFF()
    {
        CrusherRotate = false;
    }

    /// <summary>
    /// Restores driving by undoing whichever control mode matches the current vehicle's name. A
    /// name that matches none of the four only swaps the panel and button.
    /// </summary>
    public void MoveCarControlActive()
    {
        MoveCarControl.SetActive(true);
        MovingVehicleButton.SetActive(false);

        if (CurrentCharacterOrVehicle.name == "Excavator")
        {
            ExcavatorControl1.SetActive(false);
            ExcavatorControl2.SetActive(false);
            ExcavationButton.SetActive(true);
            MainCamera.GetComponent<RCC_Camera>().enabled = true;
            MainCamera.GetComponent<DragMouseOrbit>().enabled = false;
            CurrentCharacterOrVehicle.GetComponent<Rigidbody>().isKinematic = false;
        }
          if (CurrentCharacterOrVehicle.name == "Truck")
          {
                TruckControl.SetActive(false);
                TruckButton.SetActive(true);
                MainCamera.GetComponent<RCC_Camera>().enabled = true;
                MainCamera.GetComponent<DragMouseOrbit>().enabled = false;
                CurrentCharacterOrVehicle.GetComponent<Rigidbody>().isKinematic = false;
          }
          if (CurrentCharacterOrVehicle.name == "LevelerRipper")
          {
                LevelRipControl.SetActive(false);
                LevelRiprringButton.SetActive(true);
                MainCamera.GetComponent<RCC_Camera>().enabled = true;
                MainCamera.GetComponent<DragMouseOrbit>().enabled = false;
                CurrentCharacterOrVehicle.GetComponent<Rigidbody>().isKinematic = false;
          }

        if (CurrentCharacterOrVehicle.name == "RockBreaker")
        {
            RockBreakerDrill.SetActive(false);
            RockBreakerButton.SetActive(true);
            MainCamera.GetComponent<RCC_Camera>().enabled = true;
            MainCamera.GetComponent<DragMouseOrbit>().enabled = false;
            CurrentCharacterOrVehicle.GetComponent<Rigidbody>().isKinematic = false;
        }
    }

    void DeActiveControl()
    {
        for(int i = 0; i < Vehicles.Length;i++)
        {
            // The string overload of GetComponent returns a Component, and a missing one tests
            // false through UnityEngine.Object's bool conversion.
            if(Vehicles[i].GetComponent("RCC_CarControllerV3"))
            {
                Vehicles[i].GetComponent<RCC_CarControllerV3>().canControl = false;
            }
            else {

                Vehicles[i].SetActive(false);
            }
        }

        // After every vehicle is disabled, this starts the first task, which re-enables only its
        // own vehicle.
        VehicleActivatorAndTask();
    }

    /// <summary>
    /// Each call consumes one task. Callers are DeActiveControl at start, TaskChecker after the
    /// last marker, and the explosion's delayed Invoke.
    /// </summary>
    public void VehicleActivatorAndTask()
    {
        // All four vehicle buttons are hidden first, so only the new vehicle's button reappears in
        // ActivateControlButtons.
        ExcavationButton.SetActive(false);
        LevelRiprringButton.SetActive(false);
        TruckButton.SetActive(false);
        RockBreakerButton.SetActive(false);


        // For example, with 3 TaskVehicles, calls with Tasks 0, 1 and 2 each activate a vehicle
        // and raise the cursor. The fourth call, with Tasks 3, schedules completion 2 s later
        // instead.
        if (PlayerPrefs.GetInt("Tasks") < Levels[PlayerPrefs.GetInt("SelectedLevel")].TaskVehicles.Length)
        {
            CurrentCarCheckAndActivation(PlayerPrefs.GetInt("Tasks"));
            EnableTaskText();
            CurrentTaskArrowsEnable();
            PlayerPrefs.SetInt("Tasks", PlayerPrefs.GetInt("Tasks") + 1);
        }
        else{
            Invoke("LevelDidCompletedNonStatic", 2);
        }
    }

    /// <summary>
    /// Gives control to the vehicle named for task TaskValue and takes it from all others in one
    /// pass. If several vehicles share the name, the last one becomes CurrentCharacterOrVehicle. If
    /// none matches, CurrentCharacterOrVehicle keeps the previous vehicle.
    /// </summary>
    void CurrentCarCheckAndActivation(int TaskValue)
    {
        for (int i = 0; i < Vehicles.Length; i++)
        {
            if (Vehicles[i].name == Levels[PlayerPrefs.GetInt("SelectedLevel")].TaskVehicles[TaskValue])
            {
                if (Vehicles[i].GetComponent("RCC_CarControllerV3"))
                {
                    MainCamera.GetComponent<RCC_Camera>().SetPlayerCar(Vehicles[i]);
                    // Takes the camera back from SmoothFollow, which a non-RCC task turns on, unless
                    // the orbit camera of an open control panel has it.
                    MainCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = false;
                    MainCamera.GetComponent<RCC_Camera>().enabled = !MainCamera.GetComponent<DragMouseOrbit>().enabled;

                    // The orbit target is set now, so that opening a control panel later orbits
                    // this vehicle.
                    MainCamera.GetComponent<DragMouseOrbit>().target = Vehicles[i].transform;
                    Vehicles[i].GetComponent<RCC_CarControllerV3>().canControl = true;
                    CurrentCharacterOrVehicle = Vehicles[i];
                    ActivateControlButtons();
                }
                else
                {
                    // Non-RCC objects are followed by SmoothFollow instead of the RCC camera.
                    Vehicles[i].SetActive(true);
                    CurrentCharacterOrVehicle = Vehicles[i];
                    MainCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target = Vehicles[i].transform;
                    MainCamera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>().enabled = true;
                    MainCamera.GetComponent<RCC_Camera>().enabled = false;
                    ActivateControlButtons();
                }
            }
            else
            {
                if (Vehicles[i].GetComponent("RCC_CarControllerV3"))
                {
                    Vehicles[i].GetComponent<RCC_CarControllerV3>().canControl = false;
                }
                else
                {

                    Vehicles[i].SetActive(false);
                }
            }
        }
    }

    void ActivateControlButtons()
    {
        if (CurrentCharacterOrVehicle.name == "Excavator")
        {
            ExcavationButton.SetActive(true);
        }

         if (CurrentCharacterOrVehicle.name == "LevelerRipper")
         {
             LevelRiprringButton.SetActive(true);
         }

         if (CurrentCharacterOrVehicle.name == "Truck")
         {
             TruckButton.SetActive(true);
         }

        if (CurrentCharacterOrVehicle.name == "RockBreaker")
        {
            RockBreakerButton.SetActive(true);
        }

        // "RCF" gets the character joystick and hides the car panel instead of getting a vehicle
        // button.
        if (CurrentCharacterOrVehicle.name == "RCF")
        {
            Debug.Log("Character control activated");
            CharacterControl.SetActive(true);
            MoveCarControl.SetActive(false);

        }

    }

    void CurrentTaskArrowsEnable()
    {
        Debug.Log(PlayerPrefs.GetInt("Tasks"));

        // Checked before the increment, so 0 is the first task and 1 the second.
        if (PlayerPrefs.GetInt("Tasks") == 0)
        {
            // On the first task the level's parking area, if it exists and is active, has its
            // first child enabled. Otherwise each active rock has its first child enabled. Every
            // object touched here needs at least one child, or GetChild(0) throws.
            if (Levels[PlayerPrefs.GetInt("SelectedLevel")].ParkingArea != null)
            {
                if (Levels[PlayerPrefs.GetInt("SelectedLevel")].ParkingArea.activeInHierarchy == true)
                {
                    Levels[PlayerPrefs.GetInt("SelectedLevel")].ParkingArea.transform.GetChild(0).gameObject.SetActive(true);
                }
            }
            else
            {
                for (int i = 0; i < Levels[PlayerPrefs.GetInt("SelectedLevel")].Rocks.Length; i++)
                {
                    if (Levels[PlayerPrefs.GetInt("SelectedLevel")].Rocks[i] != null)
                    {
                        if (Levels[PlayerPrefs.GetInt("SelectedLevel")].Rocks[i].activeInHierarchy == true)
                        {
                            Levels[PlayerPrefs.GetInt("SelectedLevel")].Rocks[i].transform.GetChild(0).gameObject.SetActive(true);
                        }
                    }
                }
            }
        }

        // On the second task, every non-null rock has its first child enabled, whether or not the
        // rock itself is active.
        if (PlayerPrefs.GetInt("Tasks") == 1)
        {
            Debug.Log("Entered In Task 2");
            for (int i = 0; i < Levels[PlayerPrefs.GetInt("SelectedLevel")].Rocks.Length; i++)
            {
                if (Levels[PlayerPrefs.GetInt("SelectedLevel")].Rocks[i] != null)
                {
                    if (Levels[PlayerPrefs.GetInt("SelectedLevel")].Rocks[i].transform.GetChild(0).gameObject.activeSelf == false)
                    {
                        Levels[PlayerPrefs.GetInt("SelectedLevel")].Rocks[i].transform.GetChild(0).gameObject.SetActive(true);
                    }
                }
            }          
        }       
    }
}
