/*
 * Vehicle picker that browses up to four vehicle objects, indices 0 to 3, with next and previous
 * buttons while the camera eases between preset positions. Each vehicle's locked state comes from
 * a saved bool keyed by IS_UNLOCKED_CAR plus its 1-based number. Navigation sets slide and zeroes
 * lerpTime, and Update then moves the camera until lerpTime passes 1. A locked vehicle shows a
 * lock and a watch-video button, and OnRewardedVideoCompleted saves the unlock for the current
 * vehicle. Play stores the 1-based choice and goes to loading only when that vehicle is unlocked.
 */
using UnityEngine;

public class SelectionMenu : UIScreen
{
    [SerializeField] GameObject[] selectionVehicles;
    [SerializeField] GameObject lockObject;
    [SerializeField] GameObject watchVideo;
    [SerializeField] GameObject dialogueBox;
    /// <summary>
    /// 0-based index of the shown vehicle; saved keys and selectedVehicle use index + 1.
    /// </summary>
    int vehicleIndex = 0;

    public GameObject Camera;
    public Transform CameraRotation;
    /// <summary>
    /// Reset to 0 on each enable, a value no branch of Update handles, so the camera stays put
    /// until a navigation button is pressed.
    /// </summary>
    float slide;

    /// <summary>
    /// Assigned in Start, so it stays null until this object's Start has run.
    /// </summary>
    public static SelectionMenu Instance { get; set; }
    public override void OnEnable()
    {
        Debug.Log(vehicleIndex);
        base.OnEnable();
        // The camera returns to its start spot on every open, and the picker to the first bus.
        Camera.transform.position = new Vector3(186.3f, -97.32f, -106.05f);
        vehicleIndex = 0;
        slide = 0;
        GameManager.isVideoShown = false;
        foreach (var item in selectionVehicles)
        {
            item.SetActive(false);
        }
        selectionVehicles[vehicleIndex].SetActive(true);

        // The key suffix is the 1-based vehicle number; a vehicle counts as unlocked only when its
        // bool is saved as true.
        if (PlayerPrefsX.GetBool(AppConstants.IS_UNLOCKED_CAR + (vehicleIndex + 1)))
        {
            lockObject.SetActive(false);
            watchVideo.SetActive(false);
        }
        else
        {
            lockObject.SetActive(true);
            watchVideo.SetActive(true);
        }
        dialogueBox.SetActive(false);
        if (ConsoliAds.Instance.IsInterstitialAvailable(3))
        {
            ConsoliAds.Instance.ShowInterstitial(3);
        }
    }

    private void Start()
    {
        Instance = this;
    }

