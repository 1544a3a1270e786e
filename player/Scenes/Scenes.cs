// The player's scene builders: Unity's scene files can't be had here, so each scene the scripts load by
// name is built in code with only the objects and components the scripts look up.
using System;
using UnityEngine;

public static partial class Scenes
{
    public static void Register()
    {
        Host.AddScene("Boot", Boot);
        Host.AddScene("AppStart", AppStart);
        Host.AddScene("StartScene", StartScene);
        Host.AddScene("JumpyBallScene", JumpyBallScene);
        Host.AddScene("RushScene", RushScene);
        Host.AddScene("RushTest", RushTest);
    }

    /// <summary>
    /// Makes an object with its components, under parent. A root is made inactive: the builder sets the fields,
    /// then activates it, so the components wake with their fields set, as a scene's do.
    /// </summary>
    public static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent == null)
        {
            go.SetActive(false);
        }
        else
        {
            go.transform.SetParent(parent, false);
        }
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        return go;
    }

    /// <summary>The first scene: the signature check.</summary>
    private static void Boot()
    {
        Make("ToAppStart", null, typeof(ToAppStart)).SetActive(true);
    }

    /// <summary>The start, under the splash that fades out (loading) while the logo shows.</summary>
    private static void AppStart()
    {
        GameObject splash = Make("loading", null, typeof(loading));
        GameObject texture = Make("Texture", splash.transform, typeof(UITexture), typeof(TweenAlpha));
        texture.GetComponent<TweenAlpha>().to = 0;
        splash.GetComponent<loading>().m_test = texture.GetComponent<UITexture>();
        splash.SetActive(true);
        Make("AppStart", null, typeof(global::AppStart)).SetActive(true);
    }
}
