/*
 * Runs the flavoured step after a fruit is picked. It shows the chosen flavour, slides a popup in
 * and then reveals Shovelii, and walks the "ToDrag" children in order as PouringObj does.
 * GameManager.Instance.fruitSelect picks which child to use under "Flavoured", under the bowl and
 * under "ToPlaced", so those lists must share one order. The static next flag triggers the closing
 * effects and the next-scene button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RollObj : MonoBehaviour {
    static public bool next;
    GameObject obj1 ;
    /// <summary>
    /// Adding raises this before using it, so the first call brings in child 0, and the task sound
    /// is skipped because c is then 0.
    /// </summary>
    public int c = -1; 
    public int col;
    public int count;
    public GameObject Shovelii;
    // Use this for initialization
    void Start ()
    {
	   col = 0;
       count = 0;
       // fruitSelect is the 0-based pick stored by SelectionObj.OnNextGo; OnNextGo(2) stores 1,
       // which shows Flavoured child 1 here.
       GameObject.Find("Flavoured").transform.GetChild(GameManager.Instance.fruitSelect).gameObject.SetActive(true);
        // PopUp slides to local x -12.29 over 0.5 s after a 2.3 s delay, and only then does
        // FirstComp1 show Shovelii.
        iTween.MoveTo(GameObject.Find("PopUp"), iTween.Hash("x", -12.29f, "time", 0.5f, "delay", 2.3f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "FirstComp1", "oncompletetarget", this.gameObject));
    }
    
     void FirstComp1()
    {
        Shovelii.SetActive(true);
    }
    
    // Update is called once per frame
    void Update () {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (next == true)
        {
            next = false;
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            // Same finale as PouringObj, but the button stops at local y -1.27 after a 1.4 s
            // delay.
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x", 2.3698, "y", -1.27f, "speed", 6f, "Delay", 1.4f, "islocal", true, "easetype", iTween.EaseType.spring));
            GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
            GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        }
	}

    public void Adding()
    {
        GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
        c = c + 1;
        if (c != 0)
        {
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
        }              
        iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(c).gameObject, iTween.Hash("x", 0f,  "speed", 5f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompAnim", "oncompletetarget", this.gameObject));
    }


    void CompAnim()
    {
        // Here the "Shovel" child gets FruitsDrag instead of an enabled button.
        if (GameObject.Find("ToDrag").transform.GetChild(c).gameObject.transform.name != "Shovel")
        {
        GameObject.Find("ToDrag").transform.GetChild(c).gameObject.GetComponent<tk2dButton>().enabled = true;
        }
        else
        {
            GameObject.Find("ToDrag").transform.GetChild(c).gameObject.AddComponent<FruitsDrag>();
        }
        GameObject.Find("ToDrag").transform.GetChild(c).gameObject.AddComponent<ScaleBtnEffect>();
    }

    IEnumerator BowlClick()
    {
        GameObject.Find("ToDrag").transform.GetChild(0).gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("ToDrag").transform.GetChild(0).gameObject.GetComponent<ScaleBtnEffect>().enabled = false;
        iTween.Pause(GameObject.Find("ToDrag").transform.GetChild(0).gameObject);
        iTween.RotateTo(GameObject.Find("ToDrag").transform.GetChild(0).gameObject, iTween.Hash("z", -80f, "speed", 250f, "easetype", iTween.EaseType.linear));
        // Only the bowl's child at the fruitSelect index moves out; 0.7 s later it is hidden and
        // the ToPlaced child with the same index is shown.
        iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(0).gameObject.transform.GetChild(GameManager.Instance.fruitSelect).gameObject, iTween.Hash("x", 2.03f, "y", 2.15f, "speed", 7f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject)); 
        yield return new WaitForSeconds(0.7f);
        GameObject.Find("ToPlaced").transform.GetChild(GameManager.Instance.fruitSelect).gameObject.SetActive(true);
        GameObject.Find("ToDrag").transform.GetChild(0).gameObject.transform.GetChild(GameManager.Instance.fruitSelect).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        iTween.RotateTo(GameObject.Find("ToDrag").transform.GetChild(0).gameObject, iTween.Hash("z", 0f, "speed", 250f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.4f);
		iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(0).gameObject, iTween.Hash("x", -6.683f, "speed", 7f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
        yield return new WaitForSeconds(0.4f);
        // After about 1.9 s of waits from the click (0.7 + 0.4 + 0.4 + 0.4), Adding brings in the
        // next child.
        Adding();
    }

    void OnNextBtn()
    {
		 Application.LoadLevel("7Jigsaw");
         // LoadLevel returns before this line, so the ad call is still made from this handler.
         TsAdsManager.ShowUnityAd();

    }


}
