using UnityEngine;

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
}
