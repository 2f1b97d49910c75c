/*
 * Reacts to particles from this system. On level 7, hitting the object named Surface raises the
 * surface according to the excavator's attempt count. Hitting an object tagged Finish untags it
 * and lifts it. On level 11, the level completes once no Finish-tagged objects remain.
 */
using DG.Tweening;
using UnityEngine;

public class SandParticles : MonoBehaviour
{
    public GameObject surface,stand;
    public  GameObject[] roadParts;
    int count;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnParticleCollision(GameObject other)
    {
        print("Paticle coll with : " +other.gameObject.name);
        if (other.gameObject.name == "Surface" && Preferences.Instance.Level == 7)
        {
            UpTheSurface();
        }
        if(other.gameObject.tag == "Finish")
        {
            // It is untagged at once so later particles skip it, and the remaining-Finish count
            // can drop to zero while other lifts are still tweening.
            other.gameObject.tag = "Untagged"; 
            other.gameObject.transform.DOLocalMoveY(0.158f, 3f).OnComplete(() =>
             {
                 if (GameObject.FindGameObjectsWithTag("Finish").Length <= 0)
                 {
                     if (Preferences.Instance.Level == 11)
                     {
                       
                         FindObjectOfType<GameManager>().LevelComplete();

                     }
                 }

             });
        }
    }
    void UpTheSurface()
    {
        // On attempt 0 the surface rises to local Y -1; on attempt 1 it rises to 0 and the level
        // completes when that tween ends.
        if (FindObjectOfType<ExcavatorControl>().attempt == 0)
        {
             surface.transform.DOLocalMoveY(-1f, 2f);
        }else if (FindObjectOfType<ExcavatorControl>().attempt == 1)
        {
            surface.transform.DOLocalMoveY(0f, 2f).OnComplete(() =>
            {
                FindObjectOfType<GameManager>().LevelComplete();

            });
        }
    }
   
}
