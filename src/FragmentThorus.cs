/*
 * Spins a ring of fragment transforms around z and swaps each fragment's sorting order as it
 * turns. The ring seems to pass in front of and behind other sprites. Start spaces the angles
 * evenly and puts each child line renderer two orders below its fragment's renderer. OnEnable
 * tints every line with the current control colour when the first line differs.
 */
using UnityEngine;

public class FragmentThorus : MonoBehaviour {
	public Transform[] fragments;
	float[] angles;
	// Use this for initialization
	void Start () {

		angles = new float[fragments.Length];

		// With four fragments, a is 90, so the start angles are 0, 90, 180 and 270.
		float a = 360F/fragments.Length;
		float s = 0;

		for (int i = 0; i < fragments.Length; i++)
		{
			angles[i] = s;
			s+= a;

			fragments[i].GetChild(0).GetComponent<LineRenderer>().sortingLayerID = fragments[i].GetComponent<Renderer>().sortingLayerID;
			fragments[i].GetChild(0).GetComponent<LineRenderer>().sortingOrder = fragments[i].GetComponent<Renderer>().sortingOrder - 2;
		}
	}

	void OnEnable(){
		if (Control.instance != null)
		{
			Color c = Control.instance.currentColor;
			c.a = 1f;
			if (fragments[0].GetChild(0).GetComponent<LineRenderer>().material.color != c)
			{
				for (int i = 0; i < fragments.Length; i++)
				{
					fragments[i].GetChild(0).GetComponent<LineRenderer>().material.color = c;
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {

		for (int i = 0; i < fragments.Length; i++)
		{
			// * and % bind left to right, so the modulo wraps the per-frame step, not the stored
			// angle, which keeps growing.
			angles[i] += Time.deltaTime * 50%360;
			fragments[i].localRotation = Quaternion.Euler(0,0,angles[i]);
			// True when the fragment's up vector has a negative z component. Such fragments get
			// order 14, the others 9.
			bool dir = (fragments[i].position + fragments[i].up).z < fragments[i].position.z;
			int idr = dir ? (14) : (9);
			if (idr != fragments[i].GetComponent<Renderer>().sortingOrder)
			{
				fragments[i].GetComponent<Renderer>().sortingOrder = idr;
				fragments[i].GetChild(0).GetComponent<LineRenderer>().sortingOrder = idr - 2;
			}

		}

	}
}
