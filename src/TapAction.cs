/*
 * On each left mouse press, moves the next child EffectGroup to the clicked world point and plays
 * it, cycling through them in turn.
 */
using UnityEngine;

public class TapAction : MonoBehaviour {

	private EffectGroup[] ieffects;
	private int no;

	private Camera cameraPrg;

	// Use this for initialization
	void Start () {
		cameraPrg = transform.parent.GetComponent<Camera> ();
		ieffects = GetComponentsInChildren<EffectGroup> ();
	}
	
	// Update is called once per frame
	void Update () {
		if( FlickSettings.FIDOBAMOFHG <= 0 ){
			return;
		}

		if (Input.GetMouseButtonDown(0)) {
			Vector3 screenPos = Input.mousePosition;	
			Vector3 worldPos = cameraPrg.ScreenToWorldPoint(screenPos);
			// Depth is fixed at 1.
			worldPos.z = 1f;

			ieffects[no].gameObject.transform.position = worldPos;

			ieffects[no].Play(false);
            // Wraps the index, so with three groups, play order is 0, 1, 2, 0.
            if (++no > ieffects.Length - 1) no = 0;
        }
	}
}
