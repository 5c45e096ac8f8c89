/*
 * Space shows the first child as the attack area, and Update hides it again once more than 0.25
 * seconds have built up in timer.
 */
using UnityEngine;

public class att : MonoBehaviour
{
    GameObject attackArea;
    bool attacking;
    float timer;
    float attackTime = 0.25f;
    void Start()
    {
        // There must be at least one child; the first child is the hitbox that gets toggled.
        attackArea = transform.GetChild(0).gameObject;
    }

    void Update()
    {
     
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Attack();
        }

        if (attacking)
        {
            timer += Time.deltaTime;
            if (timer > attackTime)
            {
                timer = 0;
                attacking = false;
                attackArea.SetActive(attacking);
            }
        }
    }

    void Attack()
    {
        attacking = true;
        attackArea.SetActive(attacking);
    }
}
