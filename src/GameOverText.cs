/*
 * Shows the end-of-game banner. Finish picks the time-up or game-over sprite and starts a grow-in;
 * after it, the results panel, ads, review prompt and fireworks appear, and the banner removes
 * itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameOverText : MonoBehaviour
{

    public GameObject Result;
    public FireworksEffectsManager FireEffect;

    public Sprite TimeUpSp;
    public Sprite GameOverSp;

    SpriteRenderer MainSprite;

    //表示するかを決める
    private bool Fin;

    // Use this for initialization
    void Start()
    {
        Result.SetActive(false);
        Fin = false;
        MainSprite = GetComponent<SpriteRenderer>();

        transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
        MainSprite.color = new Color(1, 1, 1, 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (Fin)
        {
            // Scale grows by 3 per second, so it reaches 1 in about a third of a second from zero.
            if (transform.localScale.x < 1.0f)
            {
                transform.localScale += new Vector3(3.0f, 3.0f, 1.0f) * Time.deltaTime;
                MainSprite.color += new Color(0, 0, 0, 1) *Time.deltaTime;
            }
            else
            {
                StartCoroutine("Space");
                // Clearing Fin keeps Space from being started again on later frames.
                Fin = false;
            }
        }
    }

    IEnumerator Space()
    {
        // Waits 1.5 s after the grow-in before switching to the results. Destroying this object
        // also ends the coroutine.
        yield return new WaitForSeconds(1.5f);
        Result.SetActive(true);
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
        AdManager.Instance.ShowInterstitial(1);
        AdManager.Instance.ShowReviewDialog();

        FireEffect.EffectStart();

        Destroy(gameObject);
    }

    //終了する時の処理 引数の初期値(タイムアップ)
    public void Finish(bool timeup = true)
    {
        //引数の内容でテキストを切り替える
        if (timeup)
        {
            MainSprite.sprite = TimeUpSp;
        }
        else
        {
            MainSprite.sprite = GameOverSp;
        }
        Fin = true;
    }


}
