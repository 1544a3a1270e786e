/*
 * Shows a progress bar while loading a scene in the background and holds activation until the bar
 * is full. Show takes the scene name as its first argument and starts the async load with
 * activation turned off. Update eases the slider toward the load progress. At 100 percent it shows
 * the camera mask, and that callback hides this panel and lets the scene activate.
 */
using UnityEngine;
using System.Collections;

public class LoadingPanel : UIBase
{
    private AsyncOperation operation;
    public UISlider loadingSlider;

    private float targetValue = 0,loadingSpeed = 1;
    public override void Initialize()
    {
    }

    public override void RegistEvent()
    {
    }

    public override void Show(bool isResident, ShowCB showCB, params object[] args)
    {
        base.Show(isResident, showCB, args);
        loadingSlider.value = 0;
        StartCoroutine(LoadAsyncScene((string)args[0]));
    }

    IEnumerator LoadAsyncScene(string sceneName)
    {
        operation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneName);
        // With activation turned off, Unity stops progress at 0.9 until it is turned back on. That
        // is why 0.9 is treated as done below.
        operation.allowSceneActivation = false;
        yield return operation;
    }

    private void Update()
    {
        targetValue = operation.progress;
        if (operation.progress >= 0.9f)
        {
            targetValue = 1.0f;
        }
        if (targetValue != loadingSlider.value)
        {
            // The slider eases toward the goal by deltaTime times loadingSpeed each frame, and
            // snaps once it is within 0.01. For example, 0.995 becomes 1.0.
            loadingSlider.value = Mathf.Lerp(loadingSlider.value, targetValue, Time.deltaTime * loadingSpeed);
            if (Mathf.Abs(loadingSlider.value - targetValue) < 0.01f)
            {
                loadingSlider.value = targetValue;
            }
        }
        // Truncating to an int percent means only a value of exactly 1.0 passes, which the snap
        // above ensures.
        if ((int)(loadingSlider.value * 100) == 100)
        {
            UIManager.GetInstance.ShowUI(UINameEnum.CameraMask, true, () => {
                UIManager.GetInstance.HideUI(UINameEnum.LoadingPanel);
                operation.allowSceneActivation = true;
            });
        }
    }

    public override void UnInitialize()
    {
    }

    public override void UnRegistEvent()
    {
    }
}
