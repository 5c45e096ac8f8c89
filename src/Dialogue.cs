/*
 * Runs one scene's story from the player's position. StartDi, started once in Start, waits at the
 * distance checkpoints target3, target and target2 in turn, plays timed text lines at each and
 * toggles UI and scene objects between them. A side quest around chik1 runs alongside through
 * Update and the Q and V keys, sharing the stage values p and fo. StartDi pauses until that side
 * quest sets p to 1. questKill, called from forBoss, counts kills and unlocks the second
 * checkpoint after four of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Dialogue : MonoBehaviour
{
    public GameObject objj;
    Rigidbody rb;
    public string namee, namer, namet;
    public GameObject dialogue;
    public TextMeshProUGUI forwalk;
    public TextMeshProUGUI forwa;
    public TextMeshProUGUI forta;
    public GameObject box1, box2, box3, box4, box5;
    public GameObject ramm;
    public GameObject boo;
    public GameObject boss;
    public GameObject monnn;
    public GameObject pon;
    public GameObject hp;
    public Transform target;
    public Transform target2;
    /// <summary>
    /// Side-quest stage: it is 4 until the first conversation ends, then 0; forchik sets it to 2
    /// near chik1 and endchik sets it to 1, which StartDi waits for.
    /// </summary>
    public int p = 4;
    /// <summary>
    /// The t key sets this to 2, which drops the 2-second waits in both conversation loops; each of
    /// those conversations resets it to 1 when it starts.
    /// </summary>
    public int f = 1;
    /// <summary>
    /// Stays 1 until the fourth questKill call, and StartDi cannot reach the first conversation
    /// while it is 1.
    /// </summary>
    public int go = 1;
    public Transform targett;
    public Transform targe;
    public Transform target3;
    public Transform chik1;
    public TextMeshProUGUI Di;
    public GameObject bod;
    public GameObject sun;
    public GameObject chik;
    public GameObject chikf;
    public TextMeshProUGUI Diname;
    public string[] Tex;
    public string[] Texll;
    public string[] Texx;
    public string[] Tex1;
    /// <summary>
    /// These pair with Tex and Tex2 by index, so each must be at least as long as its text array;
    /// "1" names namee as speaker, anything else namer or namet.
    /// </summary>
    public string[] who;
    public string[] who2;
    public string[] Tex2;
    public string[] forlook;
    /// <summary>
    /// i is the main stage (0 to 3) advanced by StartDi, fo orders the side-quest lines in telling,
    /// and j counts questKill calls.
    /// </summary>
    public int i, fo, j = 0;
    void Start()
    {
      
        StartCoroutine(StartDi(target, target2, target3));
        sun.SetActive(false);
        // Reading index 4 requires forlook to hold at least five entries.
        print(forlook[4]);
    }

    // Update is called once per frame
    void Update()
    {
        print(Vector2.Distance(transform.position, target.position));
         if (Input.GetKeyDown("t"))
        {
            print("ok");
            f = 2;
        }
        if (Input.GetKeyDown("q"))
        {
            StartCoroutine(forchik());
        }

         if (Input.GetKeyDown("v"))
        {
            endchik();
        }

         if(i == 2)
        { 
            // telling changes fo before its first wait, so this condition fails on the next frame
            // and only one copy starts.
            if(Vector3.Distance(transform.position, target.position) <= 3f && p == 2 && fo ==2)
            {
                StartCoroutine(telling());
            }
            else if(p == 0 && Vector3.Distance(transform.position, chik1.position) <= 2f && fo == 1)
            {
                StartCoroutine(telling());
            }
            
        }
        
    }

    /// <summary>
    /// Called by forBoss for a kill whose ta is "p". Example: the fourth call makes j 4, activates
    /// objj and raises go to 2, which opens StartDi's second wait; later calls keep raising go, so
    /// it stays above 1.
    /// </summary>
    public void questKill()
    {
        j++;
        if(j>=4)
        {
            objj.SetActive(true);
            go++;
        }
    }
    IEnumerator forchik()
    {
        // The side quest advances only near chik1, and p becomes 2 only after Texll[0] has shown
        // for two seconds; forta is cleared either way.
        if(Vector3.Distance(transform.position, chik1.position) <= 5f)
        {
            chikf.SetActive(false);
            forta.text = Texll[0] ;
            yield return new WaitForSeconds(2);
            p = 2;
        }
        forta.text = "";
        yield return null;
        
    }

   IEnumerator telling()
    {
        if(p == 0 && fo == 1)
        {
            forwa.text = Texll[1];
            fo = 2;
            print("Oppppppppp");
            yield return new WaitForSeconds(4);
        }
        else if(p == 2 && fo == 2)
        {
            forwa.text = Texll[2];
            fo = 3;
            yield return new WaitForSeconds(4);
        }
        

        forwa.text = "";
    }

    void endchik()
    {
        // Completing the side quest sets p to 1, which releases StartDi's wait and its Texx
        // conversation.
        if(Vector3.Distance(transform.position, target.position) <= 5f && p == 2)
        {
            chik.SetActive(true);
            forwa.text = "";
            p = 1;

        }
    }

    IEnumerator StartDi(Transform target, Transform target2, Transform target3)
    {
        forwalk.text = forlook[3];
        // Stage 0 waits for the player to come within 5 units of target3.
        while (Vector3.Distance(transform.position, target3.position) > 5f && i == 0)
                {
                    yield return null;
                }
        if (i  == 0)
        {
            foreach (string line in Tex1)
            {
                forwa.text = line;
                yield return new WaitForSeconds(2);
            }
            forwa.text = "";
            i = 1;
            boo.SetActive(false);
        }
            
        box2.SetActive(true);
        forwalk.text = forlook[1];
        // Keeps waiting while go is 1 even beside target, so both four quest kills and a distance
        // of 3.5 or less are needed.
        while ((Vector3.Distance(transform.position, target.position) > 3.5f && i == 1) || go == 1)
                {
                    print(Vector3.Distance(transform.position, target.position));
                    yield return null;
                }
        
        

        if (i == 1)
        {
                hp.SetActive(false);
                forwalk.text = "";
                i = 2;
                f = 1;
                monnn.SetActive(false);
                ramm.SetActive(true);
                dialogue.SetActive(true);
                


            // With f at 2 no line waits, so the whole loop runs within one frame.
            for (int ia= 0; ia < Tex.Length; ia++)
            {
                if (who[ia] == "1")
                 {
                        Diname.text = namee;
                 }
                else
                {
                        Diname.text = namer;
                }
            Di.text = Tex[ia];
            if (f != 2)
            {
                yield return new WaitForSeconds(2);
            }
            }

            monnn.SetActive(true);
            Di.text = "";
            Diname.text = "";
            dialogue.SetActive(false);
            forwalk.text = forlook[4];
            ramm.SetActive(false);
            box1.SetActive(false);
            box2.SetActive(false);
            box3.SetActive(false);
            hp.SetActive(true);
            chikf.SetActive(true);
            // p at 0 and fo at 1 let Update start the first side-quest line once the player is
            // within 2 units of chik1.
            p = 0;
            fo = 1;
            yield return null;

    }

        
    while(p!=1)
    {
        
        yield return null;
    }

     if(p == 1)
    {
                monnn.SetActive(false);
                hp.SetActive(false);
                forwalk.text = "";
                ramm.SetActive(true);
                dialogue.SetActive(true);
              
                foreach(string line in Texx)
                {
                    Diname.text = namer;
                Di.text = line;
                yield return new WaitForSeconds(2);
                }

                monnn.SetActive(true);
                Di.text = "";
                Diname.text = "";
                dialogue.SetActive(false);
                ramm.SetActive(false);
    }
        
        // i is 2 here, so this shows forlook[2].
        forwalk.text = forlook[i];
        while (Vector3.Distance(transform.position, target2.position) > 4f && i == 2)
                {
                    yield return null;
                }
        
        if (i == 2)
        {
            f = 1;
            pon.SetActive(true);
            monnn.SetActive(false);
            forwalk.text = "";
            i = 3;
            hp.SetActive(false);
            dialogue.SetActive(true);


            for (int a= 0; a < Tex2.Length; a++)
            {
                if (who2[a] == "1")
                 {
                    Diname.text = namee;
                 }
                else
                {
                    Diname.text = namet;
                 }
            Di.text = Tex2[a];
            if (f != 2)
            {
                yield return new WaitForSeconds(2);
            }
            }
            dialogue.SetActive(false);
            forwalk.text = forlook[0];
            Di.text = "";
            Diname.text = "";
            monnn.SetActive(true);
            hp.SetActive(true);

            box4.SetActive(false);
            bod.SetActive(true);
            boss.SetActive(false);
            box5.SetActive(true);
            pon.SetActive(false);
            yield return null;
        }
        
    }
        
    
}
