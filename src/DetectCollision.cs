/*
 * Relays trigger contacts on the object named Pivot to the scene's Buildozer, which removes
 * pickable stones or trees.
 */
using UnityEngine;

public class DetectCollision : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		// Names and tag must match exactly; any other object entering is ignored.
		if ((other.gameObject.tag == "PickAble" &&other.gameObject.name == "Stone") && (this.gameObject.name == "Pivot" )) 
		{
			FindObjectOfType<Buildozer>().DestroyStone(other.gameObject);
		} 
		else if ((other.gameObject.tag == "PickAble" && other.gameObject.name == "Tree") && (this.gameObject.name == "Pivot")) 
		{
			print ("Doing Work");
			FindObjectOfType<Buildozer>().DestroyTree(other.gameObject);

		}

	}
}
