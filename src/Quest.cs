/*
 * Trigger that plays a sound and shows the tex lines three seconds apart when an untagged collider
 * enters. When t is 1, it also hides boxxx first and activates monq afterward. It then sets t to
 * 3, so later entries only hide monn. When t is 2, the sound and lines replay on every entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Quest : MonoBehaviour
{
    public GameObject box;
    public TextMeshProUGUI whathappen;
    public string[] tex;
    public int t = 1;
    public AudioSource soundelse;
    public AudioClip sound;
    public AudioClip sound1;
    public GameObject boxxx,monn,monq,monQ;

    IEnumerator OnTriggerEnter(Collider other)
    {
        // This runs on every entry, whatever the tag or the value of t.
        monn.SetActive(false);
        print("rrrrrrrrrrrrrrrrrrrrrrrrrrrrrr");
        if (t == 1 && other.tag == "Untagged")
        {
            boxxx.SetActive(false);
            print("Open");
            soundelse.clip = sound;
            soundelse.Play();
            foreach(string line in tex)
            {
                whathappen.text = line;
                yield return new WaitForSeconds(3f);
            }
            
            monq.SetActive(true);
           
            whathappen.text = "";
            t = 3;   
        }
        else if( t == 2 && other.tag == "Untagged")
        {
            

            soundelse.clip = sound;
            soundelse.Play();

            foreach(string line in tex)
            {
                whathappen.text = line;
                yield return new WaitForSeconds(3f);
            }
            
            whathappen.text = "";
            
        }
    }
}
