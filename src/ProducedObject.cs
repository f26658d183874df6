/*
 * Serializable record linking a task and a ProducedObjectType to a spawned GameObject.
 */
using System;
using UnityEngine;
[Serializable]
public class ProducedObject
{
    public MainTask task;
    public ProducedObjectType type;
    public GameObject spawnObj;
    public ProducedObject()
    {
    }
}
