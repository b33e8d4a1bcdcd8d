/*
 * Result screen buttons. Each plays the touch sound, then Menu fades to TitleScene and Retry
 * reloads the current scene, both with a 0.5 s fade.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResultButton : MonoBehaviour
{
    public void Menu()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("touch", 0);
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("TitleScene", 0.5f);
    }

    public void Retry()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("touch", 0);
        SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel(Application.loadedLevelName, 0.5f);
    }
}
