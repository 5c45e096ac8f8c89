/*
 * Each Fire1 press plays a knife animation and damages the forBoss on monq once, but only if
 * target and target2 are within 5 units of each other. Half a second later the animator goes back
 * to the None state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KnifeAttack : MonoBehaviour
{
    public Animator animm;
    public Transform target2;
    public Transform target;
    public int damate;
    public int d;
    public GameObject monq;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("Fire1"))
        {
            StartCoroutine(Attack());
            print("AAAAAAAAAAAAA");

        }
    }


   public IEnumerator Attack()
    {
        
        animm.GetComponent<Animator>().Play("Knife-Attack555");
        // d is 0 while the swing is in progress and 1 after it finishes.
        d = 0;

        if ((Vector3.Distance(target.position, target2.position)) <= 5f)
        {
            print("lllllllllllll"+ Vector2.Distance(target.position, target2.position).ToString());
            monq.GetComponent<forBoss>().TakeDamage(damate);
        }

        yield return new WaitForSeconds(.5f);
        
        animm.GetComponent<Animator>().Play("None");
        d = 1;
    }

}
