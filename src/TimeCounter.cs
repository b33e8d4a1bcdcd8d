/*
 * Shows a countdown as two digit images while a game runs. When it expires, it clears NowGame,
 * calls Ent.Finish(true) and destroys its GameObject. Seconds are split into tens and ones; below
 * 10 the tens image is hidden and the ones image moves to the local origin.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour {

    public GameOverText Ent;

    Text DisText;
    //10秒間のカウントダウンよう
    [SerializeField]
    float Timer = 3.0f;

    public GameObject FirstNum;

    public List<Image> CountObj = new List<Image>();
    public List<Sprite> NumberSp = new List<Sprite>();



    bool IsDis;

	void Start () 
    {
        DisText = GetComponent<Text>();
        // Both digits stay invisible until NowGame is first true, then turn white once through
        // IsDis.
        CountObj[0].color = Color.clear;
        CountObj[1].color = Color.clear;
	}
	void Update () 
    {
        if (!SingletonMonoBehaviour<GameManager>.Instance.NowGame)
        {
            return;
        }

        if (!IsDis)
        {
            CountObj[0].color = Color.white;
            CountObj[1].color = Color.white;
            IsDis = true;
        }

        Timer -= Time.deltaTime;

        //カウント0になったら消す
        if (Timer <= 0)
        {
            SingletonMonoBehaviour<GameManager>.Instance.NowGame = false;
            Ent.Finish(true);
            // Destroy takes effect at the end of the frame, so the digit code below still runs
            // once. A small negative Timer truncates to 0 and still indexes NumberSp[0].
            Destroy(this.gameObject);
        }

        //秒の数字、十の位と一の位にわける
        int Seconds = (int)Timer;
        // For Timer 12.7: 12 gives ones 2 and tens 1. NumberSp needs entries 0–9, and Timer must
        // stay under 100 for the tens index.
        int Ones = Seconds % 10;
        int Tens = Seconds / 10;

        //一の位の方
        CountObj[0].sprite = NumberSp[Ones];

        //0秒以上なら普通でいい、0の時は左
        if (Tens != 0) CountObj[1].sprite = NumberSp[Tens];
        else
        {
            CountObj[1].color = Color.clear;
            // Once hidden, the tens image is never shown again.
            FirstNum.transform.localPosition = Vector3.zero;
        }
    }
}
