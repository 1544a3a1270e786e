// The player's builder of "JumpyBallScene", Helix Jump.
using UnityEngine;

public static partial class Scenes
{
    private static void JumpyBallScene()
    {
    }
}
