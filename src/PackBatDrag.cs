using UnityEngine;

/// <summary>
/// An item of the packing machine: dropped on RightMach it is carried through the machine.
/// </summary>
public class PackBatDrag : FruitsDrag
{
	protected override string Target ()
	{
		return "RightMach";
	}

	protected override void Dropped ()
	{
		FindObjectOfType<PackBatObj>().woodMove(gameObject);
	}
}
