/*
 * Sways the object endlessly: it rotates to the tilted z angle over 0.3 seconds, then back to 0,
 * then restarts from the completion callback.
 */
using UnityEngine;
using DG.Tweening;
public class Grass : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Moving ();
	}
	
	void Moving(){
		
		transform.DORotate (new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, -4.409f), 0.3f)
			.OnComplete (() => {
			transform.DORotate (new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, 0.0f), 0.3f)
				.OnComplete (() => {
					Moving ();
				});
		});
	}
}
