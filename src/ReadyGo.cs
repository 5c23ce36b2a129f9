/*
 * Rocks its object about the z axis with a ping-pong iTween for one second, then stops the rocking
 * and launches it with a physics force.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReadyGo : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        iTween.RotateTo(gameObject, iTween.Hash("z",  7f, "speed", 205f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
        StartCoroutine(forcing());
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    IEnumerator forcing()
    {
        yield return new WaitForSeconds(1);
        iTween.Pause(this.gameObject);
        // Forces do not move a kinematic Rigidbody, so this must be cleared before AddForce.
        this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
        this.gameObject.GetComponent<Rigidbody>().AddForce(100, 310, 0);
    }
}
