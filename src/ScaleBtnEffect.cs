using UnityEngine;

/// <summary>
/// Pulses the scale of a button or item for ever, so the child sees it can be used.
/// </summary>
public class ScaleBtnEffect : MonoBehaviour
{
	void Start ()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("x", transform.localScale.x * 1.1f, "y", transform.localScale.y * 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
	}
}
