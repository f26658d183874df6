/*
 * Serializable pair of a mapID string and an integer nandu, both left unset.
 */
using System;

[Serializable]
public class TaskMap
{
    public string mapID;
    public int nandu;

}
