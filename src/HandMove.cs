using UnityEngine;

public class HandMove : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// PingPong between the start y and 0.1 lower gives an endless bobbing hint.
		iTween.MoveTo(this.gameObject, iTween.Hash("y", this.gameObject.transform.localPosition.y - 0.1f, "speed", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
