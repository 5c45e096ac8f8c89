/*
 * Holds three Inspector-assigned references and defines no behaviour of its own.
 */
using UnityEngine;

public class born : MonoBehaviour
{
    public Transform monq01;
    public Transform who;
    public GameObject monq;
}
