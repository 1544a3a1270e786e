// The player's builder of "StartScene", the main menu: ShowMainUI opens the menu panel; "cover", the 3D
// scene behind the menu, holds the Animator the menu pauses while a page is open.
using UnityEngine;

public static partial class Scenes
{
    private static void StartScene()
    {
        Make("cover", null, typeof(Animator)).SetActive(true);
        Make("ShowMainUI", null, typeof(ShowMainUI)).SetActive(true);
    }
}
