/*
 * Store row for one in-app product. Start subscribes the row to that product and refreshes it.
 * Refresh shows the name, description, a check for bought permanent items, the supporter count
 * left and the price.
 */
using System;
using UnityEngine;

public class ProductLabel : MonoBehaviour {
	public Purchases.Products product;

	void Start(){
		Purchases.products[product].Subscribe(this);
		Refresh();
	}

	public void Purchase(){
		Purchases.Purchase(product);
	}

	string GetDescription(){
		if(product == Purchases.Products.DoubleStars) return Localization.GetText(291);
		return string.Empty;
	}

	public void Refresh(){
		Product p = Purchases.products[product];
		transform.Find("name").GetComponent<UnityEngine.UI.Text>().text = p.name;

		string description = string.Empty;
		description = GetDescription();

		if(!p.initialized) description = Localization.GetText(170);
		// The later check wins: a bought non-permanent product shows its text even if the
		// uninitialised text was set first.
		if(!p.permanent && p.purchased.content) description = Localization.GetText(171);

		transform.Find("description").GetComponent<UnityEngine.UI.Text>().text = description;
		transform.Find("check").gameObject.SetActive(p.permanent && p.purchased.content);

		if(product == Purchases.Products.Supporter){
			if(p.permanent && p.purchased.content){
				transform.Find("left").gameObject.SetActive(false);
			} else {
				transform.Find("left").gameObject.SetActive(true);
				int left = Purchases.GetSupporter();
				// The count fills the {0} slot, and GetText is passed whether the count differs
				// from one.
				transform.Find("left").GetComponent<UnityEngine.UI.Text>().text = Localization.GetText(266, left != 1).Replace("{0}", left.ToString());
			}
		}

		// The price tag shows only for an initialised product that has not been bought.
		transform.Find("temp").gameObject.SetActive(p.initialized && !p.purchased.content);
		if(p.initialized) transform.Find("temp/text").GetComponent<UnityEngine.UI.Text>().text = p.price;
	}
}
