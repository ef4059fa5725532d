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
			Vector3 no2 = Input.mousePosition;	
			Vector3 no3 = cameraPrg.ScreenToWorldPoint(no2);
			// Fixed depth ignores the camera distance.
			no3.z = 1f;

			ieffects[no].gameObject.transform.position = no3;

			ieffects[no].Play(false);
            // Wraps after the last child so taps cycle through the effects in turn; with no
            // EffectGroup children, indexing above fails.
            if (++no > ieffects.Length - 1) no = 0;
        }
	}
}
