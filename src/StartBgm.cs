/*
 * Starts the BGM named in the inspector when the scene starts, passing 0.9 as PlayBGM's second
 * argument; Update does nothing.
 */
using UnityEngine;

public class StartBgm : MonoBehaviour
{
    [SerializeField]
    string BGMname;             // BGMのファイル名。
    //===============<< 初期化、終了化 >>===============
    void Start()
    {
        // BGMの再生。
        SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM(BGMname, 0.9f);
    }

    //===================<< 各処理 >>===============
    void Update()
    {
    }
    //===============<< 初期化、終了化ここまで >>===============

}
