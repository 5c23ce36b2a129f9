using UnityEngine;

/// <summary>
/// Added to an item that is dragged instead of tapped. It follows the pointer; let go within 1.5 of
/// its target it does its scene's step and removes itself, let go anywhere else it goes back.
/// </summary>
public class FruitsDrag : MonoBehaviour
{
	Vector3 startPos;

	protected virtual string Target ()
	{
		return "ToPlaced";
	}

	/// <summary>
	/// Raises next of whichever scene script hands out the Shovel here.
	/// </summary>
	protected virtual void Dropped ()
	{
		if (FindObjectOfType<FruitsObj>() != null) FruitsObj.next = true;
		if (FindObjectOfType<RollObj>() != null) RollObj.next = true;
		if (FindObjectOfType<JigsawObj>() != null) JigsawObj.next = true;
	}

	void OnMouseDown ()
	{
		startPos = transform.position;
	}

	void OnMouseDrag ()
	{
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(point.x, point.y, transform.position.z);
	}

	void OnMouseUp ()
	{
		if (Vector3.Distance(transform.position, GameObject.Find(Target()).transform.position) < 1.5f)
		{
			Dropped();
			Destroy(this);
		}
		else
		{
			transform.position = startPos;
		}
	}
}
