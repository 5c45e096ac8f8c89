/*
 * Activates each of five objects the first time the target comes within 12 units of that object's
 * matching position.
 */
using UnityEngine;
using UnityEngine.UI;

public class monall : MonoBehaviour
{
    public Transform target;
    public Transform target2;
    public Transform tarpe2;
    public Transform tarpe3;
    public Transform tarpe4;
    public Transform tarpe5;
    public GameObject pe2, pe3, pe4, pe5, pe1;
    /// <summary>
    /// Each of these five flags starts at 2, meaning its object is not yet shown, and is set to 1
    /// once it fires. Each object is therefore activated at most once.
    /// </summary>
    public int t = 2;
    public int to = 2;
    public int i = 2;
    public int io = 2;
    public int l = 2;

    void Update()
    {
        // The first check pairs target2 with pe1. The other four checks pair tarpe2 to tarpe5 with
        // pe2 to pe5 and work in the same way.
        if(Vector3.Distance(target2.position, target.position) <= 12 && t == 2)
        {
            pe1.SetActive(true);
            t = 1;
        }
        if(Vector3.Distance(tarpe2.position, target.position) <= 12 && to == 2)
        {
            pe2.SetActive(true);
            to = 1;
        }
         if(Vector3.Distance(tarpe3.position, target.position) <= 12 && i == 2)
        {
            pe3.SetActive(true);
            i = 1;
        }
        if(Vector3.Distance(tarpe4.position, target.position) <= 12 && io == 2)
        {
            pe4.SetActive(true);
            io = 1;
        }
        if(Vector3.Distance(tarpe5.position, target.position) <= 12 && l == 2)
        {
            pe5.SetActive(true);
            l = 1;
        }
     }
}
