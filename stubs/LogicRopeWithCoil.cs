// Stand-in for the rope package: myState 1 pays the rope out, -1 coils it in, 0 holds; its object's
// y scale follows each physics step, within bounds. No rope simulation.
using UnityEngine;

public class LogicRopeWithCoil : MonoBehaviour
{
	public int myState;
	const float Step = 0.01f, Shortest = 0.1f, Longest = 2f;

	void FixedUpdate ()
	{
		Vector3 s = transform.localScale;
		float length = s.y + myState * Step;
		if (myState != 0 && length >= Shortest && length <= Longest)
			transform.localScale = new Vector3 (s.x, length, s.z);
	}
}
