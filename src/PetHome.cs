/*
 * Clicking the object opens the home pet selector at entry 0.
 */
using UnityEngine;

public class PetHome : MonoBehaviour
{
	public void OnMouseUpAsButton()
	{
		StoreGeneral.instance.home.PetSelector(0);
	}

	public int index;
}
