/*
 * Empty MonoBehaviour: its constructor, Start, Update and Main methods do nothing.
 */
using System;


[Serializable]
public class SongSelectPlayer : UnityEngine.MonoBehaviour
{
    public SongSelectPlayer()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
