// The start: plays the Unity player's part for this game (see README).
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Console.WriteLine("host: the start is not written yet");
        return 0;
    }
}
