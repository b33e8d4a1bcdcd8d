/*
 * Runs a 30-second round clock that starts whenever this component is enabled. Fill drains from 1
 * to 0 once per second and drives the frame image's fill. NowTime, the displayed seconds, drops
 * each time Fill runs out. When the last second drains, it stops the dragon items, fades in the
 * Fin image, and after a further second ends the game and removes itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class TimerCountDown : MonoBehaviour {

    //試案枠のイメージ
    public GameObject Frame;
    

    //試案のイメージ
    public GameObject Timer;
    Image Main;
    
    //カウントダウン用の変数
    float Fill;

    public GameObject Fin;

    Text TimeCount;

    int NowTime;

    float Alpha;
    bool Display;

	void Start ()       {}
	void Update () 
    {
        if (SingletonMonoBehaviour<GameManager>.Instance.NowGame)
        {
            //カウントダウン
            if (Fill > 0)
            {
                Fill -= Time.deltaTime;
            }
            else
            {
                // Starting from 30, NowTime reaches 1 after 29 refills. The finish branch runs
                // when that last second has drained, about 30 seconds after enabling.
                if (NowTime <= 1)
                {
                    SingletonMonoBehaviour<ItemIns>.Instance.DoragonFinDes();
                    if (Display)
                    {
                        // Fin is fully shown at this point. Space waits one second before hiding
                        // it and clearing NowGame.
                        StartCoroutine("Space");
                    }
                    else
                    {
                        Display = FinishTextIns();
                    }
                    Frame.SetActive(false);
                }
                else
                {
                    // Refilling to exactly 1 drops the frame's leftover negative time, so each
                    // displayed second lasts at least one full second.
                    Fill = 1;
                    NowTime--;
                }
            }
        }

        TimeCount.text = NowTime.ToString("");
        Main.fillAmount = Fill;
    }

    void OnEnable()
    {
        Main = Frame.GetComponent<Image>();

        //透明度を変えれるようにする
        Fill = 1f;
        // OnEnable resets every value, so re-enabling the object restarts a full 30-second round
        // with Fin hidden.
        NowTime = 30;
        Alpha = 0.0f;
        Fin.GetComponent<Image>().color = new Color(1f, 1f, 1f, Alpha);
        TimeCount = Timer.GetComponent<Text>();
        Display = false;
    }

    bool FinishTextIns()
    {
        Alpha += Time.deltaTime;
        Fin.GetComponent<Image>().color = new Color(1f, 1f, 1f, Alpha);
        // Alpha grows by deltaTime each call, so the fade-in takes about one second before Display
        // is set.
        if (Alpha > 1) return true;
        return false;
    }

    IEnumerator Space()
    {
        yield return new WaitForSeconds(1);
        //もろもろを使えないように見せなくする
        Fin.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.0f);
        SingletonMonoBehaviour<GameManager>.Instance.NowGame = false;
        // Only this component is destroyed. The GameObject and its images remain.
        Destroy(this);
    }
}
