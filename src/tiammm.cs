using UnityEngine;

public class tiammm : MonoBehaviour
{
    public Transform who;
    public Transform whop;
    

    void Update()
    {
        Vector3 frot = who.position - whop.position;
        whop.rotation = Quaternion.LookRotation(frot);

        print(whop.position.ToString() +"  "+who.position.ToString()+ frot.ToString());
    }
}
