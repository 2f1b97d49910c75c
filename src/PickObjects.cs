/*
 * When this object collides with something tagged Loader, it takes the Loader tag itself. On level
 * 18, once no PickAble objects remain in the scene, it tells the excavator to switch to the
 * loader.
 */
using UnityEngine;

public class PickObjects : MonoBehaviour
{
    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Loader" && gameObject.tag != null)
        {
            gameObject.tag = "Loader";
            print("Obects : " + GameObject.FindGameObjectsWithTag("PickAble").Length);
            if (GameObject.FindGameObjectsWithTag("PickAble").Length <= 0 && Preferences.Instance.Level == 18)
            {
                FindObjectOfType<ExcavatorControl>().SwitchToLoader();
            }
        }
    }
}
