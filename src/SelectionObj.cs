/*
 * Drives the flavour selection screen. Three flavours stay locked until a rewarded video is
 * watched, and their lock state is kept in PlayerPrefs so it survives restarts. ShowRewardedAd
 * records which flavour was asked for, and the ad callback unlocks it only on a finished view.
 * Start reapplies saved unlocks on each visit, and OnNextGo stores the chosen flavour in
 * GameManager for later scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class SelectionObj : MonoBehaviour
{
    int nmbr;
    public GameObject Lock1, Lock2, Lock3, popup, loading;
    private string game_id = "YOUR_UNITY_ADS_GAME_ID";

    // Use this for initialization
    void Start ()
    {     
        // Resets the shared GameManager progress each time this screen opens.
        GameManager.Instance.PlayGame = 1;
        GameManager.Instance.fruitSelect = 0;
        GameManager.Instance.fruitCount = 0;
        GameManager.Instance.FinalGame = 0;
        //For Default Lock/Unlock
        if (PlayerPrefs.GetInt("Straw") == 0)
        {
        // A missing key reads as 0, so first runs store 1, the locked state. The value 2 means
        // unlocked, and nothing in this class ever lowers it.
        PlayerPrefs.SetInt("Straw", 1);
        }
        if (PlayerPrefs.GetInt("Blue") == 0)
        {
            PlayerPrefs.SetInt("Blue", 1);
        }
        if (PlayerPrefs.GetInt("Rasp") == 0)
        {
            PlayerPrefs.SetInt("Rasp", 1);
        }

        // Each saved unlock (value 2) hides the button's child 0 and enables its tk2dButton and
        // scale effect, matching what unlock_Flavour does live.
        if (PlayerPrefs.GetInt("Straw") == 2)
        {
            GameObject.Find("Strawberry").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("Strawberry").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Strawberry").GetComponent<ScaleBtnEffect>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Blue") == 2)
        {
            GameObject.Find("Blueberry").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("Blueberry").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Blueberry").GetComponent<ScaleBtnEffect>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Rasp") == 2)
        {
            GameObject.Find("Raspberry").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("Raspberry").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Raspberry").GetComponent<ScaleBtnEffect>().enabled = true;
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

    void OnNextGo(int i)
    {
        GameObject.Find("TouchSound").GetComponent<AudioSource>().Play();
        // i is 1-based, so OnNextGo(1) stores fruitSelect 0 for RollObj to index with.
        GameManager.Instance.fruitSelect = i - 1;
        loading.SetActive(true);
        
    }


   public void ShowRewardedAd(int i)
    {
        // Kept in a field because the ad callback receives only the result, not which flavour was
        // asked for.
        nmbr = i;
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            popup.SetActive(true);
            // If no ad is ready, the popup shows for 0.8 s before active_false hides it.
            Invoke("active_false",0.8f);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view unlocks; skipped or failed views leave the flavour locked.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                unlock_Flavour();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }


    void active_false()
    {
        popup.SetActive(false);
    }


    void unlock_Flavour()
    {
        // nmbr values 1, 2 and 3 map to Straw, Blue and Rasp; any other value unlocks nothing.
        // Saving 2 lets Start restore the unlock on a later visit.
        if (nmbr == 1)
        {
            PlayerPrefs.SetInt("Straw", 2);
            GameObject.Find("Strawberry").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("Strawberry").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Strawberry").GetComponent<ScaleBtnEffect>().enabled = true;
        }

        if (nmbr == 2)
        {
            PlayerPrefs.SetInt("Blue", 2);
            GameObject.Find("Blueberry").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("Blueberry").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Blueberry").GetComponent<ScaleBtnEffect>().enabled = true;
        }

        if (nmbr == 3)
        {
            PlayerPrefs.SetInt("Rasp", 2);
            GameObject.Find("Raspberry").transform.GetChild(0).gameObject.SetActive(false);
            GameObject.Find("Raspberry").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Raspberry").GetComponent<ScaleBtnEffect>().enabled = true;
        }

        // Initialize runs only where the platform supports ads.
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(game_id);
        }
    }



}
