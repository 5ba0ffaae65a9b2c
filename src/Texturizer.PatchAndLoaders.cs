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

	/// <summary>
	/// Loads the rune table (18 colours per character) that GetConfig reads for layer 3.
	/// </summary>
	private void InitializeRuneColors()
	{
		runeSchemas = GetBaseRuneSchemas();
	}

	/// <summary>
	/// Loads the hack table (18 colours per character) that GetHackConfig reads for the low alpha
	/// band.
	/// </summary>
	private void InitializeHackColors()
	{
		hackSchemas = GetBaseHackSchemas();
	}
}
