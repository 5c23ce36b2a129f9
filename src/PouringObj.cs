/*
 * Runs a step-by-step pouring scene. The children of "ToDrag" slide in one at a time, and each
 * becomes clickable or draggable once its slide ends. The click coroutines play a pour animation
 * and then call Adding to bring in the next child. The counter c ties Adding and CompAnim to the
 * current child, so the children must be ordered as the steps are played. Update polls the static
 * next flag to run the closing celebration and slide in the next-scene button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PouringObj : MonoBehaviour
{
    /// <summary>
    /// Update polls this every frame and resets it before the finale runs, so each time it is set
    /// true the celebration plays once; nothing in this class sets it true.
    /// </summary>
    static public bool next;
    GameObject obj1 ;
    /// <summary>
    /// Index of the "ToDrag" child currently in play. Starting at -1 lets the first Adding call
    /// from Start raise it to 0 and skip the task sound; the next call raises it to 1 and plays
    /// one.
    /// </summary>
    public int c = -1; 
    // Use this for initialization
    void Start ()
    {
	Adding();    
	}
	
	// Update is called once per frame
	void Update ()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (next == true)
        {
            next = false;
            // Random.Range with ints excludes the upper bound, so this picks task sound child 0 to
            // 3, and the particle pick below picks child 0 to 2.
            GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("NextBtn"), iTween.Hash("x",2.3698, "y", 0.1123f, "speed", 6f, "Delay", 2f, "islocal", true, "easetype", iTween.EaseType.spring));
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

        // The slide ends by sending CompAnim to this object, which reads c again at that moment,
        // so c must not change before the tween completes.
        iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(c).gameObject, iTween.Hash("x", 0f,  "speed", 5f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompAnim", "oncompletetarget", this.gameObject));
    }

    
    void CompAnim()
    {
        // The child named "Shovel" is dragged rather than clicked, so it gets a PouringDrag
        // component instead of an enabled button; both cases get the scale effect.
        if (GameObject.Find("ToDrag").transform.GetChild(c).gameObject.transform.name != "Shovel")
        {
        GameObject.Find("ToDrag").transform.GetChild(c).gameObject.GetComponent<tk2dButton>().enabled = true;
        }
        else
        {
            GameObject.Find("ToDrag").transform.GetChild(c).gameObject.AddComponent<PouringDrag>();
        }
        GameObject.Find("ToDrag").transform.GetChild(c).gameObject.AddComponent<ScaleBtnEffect>();
    }

    IEnumerator OnMilkClick()  
    {
        // Disabling the button and its effect first keeps a second click from restarting the
        // sequence while child 0 is animating.
        GameObject.Find("ToDrag").transform.GetChild(0).gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("ToDrag").transform.GetChild(0).gameObject.GetComponent<ScaleBtnEffect>().enabled = false;
        iTween.Pause(GameObject.Find("ToDrag").transform.GetChild(0).gameObject);
        iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(0).gameObject.transform.GetChild(0).gameObject, iTween.Hash("x", -6.81f, "y", 3.27f, "speed", 7f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
        iTween.RotateTo(GameObject.Find("ToDrag").transform.GetChild(0).gameObject.transform.GetChild(0).gameObject, iTween.Hash("z", 1020f, "speed", 250f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        GameObject.Find("ToDrag").transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.SetActive(false);
        iTween.RotateTo(GameObject.Find("ToDrag").transform.GetChild(0).gameObject, iTween.Hash("z", -80f, "speed", 250f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // With child 0 tilted, its second child is shown for the 2.5 s pour while PMilk scales up
        // to full size and the pour sound plays.
        GameObject.Find("ToDrag").transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.SetActive(true);
        iTween.ScaleTo(GameObject.Find("PMilk"), iTween.Hash("x", 1f, "y", 1f, "speed", 0.9f, "delay", 0.8f, "easetype", iTween.EaseType.linear));
        GameObject.Find("PourSound").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(2.5f);
        GameObject.Find("ToDrag").transform.GetChild(0).gameObject.transform.GetChild(1).gameObject.SetActive(false);
        GameObject.Find("PourSound").GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(GameObject.Find("ToDrag").transform.GetChild(0).gameObject, iTween.Hash("z", 0f, "speed", 250f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(0).gameObject, iTween.Hash("x", -6.683f, "speed", 7f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
        yield return new WaitForSeconds(0.6f);
        // After about 5.1 s of waits from the click (1 + 0.5 + 2.5 + 0.5 + 0.6), the next child is
        // brought in.
        Adding();
    }

    IEnumerator BowlClick()
    {
        // Same pattern for child 1: lock input, tilt it, send its first child over and, 0.7 s
        // later, swap that child for ToPlaced child 4 before tilting back and sliding out.
        GameObject.Find("ToDrag").transform.GetChild(1).gameObject.GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("ToDrag").transform.GetChild(1).gameObject.GetComponent<ScaleBtnEffect>().enabled = false;
        iTween.Pause(GameObject.Find("ToDrag").transform.GetChild(1).gameObject);
        iTween.RotateTo(GameObject.Find("ToDrag").transform.GetChild(1).gameObject, iTween.Hash("z", -80f, "speed", 250f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(1).gameObject.transform.GetChild(0).gameObject, iTween.Hash("x", 2.03f, "y", 2.15f, "speed", 7f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject)); 
        yield return new WaitForSeconds(0.7f);
      GameObject.Find("ToPlaced").transform.GetChild(4).gameObject.SetActive(true);
      GameObject.Find("ToDrag").transform.GetChild(1).gameObject.transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(0.4f);
        iTween.RotateTo(GameObject.Find("ToDrag").transform.GetChild(1).gameObject, iTween.Hash("z", 0f, "speed", 250f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.4f);
		iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(1).gameObject, iTween.Hash("x", -6.683f, "speed", 7f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));
        yield return new WaitForSeconds(0.4f);
        Adding();
    }

    void OnNextBtn()
    {
        Application.LoadLevel("5FruitMis");
    }


}
