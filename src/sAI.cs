/*
 * Moves and animates an enemy by its distance to target2 each frame. Beyond 12 units it stands;
 * within 3.5 it plays the attack animation and tries a hit. Otherwise it walks toward stalkerDest
 * through the NavMeshAgent. Hits are gated by frame counters, not time: t grows by one each frame
 * in range, and hit damages the HpBar on Hp once t passes a threshold.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sAI : MonoBehaviour
{
    public GameObject stalkerDest;
    public GameObject stalkerEnemy;
    private UnityEngine.AI.NavMeshAgent stalkerAgent;
    public Transform target;
    public Transform target2;

  
    public int damate = 50;


    public int t;
    public int t2;

    public string mon;
    public GameObject people;
    public GameObject Hp;
    public void Start()
    {
        stalkerAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
    }

    public void Update()
    {

        print("2 :" + Vector3.Distance(transform.position, target2.position));
        if(Vector3.Distance(transform.position, target2.position) > 12f)
        {
            stalkerEnemy.GetComponent<Animator>().Play("stan");
            mon = "stan";
        }
        else if (Vector3.Distance(transform.position, target2.position) <= 3.5f)
        {
            stalkerEnemy.GetComponent<Animator>().Play("attt");
            t++;
            StartCoroutine(hit());
            print("Hi");
        }
        else
        {
            
            stalkerEnemy.GetComponent<Animator>().Play("Walk");
            stalkerAgent.SetDestination(stalkerDest.transform.position);
            mon = "walk";
            t2 = 0;
        }
    }

    public IEnumerator hit(){
        print("ahhhhhhh jab");
        // This uses integer division. Example: with t2 at 0, the first hit lands when t reaches
        // 400, leaving t at 0 and t2 at 1. The second branch then needs t to reach 600 and sets t
        // to -200. Walking resets t2 to 0 but leaves t.
        if(Vector3.Distance(transform.position, target2.position) <= 3.5f && t/(400+t2*200) >=1 &&t2!=1)
        {
            Hp.GetComponent<HpBar>().Damage(damate);
            t-=400;
            t2=1;
        }
        else if(Vector3.Distance(transform.position, target2.position) <= 3.5f && t/600 >=1)
        {
            
                Hp.GetComponent<HpBar>().Damage(damate);
                t-=800;
                t2++;
          
        }

        yield return new WaitForSeconds(3);
    }
    
}
