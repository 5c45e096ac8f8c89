/*
 * Each frame turns whop to face who by setting its rotation from the vector between them.
 */
using UnityEngine;

public class tiammm : MonoBehaviour
{
    public Transform who;
    public Transform whop;
    

    void Update()
    {
        Vector3 direction = who.position - whop.position;
        whop.rotation = Quaternion.LookRotation(direction);

        print(whop.position.ToString() +"  "+who.position.ToString()+ direction.ToString());
    }
}
