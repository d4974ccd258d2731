/*
 * Drives the main menu. Awake shows a banner ad unless the remove-ads preference is 1 and slows
 * time to a fifth, and Start wires each DialogButton's touch event to its handler. Escape opens
 * the exit dialog after an interstitial and disables the colliders of the three main buttons. No
 * reverses that and Yes quits. Play restores normal time and loads the level selection scene.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
    public Camera HudCamera;
    public GameObject playButton;
    public GameObject moreappsButton;
    public GameObject feedbackButton;
    public GameObject removeAds;
    public GameObject restore;
    public GameObject exitDialog;
    public GameObject exitDialogYesButton;
    public GameObject exitDialogNoButton;
    public GameObject newremoveads;
    private RaycastHit hit;
    private Ray myRay;
    public AudioClip clip;
    public AudioSource audioSource;
    public bool isAdShownOnEscape;
    
    void OnApplicationQuit() 
	{
        Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
    }

    void Awake()
    {
        // The banner shows for any value but 1, while Update hides the remove-ads buttons for any
        // value but 0; a stored 1 therefore means ads are removed.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
        {
            ConsoliAds.Instance.ShowBanner(0);
        }

        // The menu runs at 0.2 speed. Play and Exit-Yes set it back to 1, and dialogDown sets 0.2
        // again.
        Time.timeScale = 0.2f;
    }

    // Use this for initialization
    void Start()
    {
        playButton.GetComponent<DialogButton>().TouchDown_Click_Event += PlayButton_OnClickListener;
        feedbackButton.GetComponent<DialogButton>().TouchDown_Click_Event += FeedbackButton_OnClickListener;
        moreappsButton.GetComponent<DialogButton>().TouchDown_Click_Event += MoreButton_OnClickListener;
        removeAds.GetComponent<DialogButton>().TouchDown_Click_Event += removeAds_OnClickListener;
        restore.GetComponent<DialogButton>().TouchDown_Click_Event += restore_OnClickListener;
        exitDialogYesButton.GetComponent<DialogButton>().TouchDown_Click_Event += Exit_YesButton_OnClickListener;
        exitDialogNoButton.GetComponent<DialogButton>().TouchDown_Click_Event += Exit_NoButton_OnClickListener;

        // The exit dialog and the restore button start hidden; the Escape branch in Update shows
        // the dialog.
        exitDialog.SetActive(false);

        restore.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so the buttons vanish as soon as StoreSuccessfullEventListener
        // stores 1.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 0)
        {
            removeAds.SetActive(false);
            newremoveads.SetActive(false);
        }
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ConsoliAds.Instance.ShowInterstitial(0);

            // Child 1 of the object named Canvas is hidden while the dialog is open, and the No
            // handler shows it again.
            GameObject.Find("Canvas").transform.GetChild(1).gameObject.SetActive(false);
            
            exitDialog.SetActive(true);

            // Disabling the colliders keeps the three main buttons from taking touches behind the
            // dialog.
            playButton.GetComponent<BoxCollider>().enabled = false;
            moreappsButton.GetComponent<BoxCollider>().enabled = false;
            feedbackButton.GetComponent<BoxCollider>().enabled = false;
        }
    }

    public void PlayButton_OnClickListener(GameObject sender)
    {
        ConsoliAds.Instance.ShowInterstitial(1);
    
        // Restores normal speed before the scene load so the next scene does not inherit the
        // menu's 0.2 time scale.
        Time.timeScale = 1;
        audioSource.PlayOneShot(clip);
        Application.LoadLevel("Level Selection");
    }

    public void MoreButton_OnClickListener(GameObject sender)
    {
        audioSource.PlayOneShot(clip);
        AGameUtils.moreAppsLink();
    }
    public void FeedbackButton_OnClickListener(GameObject sender)
    {
        audioSource.PlayOneShot(clip);
        SendFeedbackMail();
    }

    public void removeAds_OnClickListener(GameObject sender)
    {
        audioSource.PlayOneShot(clip);
          // Only logs, and only while the preference is 0.
          if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
            {
             Debug.Log("Remove Ads called");

            }
    }
    public void restore_OnClickListener(GameObject sender)
    {
       
        audioSource.PlayOneShot(clip);
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) == 0)
        {
            Debug.Log("restore called");

        }
    }
    public void StoreSuccessfullEventListener(string sku_Id)
    {
        Debug.Log("StoreSuccessfullEventListener" + PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag));
        // Stores 1 whatever sku_Id is, and PlayerPrefs.Save writes it to disk at once so the
        // setting survives a restart.
        PlayerPrefs.SetInt(GameConstants.remove_Ads_Preference_Tag, 1);

        PlayerPrefs.Save();
        removeAds.SetActive(false);
    }

    public void SendFeedbackMail()
    {
        audioSource.PlayOneShot(clip);
        AGameUtils.SendFeedbackMail();
    }


    public void Exit_YesButton_OnClickListener(GameObject sender)
    {
       
      
        Time.timeScale = 1;
        Debug.Log("h");
        Application.Quit();
    }

    public void Exit_NoButton_OnClickListener(GameObject sender)
    {
      
        // Undoes each step of the Escape branch in Update except the interstitial.
        exitDialog.SetActive(false);


        playButton.GetComponent<BoxCollider>().enabled = true;
        moreappsButton.GetComponent<BoxCollider>().enabled = true;
        feedbackButton.GetComponent<BoxCollider>().enabled = true;

        GameObject.Find("Canvas").transform.GetChild(1).gameObject.SetActive(true);
        
    }

    public void dialogDown()
    {
        Time.timeScale = 0.2f;
        isAdShownOnEscape = false;
    }
}
