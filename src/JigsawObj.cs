/*
 * Runs a scene in which items under "ToDrag" are brought in one at a time and made usable. Start
 * shows the "Flavoured" child picked by GameManager.Instance.fruitSelect and plays a random
 * particle effect with its sound. Each Adding call slides the next "ToDrag" child in, and CompAnim
 * makes it usable once the tween ends. When the static flag next is true, Update slides in
 * "NextBtn" and plays effects, and OnNextBtn loads "8Decor".
 */
using UnityEngine;

public class JigsawObj : MonoBehaviour 
{
	public static bool next;
	public int count;
	public int c = -1;
	private GameObject obj1;
	
	// Use this for initialization
	void Start () 
	{
		count = 0;
		// The child index comes straight from fruitSelect, so it must be below the child count of
		// "Flavoured".
		GameObject.Find("Flavoured").transform.GetChild(GameManager.Instance.fruitSelect).gameObject.SetActive(true);
		GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource> ().Play ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Reapplied every frame, so the scene stays in landscape left.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if(next)
		{
			// Cleared first so the button tween and effects run once per time the flag is raised.
			next = false;
			iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",2.3698, "y",-1.27f, "speed",6f, "Delay",1.4f,"islocal",true, "easetype", iTween.EaseType.spring));
			GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
			GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource> ().Play ();
		}	
	}
	
	public void Adding()
	{
		GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource> ().Play ();
		// c starts at -1, so the first call moves child 0 with no task sound, and the second moves
		// child 1 and plays one.
		c++;
		if(c != 0)
		{
		GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
		}
		iTween.MoveTo(GameObject.Find("ToDrag").transform.GetChild(c).gameObject,iTween.Hash("x",0f,"speed", 5f, "delay", .4f,"islocal", true, "easetype", iTween.EaseType.linear,"oncomplete","CompAnim","oncompletetarget",this.gameObject));
	}
	
	void CompAnim()
	{
		// Reads c when the tween completes, so it acts on the child moved by the latest Adding
		// call.
		if(GameObject.Find("ToDrag").transform.GetChild(c).gameObject.transform.name != "Shovel")
		{
			GameObject.Find("ToDrag").transform.GetChild(c).gameObject.GetComponent<tk2dButton>().enabled = true;
		}
		else
		{
			// The child named "Shovel" gets drag behaviour, while every other child gets its
			// button enabled.
			GameObject.Find("ToDrag").transform.GetChild(c).gameObject.AddComponent<FruitsDrag>();
		}
		GameObject.Find("ToDrag").transform.GetChild(c).gameObject.AddComponent<ScaleBtnEffect>();
	}
	
	void OnNextBtn()
	{
		Application.LoadLevel("8Decor");
	}
}
