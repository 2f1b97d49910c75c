/*
 * Draws the path in the editor. It collects every active descendant transform in hierarchy order,
 * leaving out this object's own transform. It then draws a line from each point to the next and a
 * wire sphere of radius 0.3 at each point after the first.
 */
using System.Collections.Generic;
using UnityEngine;

public class WayPoints : MonoBehaviour
{
    public List<Transform> paht_objs = new List<Transform>();
    private Transform[] transforms;
    public Color rayColor = Color.red;
    void OnDrawGizmos()
    {
        Gizmos.color = rayColor;
        // The list is rebuilt on every gizmo draw, so adding or reordering children updates the
        // path at once.
        transforms = gameObject.GetComponentsInChildren<Transform>();
        paht_objs.Clear();
      
        foreach (Transform path_obj in transforms)
        {
            if (path_obj != transform)
            {
                paht_objs.Add(path_obj);
            }
        }
        for (int i = 0; i < paht_objs.Count; i++)
        {
            Vector3 position = paht_objs[i].position;
            // For points A, B and C this draws lines A to B and B to C, with spheres only on B and
            // C.
            if (i > 0)
            {
                Vector3 previous = paht_objs[i - 1].position;
                Gizmos.DrawLine(previous, position);
                Gizmos.DrawWireSphere(position, 0.3f);
            }
        }
    }
}
