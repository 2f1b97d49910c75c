/*
 * Sets up the scene for the current level: it activates one object from Levels by its 1-based
 * number and adjusts the FreeLookCam angles, ground, vehicles, construction areas and UI button
 * layout for particular levels. The level number comes from Preferences.Instance.Level, or from
 * testLevelNum when testLevel is on.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;


public class LevelManager : MonoBehaviour
{
    [Header("Levels Settings")]
    public GameObject[] Levels;
    int curLevel;
    [Header("Only for Testing Levels")]
    public bool testLevel;
    public int testLevelNum = 1;
    [Header("Specic levels UI")]
    public GameObject btnLeftRigh;
    public GameObject btnLeft;
    public GameObject btnRight;
    public GameObject ground;
    public GameObject underContrucionArea;
    public GameObject newConstructedArea;
    public Transform reversButton;
    public GameObject environmentCars;
    public GameObject boats;
    // Use this for initialization
    void Start()
    {
        if (testLevel)
        {
            curLevel = testLevelNum;
            // Writes the test number back to Preferences so that other scripts read the same
            // level.
            Preferences.Instance.Level = testLevelNum;
        }
        else
        {
            curLevel = Preferences.Instance.Level;
        }
        // Levels is 0-based while level numbers start at 1, so level 1 enables Levels[0]; a level
        // of 0 or above Levels.Length is out of range.
        Levels[curLevel - 1].SetActive(true);

        if (curLevel == 2 || curLevel == 5 || curLevel == 6|| curLevel == 7 || curLevel == 8 || curLevel == 9 || curLevel == 10 || curLevel == 11 || curLevel == 12)
        {
            FindObjectOfType<FreeLookCam>().m_LookAngle =-90f;
        }
        else if (curLevel == 3)
        {
            FindObjectOfType<FreeLookCam>().m_LookAngle =-52f;

        }
        if (curLevel == 12)
        {
            FindObjectOfType<FreeLookCam>().m_TiltMin = -10;
        }
        else if (curLevel == 10)
        {
            FindObjectOfType<FreeLookCam>().m_TiltMin = -15;
        }

        if (curLevel==4)
        {
            ground.SetActive(false);
        }

        // These checks read Preferences directly; with testLevel on it was set to curLevel above,
        // so both agree.
        if (Preferences.Instance.Level==7)
        {
            boats.SetActive(false);
            environmentCars.SetActive(false);
        }
        if (Preferences.Instance.Level==3)
        {
            ChangeButtonsPositions();    
        }

        if (Preferences.Instance.Level>=11)
        {
            underContrucionArea.SetActive(false);
            newConstructedArea.SetActive(true);
        }
    }

    public void ChangeButtonsPositions()
    {
        btnLeftRigh.SetActive(false);
        // Anchors the reverse button to the bottom-left corner and hides the left/right group;
        // ResetButtonsPositions undoes this by anchoring it bottom-right and showing the group.
        reversButton.GetComponent<RectTransform>().anchorMin=new Vector2(0,0);
        reversButton.GetComponent<RectTransform>().anchorMax=new Vector2(0,0);
        reversButton.GetComponent<RectTransform>().anchoredPosition=new Vector2(-439,-178);
    }

    public void ResetButtonsPositions()
    {
        btnLeftRigh.SetActive(true);
        reversButton.GetComponent<RectTransform>().anchorMin = new Vector2(1,0);
        reversButton.GetComponent<RectTransform>().anchorMax = new Vector2(1, 0);
        reversButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(301, -178);
    }
}
