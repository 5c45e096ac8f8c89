using UnityEngine;

public class att : MonoBehaviour
{
    GameObject attaceArea;
    bool attacking;
    float timer;
    float attackTime = 0.25f;
    void Start()
    {
        attaceArea = transform.GetChild(0).gameObject;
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
                attaceArea.SetActive(attacking);
            }
        }
    }

    void Attack()
    {
        attacking = true;
        attaceArea.SetActive(attacking);
    }
}
