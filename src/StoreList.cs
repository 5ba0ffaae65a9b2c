/*
 * Vertical layout for the store rows. Refresh scrolls to the top, shows only rows whose
 * availability check passes, and sizes the container to their heights plus margins. It then
 * anchors each visible row as a fraction of that total and refreshes any ProductLabel on it.
 */
using System.Collections.Generic;
using UnityEngine;

public class StoreList : MonoBehaviour {
	public List<RectTransform> elements;
	public static StoreList instance;
	const float margin = 10;

	void Start(){
		Refresh();
		instance = this;
	}

	public void Refresh(){
		transform.parent.GetComponent<UnityEngine.UI.ScrollRect>().normalizedPosition = new Vector2(0.5f, 1);

		List<RectTransform> visibles = new List<RectTransform>();

		float height = 0;
		for(int i=0; i<elements.Count; i++){
			if(GetAvailable(i)){
				elements[i].gameObject.SetActive(true);
				visibles.Add( elements[i] );
				// Row heights come from offsetMin.y as negative numbers, with a negative margin
				// for each gap. Two rows of -100 give -200 - 30 = -230, and negating that gives a
				// total of 230.
				height += elements[i].offsetMin.y;
			} else {
				elements[i].gameObject.SetActive(false);
			}
		}

		height += -margin * (visibles.Count+1);

		GetComponent<RectTransform>().offsetMin = new Vector2(0, height);

		height *= -1;

		float acumHeight = margin;
		for(int i=0; i<visibles.Count; i++){
			RectTransform rect = visibles[i];

			float h = visibles[i].offsetMin.y;

			rect.localScale = Vector3.one;
			// Each row is anchored at 1 minus the running offset over the total: the first at 1 -
			// 10/230, the next at 1 - 120/230 after adding the margin and 100.
			rect.anchorMax = new Vector2(0.96839f, 1 - acumHeight / height);
			rect.anchorMin = new Vector2(0.031f, 1 - acumHeight / height);
			rect.offsetMin = new Vector2(0,0);
			rect.offsetMax = new Vector2(0,h*-1);
			rect.anchoredPosition3D = new Vector3(0, h*0.5f, 0);

			acumHeight += margin;
			acumHeight -= h;

			if(rect.GetComponent<ProductLabel>() != null) rect.GetComponent<ProductLabel>().Refresh();
		}
	}

	bool GetAvailable(int _index){
		bool avail = true;
		switch(_index){
			// Row 0 shows when no rune videos remain or a video is available; rows past index 3
			// always show.
			case 0: avail = Publi.runeVideos <= 0 || Publi.videoDisponible; break;
			case 1: avail = Purchases.GetSupporter()>0;break;
			case 2: avail = !Stats.doneFacebook;break;
			case 3: avail = !Stats.doneTwitter;break;
		}
		return avail;
	}
}
