/*
 * Knife swing for six enemies: Fire1 plays the attack animation and damages each enemy whose range
 * Transform lies within 4.5 units of target. The GameObjects monq and tarpe2 to tarpe6 pair in
 * order with monq01, tarpe22, tarpe33, tarpe41, tarpe55 and tarpe66. The Transform of each pair is
 * measured and the GameObject's forBoss takes damate. Half a second later the animator plays None.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class KnifeAttack2 : MonoBehaviour
{
    public Animator anima;
    public GameObject target2;
    public Transform target;
    public GameObject tarpe2;
    public GameObject tarpe3;
    public GameObject tarpe4;
    public GameObject tarpe5;
    public GameObject tarpe6;
    public Transform tarpe22;
    public Transform tarpe33;
    public Transform tarpe41;
    public Transform tarpe55;
        
    public Transform tarpe66;
    public GameObject monq;
    public Transform monq01;
    
   
    public int damate = 50;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("Fire1"))
        {
            // Each press starts its own coroutine, so presses inside the half-second window
            // overlap and each one deals its damage at once.
            StartCoroutine(Attack());
           

        }
    }


   public IEnumerator Attack()
    {
        
        anima.GetComponent<Animator>().Play("Knife-Attack555");
        print("OKKKK5");
        
        // Reach here is 4.5 units rather than 5; a distance of exactly 4.5 still counts as a hit.
        if ((Vector3.Distance(target.position, monq01.position)) <= 4.5f)
        {
            monq.GetComponent<forBoss>().TakeDamage(damate);
        }
        if ((Vector3.Distance(target.position, tarpe22.position)) <= 4.5f)
        {
              tarpe2.GetComponent<forBoss>().TakeDamage(damate);
        }
        if ((Vector3.Distance(target.position, tarpe33.position)) <= 4.5f)
        {
            tarpe3.GetComponent<forBoss>().TakeDamage(damate);
        }
        if ((Vector3.Distance(target.position, tarpe41.position)) <= 4.5f)
        {
            tarpe4.GetComponent<forBoss>().TakeDamage(damate);
        }
        if ((Vector3.Distance(target.position, tarpe55.position)) <= 4.5f)
        {
            tarpe5.GetComponent<forBoss>().TakeDamage(damate);
        }
        if ((Vector3.Distance(target.position, tarpe66.position)) <= 4.5f)
        {
            tarpe6.GetComponent<forBoss>().TakeDamage(damate);
        }
        yield return new WaitForSeconds(.5f);
        
        anima.GetComponent<Animator>().Play("None");
    }

   }
