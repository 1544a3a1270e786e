/*
 * Opens the background panel on Awake and removes the splash screen when the panel calls back.
 */
using UnityEngine;
using welvabex;


public class ShowMainUI : MonoBehaviour {
	void Awake () {
        UIManager.GetInstance.ShowUI(UINameEnum.BackgroundPanel,false,()=> {
            LyGames.removeSplashScreen();
        });
    }
}