    public void OnPlayButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        // For a locked vehicle, Play does nothing beyond the click sound.
        if (PlayerPrefsX.GetBool(AppConstants.IS_UNLOCKED_CAR + (vehicleIndex + 1)))
        {
            Singleton<GameManager>.Instance.selectedVehicle = vehicleIndex + 1;

            GameManager.UI.Show(SCREEN_NAME.LOADING);
        }
    }

    public void OnBackButton()
    {
        foreach (var item in selectionVehicles)
        {
            item.SetActive(false);
        }
        // Time.timeScale is global, so it is reset to 1 before leaving this screen.
        Time.timeScale = 1f;
        Singleton<GameManager>.Instance.buttonSound.Play();
        GameManager.UI.Show(SCREEN_NAME.LEVEL_SELECTION);
    }


    /// <summary>
    /// Progress of the camera move, reset to 0 by each navigation press; while it is above 1,
    /// Update returns at once.
    /// </summary>
    public float lerpTime;
    private float currentLerpTime;
    float t;
    /// <summary>
    /// A to D are the camera stops for vehicles 0 to 3. As initialised, A equals C and B equals D;
    /// being public, they may hold other values from the Inspector.
    /// </summary>
    public Vector3 positionA = new Vector3(184.6918f, -96.5481f, -106.3582f);
    public Vector3 positionB = new Vector3(204.6918f, -96.5481f, -106.3582f);

    public Vector3 positionC = new Vector3(184.6918f, -96.5481f, -106.3582f);
    public Vector3 positionD = new Vector3(204.6918f, -96.5481f, -106.3582f);

    /// <summary>
    /// slide selects the camera move, 1 to 3 forward and 5 to 7 back. lerpTime grows by 3 per
    /// second and stops past 1, about a third of a second. Sin eases the end of the move.
    /// </summary>
    private void Update()
    {
        if (lerpTime > 1)
        {
            return;
        }
        if (slide == 1)
        {
            lerpTime += 3 * Time.deltaTime;
            // Worked example: lerpTime 0.5 gives sin(π/4) ≈ 0.71 of the way from A to B; Min caps
            // the final frame at exactly B.
            Camera.transform.position = Vector3.Lerp(positionA, positionB, Mathf.Sin(Mathf.Min(lerpTime, 1) * Mathf.PI * 0.5f));
        }
        else if (slide == 2)
        {
            lerpTime += 3 * Time.deltaTime;
            Camera.transform.position = Vector3.Lerp(positionB, positionC, Mathf.Sin(Mathf.Min(lerpTime, 1) * Mathf.PI * 0.5f));
        }
        else if (slide == 3)
        {
            lerpTime += 3 * Time.deltaTime;
            Camera.transform.position = Vector3.Lerp(positionC, positionD, Mathf.Sin(Mathf.Min(lerpTime, 1) * Mathf.PI * 0.5f));
        }
        // This chain is separate from the one above, but slide holds only one value, so at most
        // one move runs per frame.
        if (slide == 5)
        {
            lerpTime += 3 * Time.deltaTime;
            Camera.transform.position = Vector3.Lerp(positionD, positionC, Mathf.Sin(Mathf.Min(lerpTime, 1) * Mathf.PI * 0.5f));
        }
        else if (slide == 6)
        {
            lerpTime += 3 * Time.deltaTime;
            Camera.transform.position = Vector3.Lerp(positionC, positionB, Mathf.Sin(Mathf.Min(lerpTime, 1) * Mathf.PI * 0.5f));
        }
        else if (slide == 7)
        {
            lerpTime += 3 * Time.deltaTime;
            Camera.transform.position = Vector3.Lerp(positionB, positionA, Mathf.Sin(Mathf.Min(lerpTime, 1) * Mathf.PI * 0.5f));
        }
    }
    public void OnNavigateNextButton()
    {
        Debug.Log(vehicleIndex);
        // Each index picks the move toward the next stop; at index 3 there is no next vehicle, so
        // the press is ignored.
        if (vehicleIndex == 0)
        {
            slide = 1;
            lerpTime = 0;
        }
        else if (vehicleIndex == 1)
        {
            slide = 2;
            lerpTime = 0;
        }
        else if (vehicleIndex == 2)
        {
            slide = 3;
            lerpTime = 0;
        }
        else if (vehicleIndex == 3)
        {
            return;
        }
        // The index is raised inside this block; e.g. from index 1, slide 2 runs B to C and the
        // lock check reads car 3's key.
        if (vehicleIndex <= 2)
        {
            Singleton<GameManager>.Instance.buttonSound.Play();
            selectionVehicles[vehicleIndex].SetActive(true);
            // ++ raises the index before the lookup, so the next vehicle is switched on; the one
            // left behind stays active.
            selectionVehicles[++vehicleIndex].SetActive(true);
            if (PlayerPrefsX.GetBool(AppConstants.IS_UNLOCKED_CAR + (vehicleIndex + 1)))
            {
                lockObject.SetActive(false);
                watchVideo.SetActive(false);
            }
            else
            {
                lockObject.SetActive(true);
                watchVideo.SetActive(true);
            }

        }
    }
    public void OnNavigatePreviousButton()
    {
        Debug.Log(vehicleIndex);
        // Mirrors the next button: indices 3, 2 and 1 start moves 5, 6 and 7, and at index 0 the
        // press is ignored.
        if (vehicleIndex == 3)
        {
            slide = 5;
            lerpTime = 0;
        }
        else if (vehicleIndex == 2)
        {
            slide = 6;
            lerpTime = 0;
        }
        else if (vehicleIndex == 1)
        {
            slide = 7;
            lerpTime = 0;
        }
        else
        {
            return;
        }
        if (vehicleIndex >= 1)
        {
            Singleton<GameManager>.Instance.buttonSound.Play();
            selectionVehicles[vehicleIndex].SetActive(true);
            selectionVehicles[--vehicleIndex].SetActive(true);

            if (PlayerPrefsX.GetBool(AppConstants.IS_UNLOCKED_CAR + (vehicleIndex + 1)))
            {
                lockObject.SetActive(false);

                watchVideo.SetActive(false);
            }
            else
            {
                lockObject.SetActive(true);
                watchVideo.SetActive(true);
            }
        }
    }

    public void OnRewardedVideoButton()
    {
        Singleton<GameManager>.Instance.buttonSound.Play();
        // Uses rewarded placement 4; if it is not ready, a dialogue box is shown instead.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(4))
        {
            ConsoliAds.Instance.ShowRewardedVideo(4);
        }
        else
        {
            dialogueBox.SetActive(true);
        }
    }

    public void OnRewardedVideoCompleted()
    {
        // Unlocks whichever vehicle is current when this runs, saved under its 1-based key, and
        // hides its lock at once.
        PlayerPrefsX.SetBool(AppConstants.IS_UNLOCKED_CAR + (vehicleIndex + 1), true);
        lockObject.SetActive(false);
        watchVideo.SetActive(false);
    }
}
