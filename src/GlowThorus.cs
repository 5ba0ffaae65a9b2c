/*
 * Draws a 25-point half circle on a line renderer, two sorting orders below its parent's renderer.
 * The default is the lower half; inv gives the upper half. Enabling tints it with the control
 * colour unless extra is set. While either shield flag is on, it keeps that colour matched every
 * frame.
 */
using UnityEngine;

public class GlowThorus : MonoBehaviour {
	public bool inv;
	public bool extra;

	void OnEnable(){
		if (Control.instance != null && !extra)
		{
			Color c = Control.instance.currentColor;
			c.a = 1f;
			GetComponent<LineRenderer>().material.color = c;
		}
	}

	void Update()
	{
		if (Control.shield || Control.pshield)
		{
			Color c = Control.instance.currentColor;
			c.a = 1f;
			if (GetComponent<LineRenderer>().material.color != c)
			{
				GetComponent<LineRenderer>().material.color = c;
			}
		}
	}


	// Use this for initialization
	void Start () {
		GetComponent<LineRenderer>().sortingLayerID = transform.parent.GetComponent<Renderer>().sortingLayerID;
		GetComponent<LineRenderer>().sortingOrder = transform.parent.GetComponent<Renderer>().sortingOrder - 2;
		int vert = 25;
		GetComponent<LineRenderer>().SetVertexCount(vert);
		for (int r = 0;r < vert;r ++){
			// sin is never negative for r from 0 to 24, so the sign choice alone picks the half:
			// -1 gives y at or below 0.
			GetComponent<LineRenderer>().SetPosition(r, new Vector3(Mathf.Cos(Mathf.PI * r/(vert-1)), (inv ? 1f : -1f) * Mathf.Sin(Mathf.PI * r/(vert-1)), 0));
		}
	}
}
