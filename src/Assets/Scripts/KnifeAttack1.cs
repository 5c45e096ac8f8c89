/*
 * This is the same knife swing, but it checks several enemies and damages each one within 5 units
 * of target by damate. Each monqN GameObject holds the forBoss to hurt, and monqN1 is the
 * Transform whose range is measured for it. Both members of a pair must therefore point to the
 * same enemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class KnifeAttack1 : MonoBehaviour
{
    public Animator anima;
    public GameObject target2;
    public Transform target;
    public int d;
    public int damate = 50;
    public GameObject monq;
    public GameObject monq1;
    public GameObject monq2;
    public GameObject monq3;
    public GameObject monq4;
    public Transform monq01;
    public Transform monq11;
    public Transform monq21;
    public Transform monq31;
    public Transform monq41;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("Fire1"))
        {
            StartCoroutine(Attack());
           

        }
    }


   public IEnumerator Attack()
    {
        
        anima.GetComponent<Animator>().Play("Knife-Attack555");
        print("OKK");
        d = 0;

        // The checks are independent, so one swing can hit several enemies at once, each losing
        // damate (50 by default).
        if ((Vector3.Distance(target.position, monq01.position)) <= 5f)
        {
            monq.GetComponent<forBoss>().TakeDamage(damate);
        }
        if ((Vector3.Distance(target.position, monq11.position)) <= 5f)
        {
              monq1.GetComponent<forBoss>().TakeDamage(damate);
        }
        if ((Vector3.Distance(target.position, monq21.position)) <= 5f)
        {
            monq2.GetComponent<forBoss>().TakeDamage(damate);
        }
        if ((Vector3.Distance(target.position, monq31.position)) <= 5f)
        {
            monq3.GetComponent<forBoss>().TakeDamage(damate);
        }

        // Damage lands at the start of the swing; this wait only holds the animation before it is
        // reset.
        yield return new WaitForSeconds(.5f);
        
        anima.GetComponent<Animator>().Play("None");
        d = 1;
    }

   }
