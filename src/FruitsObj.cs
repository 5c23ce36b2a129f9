/*
 * Brings the items under "ToDrag" into play one at a time. Start shows the chosen fruit in "Bowl"
 * and calls Adding, which advances the index c and slides that child to local x 0. When the slide
 * ends, CompAnim makes the child interactive: the one named "Shovel" gets FruitsDrag, and every
 * other child gets its tk2dButton enabled. BowlClick tips child 0's fruit into "ToPlaced", sends
 * the bowl away and calls Adding for the next item. When the static next flag is set, Update
 * reveals NextBtn, and OnNextBtn loads "6Rolling".
 */
using UnityEngine;
using System.Collections;

public class FruitsObj : MonoBehaviour {

	public static bool next;

	/// <summary>
	/// Index of the ToDrag child in play. Starting at -1 makes the call from Start pick child 0.
	/// </summary>
	public int c = -1;

	GameObject obj1;
	
	void Start (){
	
		GameObject.Find("Bowl").transform.GetChild( GameManager.Instance.fruitSelect ).gameObject.SetActive (true);

		Adding ();
	
	}
	
	void Update () {

		Screen.orientation = ScreenOrientation.Landscape;

		if (next) {

			next = false;

			GameObject.Find("TaskSounds").transform.GetChild( Random.Range(0,4) ).gameObject.GetComponent<AudioSource>().Play();

			iTween.MoveTo (GameObject.Find ("NextBtn"), iTween.Hash ("x", 2.3698, "y", 0.1123f, "speed", 6f, "Delay", 1.4f, "islocal", true, "easetype", iTween.EaseType.spring));

			GameObject.Find("FinalParticles").transform.GetChild( Random.Range(0,3) ).gameObject.GetComponent<ParticleSystem>().Play();
			
			GameObject.Find("ParSound").GetComponent<AudioSource>().Play();
				
		}

	}

	public void Adding(){

		GameObject.Find("FinalParticles").transform.GetChild( Random.Range(0,3) ).gameObject.GetComponent<ParticleSystem>().Play();
		
		GameObject.Find("ParSound").GetComponent<AudioSource>().Play();

		c++;

		// c is 0 only on the first call from Start, so the task sound is skipped for the first
		// item and plays for each later one.
		if( c!=0 ){

			GameObject.Find("TaskSounds").transform.GetChild( Random.Range(0,4) ).gameObject.GetComponent<AudioSource>().Play();
		
		}

		iTween.MoveTo (GameObject.Find ("ToDrag").transform.GetChild (c).gameObject, iTween.Hash ("x", 0.0f, "speed", 5f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "CompAnim", "oncompletetarget", this.gameObject));

	}
	
	void CompAnim(){

		// The check goes by object name. The child called "Shovel" gets drag behaviour instead of
		// its button, and both kinds then get ScaleBtnEffect.
		if (GameObject.Find ("ToDrag").transform.GetChild (c).gameObject.transform.name != "Shovel")
						GameObject.Find ("ToDrag").transform.GetChild (c).gameObject.GetComponent<tk2dButton> ().enabled = true;
				else
						GameObject.Find ("ToDrag").transform.GetChild (c).gameObject.AddComponent<FruitsDrag> ();

				GameObject.Find ("ToDrag").transform.GetChild (c).gameObject.AddComponent<ScaleBtnEffect> ();

	}

	IEnumerator BowlClick(){

		// Turning off the button and the scale effect first keeps the bowl from being clicked
		// again while it pours.
		GameObject.Find ("ToDrag").transform.GetChild (0).gameObject.GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("ToDrag").transform.GetChild (0).gameObject.GetComponent<ScaleBtnEffect> ().enabled = false;

		// This pauses any tween still running on the bowl so it does not fight the rotation and
		// moves that follow.
		iTween.Pause ( GameObject.Find ("ToDrag").transform.GetChild (0).gameObject );

		iTween.RotateTo (GameObject.Find ("ToDrag").transform.GetChild (0).gameObject, iTween.Hash ("z", -80f, "speed", 250f, "easetype", iTween.EaseType.linear));

		iTween.MoveTo (GameObject.Find ("ToDrag").transform.GetChild (0).gameObject.transform.GetChild(GameManager.Instance.fruitSelect).gameObject, iTween.Hash ("x", 2.03f, "y", 2.15f, "speed", 7f, "delay", 0.3f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));

		// A tilt of 80 degrees at 250 degrees per second takes about 0.32 s. The 0.7 s wait lets
		// the tilt and the delayed fruit move finish before the swap.
		yield return new WaitForSeconds (0.7f);

		// The fruit in the bowl is hidden and the placed copy with the same index is shown.
		// ToPlaced and child 0's children must therefore share the fruitSelect ordering.
		GameObject.Find ("ToPlaced").transform.GetChild (GameManager.Instance.fruitSelect).gameObject.SetActive (true);

		GameObject.Find ("ToDrag").transform.GetChild (0).gameObject.transform.GetChild (GameManager.Instance.fruitSelect).gameObject.SetActive (false);

		yield return new WaitForSeconds (0.4f);

		iTween.RotateTo (GameObject.Find ("ToDrag").transform.GetChild (0).gameObject, iTween.Hash ("z", 0f, "speed", 250f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (0.4f);

		iTween.MoveTo (GameObject.Find ("ToDrag").transform.GetChild (0).gameObject, iTween.Hash ("x", -6.683f, "speed", 7f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "", "oncompletetarget", this.gameObject));

		yield return new WaitForSeconds (0.4f);

		// Adding advances c and brings in the next ToDrag child. For example, c 0 becomes 1.
		Adding ();
	}
		

	void OnNextBtn(){

		Application.LoadLevel ("6Rolling");

	}

}
