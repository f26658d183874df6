/*
 * Serializable record that groups a task, its MainTaskWork and an npcid string.
 */
using System;
[Serializable]
public class GameValue
{
    public MainTask task;
    public MainTaskWork mtw;
    public string npcid;
    public GameValue()
    {
    }
}
