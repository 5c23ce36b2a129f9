using UnityEngine;

/// <summary>
/// The Shovel of the pouring scene: dropped on ToPlaced it ends the scene.
/// </summary>
public class PouringDrag : FruitsDrag
{
	protected override void Dropped ()
	{
		PouringObj.next = true;
	}
}
