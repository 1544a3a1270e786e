/*
 * Loads the AppStart scene on start, only when LyGames.checkSignature() returns true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using welvabex;

public class ToAppStart : MonoBehaviour
{
	
	void Start () {
        if (LyGames.checkSignature())
        {
            SceneManager.LoadScene("AppStart");
        }
	}
}
