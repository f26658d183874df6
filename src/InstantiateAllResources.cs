/*
 * Instantiates the obj prefab only on the first Start of any instance; the static flag blocks
 * every later instance.
 */
using System;
using UnityEngine;

public class InstantiateAllResources : MonoBehaviour
{
    [NonSerialized]
    public static bool InstantiateBool;
    public GameObject obj;

    static InstantiateAllResources()
    {
    }

    public virtual void Start()
    {
        if (!InstantiateBool)
        {
            InstantiateBool = true;
            UnityEngine.Object.Instantiate(this.obj);
        }
    }
}
