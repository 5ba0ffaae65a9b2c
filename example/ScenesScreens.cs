// The example host's scene 2, screens part: the popups and screens StoreGeneral makes from Resources ("ifc/...").
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	static void BuildScreens()
	{
	}
}
