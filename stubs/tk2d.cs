// Stand-in for 2D Toolkit (tk2d), the sprite and button plug-in: a plain stand-in that draws nothing.
using System;
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;

	/// <summary>A tap: while the button is enabled it sends messageName to targetObject.</summary>
	public void Press() { if (enabled) targetObject.SendMessage(messageName); }
}

public class tk2dSprite : MonoBehaviour
{
	public Color color;
	public tk2dSpriteCollectionData Collection;
	public int spriteId;
	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

public class tk2dSpriteCollectionData
{
	public string[] spriteNames;
	public int GetSpriteIdByName(string name) => Array.IndexOf(spriteNames, name);
}

public class tk2dSpriteAnimator : Playable { }
