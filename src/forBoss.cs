/*
 * Holds an enemy's HP and reacts once, the first time HP falls to zero or below: it counts the
 * kill on the potion at forPo, runs an outcome chosen by ta, and hides foranimator. With ta "y" it
 * shows the endding lines, loads scene 3 and, ten seconds later, scene 0. With "yo" it activates
 * fore after sixty seconds, and with "p" it reports the kill to the Dialogue on me.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class forBoss : MonoBehaviour
{
    public Animator animator;
    public GameObject foranimator;
    public int HP;
    public GameObject forQ1, forPo;
    public GameObject forend;
    public TextMeshProUGUI end;
    /// <summary>
    /// This guards the death branch: the first lethal hit increments it, so later damage only
    /// lowers HP.
    /// </summary>
    int I = 1;
    public int P;
    public GameObject fooo,me,fore;
    public string ta;
    public string[] endding;
    IEnumerator ending()
    {
        forend.SetActive(true);
        foreach(string line in endding)
        {
            end.text = line;
            yield return new WaitForSeconds(3f);
        }
        SceneManager.LoadSceneAsync(3);
        yield return new WaitForSeconds(10f);
        backToMenu();
    }

    void backToMenu()
    {
        SceneManager.LoadSceneAsync(0);
    }

    IEnumerator reto()
    {
        yield return new WaitForSeconds(60f);
        if (I > 1)
        {
            fore.SetActive(true);
        }

    }

    void Update()
    {
        
    }

    public void TakeDamage(int damageAmount)
    {
        HP -= damageAmount;
        print("HPpP" + HP.ToString());
        

        if (HP <= 0 && I ==1)
        {
            forPo.GetComponent<potion>().Q1();
            I++;
            if(ta == "y")
            {
                StartCoroutine(ending());
            }
            if(ta == "yo")
            {
                StartCoroutine(reto());
            }
            else if(ta == "p")
            {
                me.GetComponent<Dialogue>().questKill();
            }
            foranimator.SetActive(false);
        }


    }


}
