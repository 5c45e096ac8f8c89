/*
 * Subtracts damage from an integer HP and hides a linked object once HP reaches zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class forBoss1 : MonoBehaviour
{
    public Animator animator;
    public GameObject foranimator;
    public int HP;

    public void TakeDamage(int damageAmount)
    {
        HP -= damageAmount;
        print("HPP" + HP.ToString());
        if (HP <= 0)
        {
            // Runs on every hit at or below zero. Deactivating an object that is already inactive
            // has no further effect.
            foranimator.SetActive(false);
        }


    }
}
