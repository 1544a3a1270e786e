// The player's builder of "JumpyBallScene", Helix Jump: jumpControl asks GameControl to build the
// Prefabs/Jump/LxtyScene prefab (helixes, ball, camera, music, pool) and wire JumpController to it.
using UnityEngine;

public static partial class Scenes
{
    private static void JumpyBallScene()
    {
        Make("jumpControl", null, typeof(jumpControl)).SetActive(true);
    }
}
