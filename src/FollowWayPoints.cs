using UnityEngine;

/// <summary>
/// Walks the points of a WayPoints path in order at speed, and starts over after the last.
/// </summary>
public class FollowWayPoints : MonoBehaviour
{
    public WayPoints pathToFollow;
    public float speed = 2f;
    public float reachDistance = 0.1f;
    int currentWayPoint;

    void Update()
    {
        if (pathToFollow.paht_objs.Count == 0)
        {
            return;
        }
        Vector3 target = pathToFollow.paht_objs[currentWayPoint].position;
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (Vector3.Distance(transform.position, target) <= reachDistance)
        {
            currentWayPoint = (currentWayPoint + 1) % pathToFollow.paht_objs.Count;
        }
    }
}
