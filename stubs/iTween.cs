// Stand-in for the iTween package: MoveBy moves an object by "x" over "time" seconds, linearly.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	float amount, duration, elapsed;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	/// <summary>
	/// Reads only "x" and "time"; iTween itself also honours y, z, delay and easing.
	/// </summary>
	public static void MoveBy (GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.amount = System.Convert.ToSingle (args ["x"]);
		tween.duration = System.Convert.ToSingle (args ["time"]);
	}

	void Update ()
	{
		float step = Mathf.Clamp01 ((elapsed + Time.deltaTime) / duration) - Mathf.Clamp01 (elapsed / duration);
		elapsed += Time.deltaTime;
		transform.localPosition += new Vector3 (amount * step, 0, 0);
		if (elapsed >= duration)
			Destroy (this);
	}
}
