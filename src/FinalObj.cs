/*
 * Runs the closing scene. On start it shows the chosen fruit's child under "Flavoured", slides
 * that object to local x 0, and plays a random particle effect with a sound. It stops the "Belt"
 * animator when the slide ends. Each frame it forces landscape. When the static next flag is
 * raised while okk is still true, it plays the reward sequence once. The button handlers reload
 * scenes or call the ad manager.
 */
using UnityEngine;

public class FinalObj : MonoBehaviour {

	public static bool next;

	public static bool okk;

	public int count;
	
	public int c = -1;


	void Start (){

		// okk lets the Update reward block run once per scene load. Start sets it true and that
		// block clears it.
		okk = true;

		count = 0;

		GameObject.Find("Flavoured").transform.GetChild (GameManager.Instance.fruitSelect).gameObject.SetActive (true);

		iTween.MoveTo (GameObject.Find ("Flavoured"), iTween.Hash ("x", 0.0f, "speed", 5f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "FirstComp", "oncompletetarget", this.gameObject));
		
		// Random.Range with int arguments excludes the upper bound, so the index is 0 to 2.
		// FinalParticles therefore needs at least three children.
		GameObject.Find("FinalParticles").transform.GetChild( Random.Range(0,3) ).gameObject.GetComponent<ParticleSystem>().Play();
		
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

	}

	void FirstComp(){
		
		GameObject.Find ("Belt").GetComponent<tk2dSpriteAnimator> ().Stop ();

	}

	void Update () {

		Screen.orientation = ScreenOrientation.Landscape;

		// next is raised outside this class. Both flags are cleared together so the spring tween,
		// effects and ad call do not repeat on later frames.
		if (next && okk) {

			next = false;

			okk = false;

			iTween.MoveTo (GameObject.Find ("NextBtn"), iTween.Hash ("x", 6.75f, "y", -2.24f, "speed", 6f, "Delay", 1.1f, "islocal", true, "easetype", iTween.EaseType.spring));

			GameObject.Find("FinalParticles").transform.GetChild( Random.Range(0,3) ).gameObject.GetComponent<ParticleSystem>().Play();

			// The index is 0 to 3, so TaskSounds needs at least four children.
			GameObject.Find("TaskSounds").transform.GetChild( Random.Range(0,4) ).gameObject.GetComponent<AudioSource>().Play();
			
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

			TsAdsManager.ShowChartboost();

		}

	}

	public void Adding(){

		GameObject.Find("FinalParticles").transform.GetChild( Random.Range(0,3) ).gameObject.GetComponent<ParticleSystem>().Play();
		
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

		GameObject.Find("TaskSounds").transform.GetChild( Random.Range(0,4) ).gameObject.GetComponent<AudioSource>().Play();

		// c starts at -1, so the first call moves ToDrag child 0, the next child 1, and so on.
		c++;

		iTween.MoveTo (GameObject.Find ("ToDrag").transform.GetChild (c).gameObject, iTween.Hash ("x", 0.0f, "speed", 5f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompAnim", "oncompletetarget", this.gameObject));

	}

	void OnReplayBtn(){

		Application.LoadLevel("2Selection");

	}

	void OnRateUsBtn(){
		
		TsAdsManager.RateUs ();
		
	}
	void OnHomeBtn(){
		
		Application.LoadLevel(0);
		
	}

}
