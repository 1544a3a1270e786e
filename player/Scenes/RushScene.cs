// The player's builders of "RushScene", Rush, and "RushTest", the same with a point recorder.
using UnityEngine;

public static partial class Scenes
{
    private static void RushScene()
    {
    }

    private static void RushTest()
    {
    }
}
