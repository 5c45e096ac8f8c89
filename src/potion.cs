/*
 * Counts potions in po and shows the count in num every frame; r uses one to heal the HpBar on
 * Bar. Q1 is called once per enemy death, and every fourth call grants two potions, shows hi[0] in
 * say and activates boxx. say is cleared two seconds later through o.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class potion : MonoBehaviour
{
    public int po;
    public Text num,say;
    public string[] hi;
    public int p =0;
    public int o=0;
    public GameObject Bar;
    public GameObject boxx;

    // Update is called once per frame
    void Update()
    {
        print("5555555555555555555555");
        num.text = po.ToString();
        if (Input.GetKeyDown("r"))
        {
            use();
        }
        if(o==1)
        {
            say.text ="";
            o = 0;
        }
    }

    public void use()
    {
        if (po > 0)
        {
            po--;
            Bar.GetComponent<HpBar>().heal();
        } 
    }

    public void Q1()
    {
        p++;

        if(p == 4)
        {
            p-=4;
            po+=2;
            say.text = hi[0];
            StartCoroutine(shown());
            boxx.SetActive(true);
        }
    }

    IEnumerator shown()
    {
        yield return new WaitForSeconds(2);
        o = 1;
    }
}
