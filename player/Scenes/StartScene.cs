// The player's builder of "StartScene", the main menu: ShowMainUI opens the menu panel; "cover", the 3D
// scene behind the menu, holds the Animator the menu pauses while a page is open, and the scripts that
// colour its ball and road (MainColorChange), its backdrop (BackColorChangeSelf) and move its camera (CameraFllow).
using UnityEngine;

public static partial class Scenes
{
    private static void StartScene()
    {
        GameObject cover = Make("cover", null, typeof(Animator), typeof(MainColorChange));
        MainColorChange colors = cover.GetComponent<MainColorChange>();
        colors.m_ball = Make("ball", cover.transform, typeof(Renderer)).GetComponent<Renderer>();
        colors.m_road = Make("road", cover.transform, typeof(Renderer)).GetComponent<Renderer>();
        colors.m_ball.material = new Material("ball");
        colors.m_road.material = new Material("road");
        Make("back", cover.transform, typeof(SpriteRenderer), typeof(BackColorChangeSelf)).GetComponent<BackColorChangeSelf>().backColors = new ColorDate[] { new ColorDate() };
        CameraFllow follow = Make("Main Camera", cover.transform, typeof(CameraFllow)).GetComponent<CameraFllow>();
        follow.RotationTarget = colors.m_ball.transform;
        follow.MoveTraget = colors.m_ball.transform;
        cover.SetActive(true);
        Make("ShowMainUI", null, typeof(ShowMainUI)).SetActive(true);
    }
}
