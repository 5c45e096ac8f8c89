/*
 * Deals a fixed 150 damage to any forBoss-bearing collider that enters this trigger.
 */
using UnityEngine;

public class AttackArea : MonoBehaviour

{
    private int damage =150;
    private void OnTriggerEnter(Collider other)

    {

        if (other.GetComponent<forBoss>() != null)
        {
            other.GetComponent<forBoss>().TakeDamage(damage);
        }
    }
}
