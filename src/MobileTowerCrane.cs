/*
 * Drives three crane motions each physics step from public state flags: StateBody turns the body
 * about its local Y axis, StateLBow tilts the lBow part about X, and StateExtexShrink slides the
 * two extension parts together. A value of 1 moves a part toward its max, -1 toward its min, and
 * any other value holds it still. Each limit is checked before the step is applied, so a part can
 * pass a limit by up to one step. Start also turns on rain in about one run in four.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;

public class MobileTowerCrane : MonoBehaviour
{
    float yAxis = 0.3210275f;
    [Header("Basic Mobile Tower Crane Controlls")]
    public Transform body;
    public Transform lBow;
    public float minBody;
    public float maxBody;
    public float minLBow;
    public float maxLBow;
    public int StateBody;
    public int StateLBow;
    public int StateExtexShrink;
    public GameObject extendPart1;
    public GameObject extendPart2;
    public GameObject rope;
    [Header("Basic Mobile Tower Crane Controlls")]
    private float angle;
    public GameObject rainParitcles;
    int randomNumber;
    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range leaves out the upper bound, so this gives 0 to 3.
        randomNumber = Random.Range(0, 4);
        if (randomNumber == 2)
        {
            rainParitcles.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void FixedUpdate()
    {
        switch (StateBody)
        {
            case 1:
                angle = body.transform.localEulerAngles.y;
                // localEulerAngles reports 0 to 360; folding values over 180 makes 350 read as
                // -10, so negative minBody or minLBow limits compare correctly.
                angle = (angle > 180) ? angle - 360 : angle;

                if (angle < maxBody)
                {
                    // A fixed 0.4 degrees per physics step, not scaled by time, so the turn rate
                    // follows the fixed timestep.
                    body.localEulerAngles += new Vector3(0, 0.4f, 0);
                }

                break;

            case -1:
                angle = body.transform.localEulerAngles.y;
                angle = (angle > 180) ? angle - 360 : angle;

                if (angle > minBody)
                {
                    body.localEulerAngles -= new Vector3(0, 0.4f, 0);
                }

                break;
        }
        switch (StateLBow)
        {
            case 1:
                angle = lBow.transform.localEulerAngles.x;
                angle = (angle > 180) ? angle - 360 : angle;

                if (angle < maxLBow)
                {
                    lBow.localEulerAngles += new Vector3(0.3f, 0, 0);
                }

                break;

            case -1:
                angle = lBow.transform.localEulerAngles.x;
                angle = (angle > 180) ? angle - 360 : angle;

                if (angle > minLBow)
                {
                    lBow.localEulerAngles -= new Vector3(0.3f, 0, 0);
                }
                break;
        }


        switch (StateExtexShrink)
        {
            case 1:
                // Extending moves both parts back along their own local axes at one unit per
                // second while extendPart1's local z stays within -0.9 to 0.1; retracting checks
                // extendPart2's z within -1 to 0 instead.
                if (extendPart1.transform.localPosition.z <= 0.1f)
                {
                    if (extendPart1.transform.localPosition.z >= -0.9f)
                    {
                        extendPart1.transform.Translate(Vector3.back * Time.deltaTime);
                        extendPart2.transform.Translate(Vector3.back * Time.deltaTime);
                    }
                   
                }
                
                break;

            case -1:
                if (extendPart2.transform.localPosition.z <= 0f)
                {
                    if (extendPart2.transform.localPosition.z >= -1)
                    {
                        extendPart2.transform.Translate(Vector3.forward * Time.deltaTime);
                        extendPart1.transform.Translate(Vector3.forward * Time.deltaTime);
                    }
                }
                break; 
        }
    }
}
