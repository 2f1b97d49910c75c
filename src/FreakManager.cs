/*
 * Copies ControlFreak2 input axes every frame into the state fields of the excavator, mobile
 * crane, crane, mobile tower crane and tower-crane rope. The excavator and crane then act on those
 * values in FixedUpdate.
 */
using UnityEngine;

public class FreakManager : MonoBehaviour {

	public ExcavatorControl excavator;
	public MobileCran cranControlls;
	public CranController Crane;
	public LogicRopeWithCoil rope;
	public LogicRopeWithCoil ropeTowerCrane;
	public MobileTowerCrane mobilerTowerCrane;



	// Update is called once per frame
	void Update () 				
	{
		// Casting to int truncates toward zero, so an axis of 0.7 becomes 0 and only a full ±1
		// deflection moves a part.
		excavator.StateBody = (int)ControlFreak2.CF2Input.GetAxis ("ExcvatorHor");
		excavator.StateLBow = (int)ControlFreak2.CF2Input.GetAxis ("ExcvatorVer");
		excavator.StateArm = (int)ControlFreak2.CF2Input.GetAxis ("ArmHandVer");
		excavator.StateHand = (int)ControlFreak2.CF2Input.GetAxis ("ArmHandHor");
		cranControlls.StateBody = (int)ControlFreak2.CF2Input.GetAxis ("CranBodyHor");
		cranControlls.StateLBow = (int)ControlFreak2.CF2Input.GetAxis ("MCraneVer");

		Crane.StateRotatPart = (int)ControlFreak2.CF2Input.GetAxis ("SCranRotateHor");
		Crane.StateScroll = (int)ControlFreak2.CF2Input.GetAxis ("SCranRotateVer");

		mobilerTowerCrane.StateBody = (int)ControlFreak2.CF2Input.GetAxis ("MobilerCranRH");
		mobilerTowerCrane.StateLBow = (int)ControlFreak2.CF2Input.GetAxis ("MobilerCraneRV");
		mobilerTowerCrane.StateExtexShrink = (int)ControlFreak2.CF2Input.GetAxis ("MobilerCraneLH");
		ropeTowerCrane.myState = (int)ControlFreak2.CF2Input.GetAxis ("MobilerCraneLV");

	}
		


}
