/*
 * Copies the inspector buttons into the static STbtn on Start. STbtn stays null until an instance
 * starts, and each later instance overwrites it.
 */
using System;
using UnityEngine;

[Serializable]
public class ShowStaticButtons : MonoBehaviour
{
    public GameObject[] buttons;
    [NonSerialized]
    public static GameObject[] STbtn;

    public virtual void Start()
    {
        STbtn = buttons;
    }

    public virtual void Update()
    {
    }
}
