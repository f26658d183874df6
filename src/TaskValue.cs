/*
 * Serializable pair of a TaskValueType and an integer num, both left at their defaults.
 */
using System;

[Serializable]
public class TaskValue
{
    public TaskValueType valueType;
    public int num;
    public TaskValue()
    {
    }
}
