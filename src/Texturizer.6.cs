using UnityEngine;
using UnityEngine.UI;

public partial class Texturizer : MonoBehaviour 
{
	/// <summary>
	/// Plain value type that ties a sprite to the integer settings used when modifying it; copies
	/// are independent.
	/// </summary>
	public struct Patch
	{
		public Sprite patch;							// SPRITE TO MODIFY
		public int chibi;								// CHIBI CONFIGURATION
		public int frame;								// FRAME CONFIGURATION
		public int xPos;								// TEXTURE X POSITION
		public int yPos;								// TEXTURE Y POSITION
	};
}
