/*
 * Leaves a fading trail of sprite copies behind this object while emit is true. A new copy is
 * spawned every ratio seconds until copies are alive. Each copy takes the current sprite,
 * position, rotation and color, then fades and drifts along dir. Faded copies are deactivated and
 * moved to disabledInstances, and later spawns reuse them before creating new GameObjects.
 */
using UnityEngine;
using System.Collections.Generic;

public class DashEffect : MonoBehaviour {

	public static DashEffect instance;

	private float currentStep;

	public bool emit = false;

	public int copies = 10;
	public float ratio = 0.03f;

	public Color color = Color.white;

	public Vector3 dir = Vector3.up * -1f;

	private List<SpriteRenderer> instances;
	private List<GameObject> disabledInstances;

	void Awake () {
		instance = this;
		instances = new List<SpriteRenderer> ();
		disabledInstances = new List<GameObject> ();
	}
	
	void Update () {
		// A copy is added only while fewer than copies are alive, which caps the trail length.
		if (emit && instances.Count < copies) {
			currentStep -= Time.deltaTime;
			if (currentStep <= 0f){
				currentStep = ratio;
				GameObject _duplicate;
				if(disabledInstances.Count > 0){
					_duplicate = disabledInstances [0];
					disabledInstances.RemoveAt(0);
					_duplicate.SetActive(true);
					// A reused copy takes the source's current sprite, because the sprite may have
					// changed since the copy was made.
					_duplicate.GetComponent<SpriteRenderer>().sprite = GetComponent<SpriteRenderer>().sprite;
				}else{
					_duplicate = new GameObject();
					_duplicate.transform.SetParent(transform);
					_duplicate.transform.localScale = Vector3.one;
					_duplicate.AddComponent<SpriteRenderer>().sprite = GetComponent<SpriteRenderer>().sprite;
				}
				_duplicate.transform.position = transform.position;
				_duplicate.transform.rotation = transform.rotation;
				_duplicate.GetComponent<SpriteRenderer>().color = color;
				instances.Add(_duplicate.GetComponent<SpriteRenderer>());
			}
		}

		// The loop runs backwards because finished copies are removed from instances inside it.
		for (int i = instances.Count-1; i >= 0; i--) {
			SpriteRenderer _inst = instances[i];
			Color _color = _inst.color;
			// Alpha is worked relative to color.a, so 1 means freshly spawned. Each frame removes
			// deltaTime / ratio / (copies-1). With ratio 0.03 and copies 10, a copy fades out over
			// 0.03 × 9 = 0.27 s, matching the time taken to spawn the rest of the trail.
			float _alpha = _color.a*(1f/color.a);
			_alpha -= Time.deltaTime / ratio / (copies-1);
			if (_alpha <= 0f){
				instances.Remove(_inst);
				disabledInstances.Add(_inst.gameObject);
                _inst.gameObject.SetActive(false);
			}else{
				_color.a = _alpha/(1f/color.a);
				_inst.color = _color;
				_inst.gameObject.transform.position += dir * Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Destroys copies that are still active. Pooled copies in disabledInstances are not handled
	/// here.
	/// </summary>
	void OnDestroy(){
		if(instances != null) {
			for (int i = instances.Count-1; i >= 0; i--) {
	            if(instances[i] != null){
					GameObject _instance = instances[i].gameObject;
					Destroy(_instance);
				}
				instances.RemoveAt(i);
			}
		}
	}
}
