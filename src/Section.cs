using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Base for store panels. The flags choose which shared overlays appear and disappear with the
/// panel.
/// </summary>
public class Section : MonoBehaviour 
{
	public enum SectionType
	{
		Store, Pinata, Meemos, Challenges, Stats, Options, Social, Upgrades, Powerups
	}

	public bool veil = false;
	public bool confetti = false;
	public bool registerBack = false;

	public virtual void Show()
	{
		this.gameObject.SetActive(true);

		if (veil)
		{
			StoreGeneral.instance.SetVeil(true);
		}

		if (confetti)
		{
			StoreGeneral.instance.SetConfetti(true);
		}

		// Only Show reports to StoreGeneral; Hide does not.
		if (registerBack)
		{
			StoreGeneral.instance.Shown(this);
		}
	}
	
	public virtual void Hide()
	{
		this.gameObject.SetActive(false);
		
		if (veil)
		{
			StoreGeneral.instance.SetVeil(false);
		}

		if (confetti)
		{
			StoreGeneral.instance.SetConfetti(false);
		}
	}
	
	public virtual void Back()
	{
		StoreGeneral.instance.Back();
	}

	/// <summary>
	/// Whether the pointer is on a button: the top UI object under it belongs to one. A press there
	/// is the button's, not a tap anywhere.
	/// </summary>
	protected static bool PointerOnButton()
	{
		PointerEventData pointer = new PointerEventData(EventSystem.current);
		pointer.position = Input.mousePosition;
		List<RaycastResult> hits = new List<RaycastResult>();
		EventSystem.current.RaycastAll(pointer, hits);
		return hits.Count > 0 && hits[0].gameObject.GetComponentInParent<Button>() != null;
	}
}
