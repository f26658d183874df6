/*
 * Serializable holder of three strings, id, point and map, each with a non-empty constructor
 * default.
 */
using System;

[Serializable]
public class MainTaskNPC
{
    public string id;
    public string point;
    public string map;
    public MainTaskNPC()
    {
        id = "001";
        point = "001001";
        map = "01";
    }

}
