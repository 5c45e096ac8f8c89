/*
 * Plays the assigned AudioSource whenever WalkSound is invoked.
 */
using UnityEngine;

public class soundwalk : MonoBehaviour
{
public AudioSource run;
    void Start()
    {
        
    }

    void WalkSound()
    {
        run.Play();
    }
}
