/*
 * Runs an opening sequence and a triggered story scene. Start shows st1 to st3 one second apart
 * and hides forst. It then shows the Tex lines, and then, with bod visible and the sound playing,
 * the Tex2 lines, two seconds each. The first trigger entry sets t to 2. While y is 2, it hides
 * the dialogue objects, shows story with the Tex3 lines, then reveals knin, els and els2 and plays
 * Tex4. y becomes 1 after Tex3, so entries after that skip the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class one : MonoBehaviour
{
    public TextMeshProUGUI Diname;
    public TextMeshProUGUI Disto;
    public string[] Tex;
    public string[] Tex2;
    public string[] Tex3;
    public string[] Tex4;
    public GameObject bod;
    public int y = 2;
    public int t = 1;
    public GameObject boddd,Dinameg,story,els,els2,knin,pe1,forst,st1,st2,st3;
    public AudioSource sound;
    void Start()
    {
        StartCoroutine(intro());
        knin.SetActive(false);
        els.SetActive(false);
        els2.SetActive(false);
    }

    void Update()
    {
        // Once a trigger has set t to 2, the sound is paused every frame, which overrides the Play
        // calls in intro.
        if (t == 2)
        {
            sound.Pause();
        }
    }

    IEnumerator intro()
    {
        st1.SetActive(true);
        yield return new WaitForSeconds(1f);
        st2.SetActive(true);
        yield return new WaitForSeconds(1f);
        st3.SetActive(true);
        yield return new WaitForSeconds(1f);
        forst.SetActive(false);

        foreach(string line in Tex)
        {
                    Diname.text = line;
                yield return new WaitForSeconds(2f);
        }
            Diname.text ="";
            bod.SetActive(true);
        foreach(string line in Tex2) 
        {
            sound.Play();
                Diname.text = line;
                yield return new WaitForSeconds(2f);
        }
            Diname.text = "";
    }

    /// <summary>
    /// Each entry starts a new coroutine, so an entry while Tex3 is still showing, with y still 2,
    /// runs the scene again alongside.
    /// </summary>
    IEnumerator OnTriggerEnter(Collider other)
    {
        print(5522);
        print(other.tag + "22222222");
        t = 2;
        if (y == 2)
        {
            Dinameg.SetActive(false);
            sound.Pause();
            boddd.SetActive(false);
            print("holaaaaaaa");
            bod.SetActive(false);
            story.SetActive(true);

        foreach(string line in Tex3)
        {
                    Disto.text = line;
                yield return new WaitForSeconds( 2f);
        }
            y = 1;

            story.SetActive(false);

            knin.SetActive(true);
        Dinameg.SetActive(true);
            els.SetActive(true);
         els2.SetActive(true);
        
        foreach(string line in Tex4)
        {
                    Diname.text = line;
                yield return new WaitForSeconds( 2f);
        }
            Diname.text = "";
        }
        
        yield return null;
    }
}
