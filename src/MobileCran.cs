/*
 * Drives the mobile crane's moving parts. Start enables rain on a 1-in-4 roll (Random.Range(0,4)
 * yields 0 to 3, and only 3 counts) and enables the breaking ball in level 17. FixedUpdate keeps
 * the rope at its marker, then turns the body and extends or retracts the rod by fixed steps while
 * StateBody and StateLBow are 1 or -1. The pointer handlers hold the rope's myState at 1 or -1
 * while pressed and set it to 0 on release.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MobileCran : MonoBehaviour {
	[Header("Basic Excvator Controlls")]
		public Transform body;
	    public Transform lBow;
	    public float minBody;     
		public float maxBody;
		public float minLBow;
		public float maxLBow;
	    public int StateBody;
	    public int StateLBow;
	    public GameObject cranRod;
	    public GameObject rope;
	    public GameObject breakingBall;
	    public Transform position;
	[Header("Sounds Settings")]
		public AudioClip bodyClip;
		public AudioSource audBody;

	    private float angle;
	    public GameObject rainParitcles;
	    int randomNumber;

	  public GameObject SilencerParticles;

	  bool moveUp;
	  bool moveDown;
	  float yAxis = 0.3210275f;

	  	void Start () {

			randomNumber = Random.Range(0,4);
			print("Random Number: " + randomNumber);
			if(randomNumber == 3)
			{
			rainParitcles.SetActive(true);
			}
      
      if(Preferences.Instance.Level == 17)
      {
        breakingBall.SetActive(true);
      }
	    
		}

	    void Update () {

	    	if( gameObject.GetComponent<RCC_CarControllerV3>().gasInput == 0 )
			{
				SilencerParticles.SetActive(false);
			}
			else
			{
				SilencerParticles.SetActive(true);
			}
	      
	    }
	  void FixedUpdate()
	  {
	    
	    rope.transform.position = position.transform.position;
	    switch (StateBody)
	        {
	            case 1:
	                angle = body.transform.localEulerAngles.y;
	                // Maps 0–360 to -180–180, so 350 becomes -10 and minBody can be negative. The
	                // limit is checked before the 0.4 degree step, so with maxBody 30 an angle of
	                // 29.9 ends at 30.3.
	                angle = (angle > 180) ? angle - 360 : angle;
	                if (angle < maxBody)
	                    body.localEulerAngles += new Vector3(0f, 0.4f, 0f);
	                break;

	            case -1:
	                angle = body.transform.localEulerAngles.y;
	                angle = (angle > 180) ? angle - 360 : angle;
	                if (angle > minBody)
	                    body.localEulerAngles -= new Vector3(0f, 0.4f, 0f);
	                break;
	        }
	      switch (StateLBow)
	        {
	          
	            // Extension has no upper limit; each physics step adds 0.05 to the rod's Y scale.
	            case 1:
	                 yAxis += 0.05f;
	               var length = Mathf.Abs(yAxis); 
	              cranRod.transform.localScale = new Vector3(cranRod.transform.localScale.x, length , cranRod.transform.localScale.z );     
	                break;
	            case -1:
	              // Retraction stops at the starting length of 0.3210275; the early return skips
	              // nothing, because this is the last work in FixedUpdate.
	              if(yAxis <= 0.3210275f)
	              {
	                return;
	              }
	                yAxis -= 0.05f;
	               var length2 = Mathf.Abs(yAxis); 
	              cranRod.transform.localScale = new Vector3(cranRod.transform.localScale.x, length2 , cranRod.transform.localScale.z );     
	              break;
	        }
	      
	  }



	   public void DownPointerDown()
	  {
	    rope.GetComponent<LogicRopeWithCoil>().myState = 1;
	  }
	  public void DownPointerUp()
	  {
	    rope.GetComponent<LogicRopeWithCoil>().myState = 0;
	  }
	  public void UpPointerDown()
	  {
	    rope.GetComponent<LogicRopeWithCoil>().myState = -1;
	  }
	  public void UpPointerUp()
	  {
	    rope.GetComponent<LogicRopeWithCoil>().myState = 0;
	  }





}
