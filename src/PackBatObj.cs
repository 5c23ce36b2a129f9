/*
 * Runs a machine sequence that feeds items under "ToDrag" through a machine in passes.
 * StartMachine's first press pans the camera, slides "ToDrag" left, starts the bulb chase, and
 * makes the fans spin through OnStatus. Each time that slide ends, btncomp counts the pass in q
 * and calls Adding so the next child can be dragged. woodMove then carries a dragged object
 * across, and iWood swaps its "I" and "P" sprites and sends "ToDrag" back, which calls btncomp
 * again. On the third pass btncomp stops the machine and raises next for Update.
 */
using UnityEngine;
using System.Collections;

public class PackBatObj : MonoBehaviour 
{
	public static bool next;
	public int c = -1;
	/// <summary>
	/// Static, so the fan spin in Update and the bulb loop in starting both read it.
	/// </summary>
	public static bool OnStatus;
	/// <summary>
	/// While true, the next StartMachine call takes the start branch.
	/// </summary>
	private bool machineStart;
	public GameObject[] lightBulb;
	public GameObject fan;
	public GameObject fan2;
	private GameObject obj1;
	/// <summary>
	/// Counts how many times a "ToDrag" tween has finished into btncomp.
	/// </summary>
	private int q;
	
	// Use this for initialization
	void Start ()
	{
		q=0;
		// Static fields keep their values across scene loads, so they are reset here.
		OnStatus=false;
		machineStart = true;
		GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource> ().Play ();
		GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(next)
		{
			next=false;
			GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
			iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",0f,"speed", 4f, "delay", 0f,"islocal", true, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(GameObject.Find("NextBtn"),iTween.Hash("x",2.3698, "y", .1123f, "speed",6f, "Delay",2f,"islocal",true, "easetype", iTween.EaseType.spring));	
			GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource> ().Play ();
		}
		
		if(OnStatus)
		{
			// -20 * 20 gives -400 degrees per second about z, scaled by frame time.
			fan.transform.Rotate(0,0, -Time.deltaTime * 20 * 20);
			fan2.transform.Rotate(0,0, -Time.deltaTime * 20 * 20);
		}
	}
	
	public void Adding()
	{
		GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
		GameObject.Find("ParSound").GetComponent<AudioSource> ().Play ();
		// c starts at -1, so btncomp's first pass (q=1) readies child 0 with no task sound, and
		// the second (q=2) readies child 1.
		c++;
		if(c != 0)
		{
			GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
		}
		GameObject.Find("ToDrag").transform.GetChild(c).gameObject.AddComponent<PackBatDrag>();
		GameObject.Find("ToDrag").transform.GetChild(c).gameObject.AddComponent<ScaleBtnEffect>();
	}
	
	void ResetAll()
	{
		foreach(GameObject bulb in lightBulb)
		{
			bulb.SetActive(false);
		}
	}
	 
	IEnumerator starting()
	{
		// Lights the bulbs one every 0.3 s; with four bulbs that takes 1.2 s, then all go dark 0.4
		// s later.
		for(int i=0;i<lightBulb.Length;i++)
		{
			yield return new WaitForSeconds(0.3f);
			lightBulb[i].SetActive(true);
		}
		yield return new WaitForSeconds(0.4f);
		ResetAll();
		if(OnStatus)
		{
			// Each round checks OnStatus again, so switching off lets the current round finish and
			// then stops.
			StartCoroutine(starting());
		}
	}
	
	public void StartMachine()
	{
		GameObject.Find("MachineSound").GetComponent<AudioSource>().Play();
		
		if(machineStart)
		{
			GameObject.Find("Indicators").transform.GetChild(1).gameObject.SetActive(false);
			iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",-3.53,"speed", 3.5f, "delay", 0f,"islocal", true, "easetype", iTween.EaseType.linear));
			// btncomp runs after the 1 s delay plus the 2 s slide.
			iTween.MoveTo(GameObject.Find("ToDrag"),iTween.Hash("x",-5.82, "time", 2f, "delay", 1f,"islocal", true, "easetype", iTween.EaseType.linear,"oncomplete","btncomp","oncompletetarget",this.gameObject));
			GameObject.Find("LeftMach").transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Play();
			GameObject.Find("OnButton").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("OnButton").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("on liver"));
			machineStart=false;
			OnStatus=true;
			StartCoroutine(starting());
			GameObject.Find("OnButton").GetComponent<tk2dButton>().enabled=false;
			
		}
		else
		{
			GameObject.Find("OnButton").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("OnButton").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("off (button)"));
			machineStart=true;
			OnStatus=false;
		}
	}
	
	void btncomp()
	{
		q++; 
		GameObject.Find("LeftMach").transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find("RightMach").transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Stop();
		// Passes 1 and 2 ready another child; pass 3 ends the sequence.
		if(q<3)
		{
			Adding();
		}
		if(q==3)
		{
			GameObject.Find("FinalParticles").transform.GetChild(Random.Range(0, 3)).gameObject.GetComponent<ParticleSystem>().Play();
			GameObject.Find("ParSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find("TaskSounds").transform.GetChild(Random.Range(0, 4)).gameObject.GetComponent<AudioSource>().Play();
			GameObject.Find("MachineSound").GetComponent<AudioSource>().Stop();
			GameObject.Find("OnButton").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("OnButton").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("off liver"));
			OnStatus = false;
			next=true;
		}
	}
	
	public void woodMove(GameObject obj)
	{
		// obj1 is shared with moving and iWood, so a second woodMove before iWood finishes
		// redirects both to the new object.
		obj1 = obj;
		StartCoroutine(moving());		
	}
	
	IEnumerator moving()
	{
		iTween.MoveTo(obj1,iTween.Hash("x",11.31,"speed", 3.5f, "delay", 0f,"islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",4.14f,"speed", 3.5f, "delay", .2f,"islocal", true, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(2f);
		// Needs an object named "I" plus the dragged object's name; full alpha makes it visible
		// before it moves.
		GameObject.Find("I"+obj1.transform.name).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		iTween.MoveTo(GameObject.Find("I"+obj1.transform.name),iTween.Hash("x",16.15,"speed", 3.5f, "delay", 0f,"islocal", true, "easetype", iTween.EaseType.linear,"oncomplete","iWood","oncompletetarget",this.gameObject));
	}
	
	void iWood()
	{
		// Hides the "I" copy and shows the matching "P" copy.
		GameObject.Find("I"+obj1.transform.name).GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("P"+obj1.transform.name).GetComponent<tk2dSprite>().color = new Color(1f,1f,1, 1f);
		// When q is 1, the camera returns and the left machine animates again for the next pass.
		// When q is 2, the camera stays, since the following btncomp ends the sequence.
		if(q!=2)
		{
			iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",-3.53,"speed", 3.5f, "delay", .7f,"islocal", true, "easetype", iTween.EaseType.linear));
		}
		if(q==1)
		{
			GameObject.Find("LeftMach").transform.GetChild(0).gameObject.GetComponent<tk2dSpriteAnimator>().Play();
		}
		// Reaching x 1.75 triggers btncomp again, which raises q.
		iTween.MoveTo(GameObject.Find("ToDrag"),iTween.Hash("x",1.75,"time", 2f, "delay", .1f,"islocal", true, "easetype", iTween.EaseType.linear,"oncomplete","btncomp","oncompletetarget",this.gameObject));
	}
	
	void OnNextBtn()
	{
		Application.LoadLevel("FinalScene");
	}
}
