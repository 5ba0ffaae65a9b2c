/*
 * Builds the pet rows. The first list to initialize becomes the static instance and sizes its
 * content once. Restart then creates any missing "pet"+i row and repopulates every row.
 */
using System;
using UnityEngine;

public class PetList : MonoBehaviour
{
	private void Start()
	{
		this.Initialize();
	}

	private void Initialize()
	{
		if (PetList.instance == null)
		{
			PetList.instance = this;
			// With petNum 10, a row offsetMin.y of -138 and margin 10, this gives -1380 - 99 =
			// -1479.
			float y = PetStats.petNum * this.pet.GetComponent<RectTransform>().offsetMin.y - (this.margin * PetStats.petNum - 1f);
			base.GetComponent<RectTransform>().offsetMin = new Vector2(0f, y);
		}
		this.Restart();
	}

	public void Restart()
	{
		if (PetList.instance == null)
		{
			this.Initialize();
			return;
		}
		for (int i = 0; i < PetStats.petNum; i++)
		{
			if (base.transform.Find("pet" + i) == null)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.pet);
				gameObject.name = "pet" + i;
				RectTransform rect = gameObject.GetComponent<RectTransform>();
				rect.SetParent(base.transform);
				rect.localScale = Vector3.one;
				// Rows are anchored at equal fractions from the top: with 10 pets, row 3 sits at
				// 0.7, 138 units tall and centered 69 below the anchor.
				rect.anchorMax = new Vector2(0.96839f, 1f - (float)i / (float)PetStats.petNum);
				rect.anchorMin = new Vector2(0.031f, 1f - (float)i / (float)PetStats.petNum);
				rect.offsetMin = new Vector2(0f, 0f);
				rect.offsetMax = new Vector2(0f, 138f);
				rect.anchoredPosition3D = new Vector3(0f, -69f, 0f);
			}
			base.transform.Find("pet" + i).GetComponent<PetLabel>().Poblate(i);
		}
	}

	public GameObject pet;

	public Sprite[] icons;

	public static PetList instance;

	private float margin = 10f;
}
