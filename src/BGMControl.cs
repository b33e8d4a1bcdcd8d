using UnityEngine;

/// <summary>
/// Switches background music when the loaded scene changes. Every frame, Update compares the loaded
/// level name with the last one seen; on a change it records the new name and calls BGMSelect.
/// BGMSelect maps scene names to an AudioManager track with 0.9f, and unlisted scenes leave the
/// current music as it is.
/// </summary>
public class BGMControl : SingletonMonoBehaviour<BGMControl>
{
    private string SceneName;


    public void Awake()
    {
        if (this != BGMControl.Instance)
        {
            Destroy(this);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {
        // Starting from an empty name makes the first Update treat the opening scene as a change
        // and select its music.
        SceneName = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (SceneName != Application.loadedLevelName)//シーンの遷移を確認
        {
            SceneName = Application.loadedLevelName;
            BGMSelect(SceneName);   //BGM変更処理

        }
    }

    private void BGMSelect(string Name)
    {
        switch (Name)
        {
            case "Start":
            case "StageSelect":
            case "Picturebook":
                AudioManager.Instance.PlayBGM("BGM01", 0.9f);
                break;
			case "Game":
				AudioManager.Instance.PlayBGM("BGM02", 0.9f);
                break;

            
        }
    }

}
