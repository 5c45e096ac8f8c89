using UnityEngine;

public class AttackArea : MonoBehaviour

{
    private int damage =150;
    private void OnTriggerEnter(Collider colider)

    {

        if (colider.GetComponent<forBoss>() != null)
        {
            colider.GetComponent<forBoss>().TakeDamage(damage);
        }
    }
}
