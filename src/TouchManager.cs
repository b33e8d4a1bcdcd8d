/*
 * Turns touches into button presses during a game. Each touch that has just begun is converted to
 * world space and checked with Physics2D.OverlapPoint. If the hit object is named "Hand", its
 * ButtonPuss.OnButton is called. A left-mouse path does the same but runs only when DebugFlg is
 * set.
 */
using UnityEngine;

public class TouchManager : MonoBehaviour {

    bool DebugFlg;
	void Start () {
        DebugFlg = false;
        // Calls AdManager.ShowBanner for the bottom position with false as its second argument.
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, false);
	}

	void Update () {
        //ゲームが始まる前だったら操作はできないようにしとく
        if (!SingletonMonoBehaviour<GameManager>.Instance.NowGame)
        {

            return;
        }

        //画面を触れたどうか調べる
//スマフォ画面
        foreach (Touch t in Input.touches)
        {
//触れ始めた時に
            if (t.phase == TouchPhase.Began)
            {
//スクリーン表の座標
                Vector3 touchPos = Camera.main.ScreenToWorldPoint(t.position);

//Collider2Dはボタンについているやつ
                Collider2D collision2d = Physics2D.OverlapPoint(touchPos);
                // Only a collider on an object named "Hand" counts, and that object must also
                // carry ButtonPuss for the call to succeed.
                if (collision2d && collision2d.gameObject.name == "Hand")
                {
//ボタンスクリプトのやつ
                    var button = collision2d.gameObject.GetComponent<ButtonPuss>();
//押した時の処理
                    button.OnButton();
                }
            }
        }

//デバックする時に使うやつ、普通に左クリックでレーザーが発射する
        if (!DebugFlg) return;

        //左クリック時の感じ
        if (Input.GetMouseButton(0))
        {
//スクリーンの座標からワールド座標に変える
            Vector3 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

//オブジェクトのタグを判別
            Collider2D collision2d = Physics2D.OverlapPoint(touchPos);
            // GetMouseButton is true on every frame the button is held. Unlike the touch path,
            // which acts only on TouchPhase.Began, holding the button calls OnButton once per
            // frame.
            if (collision2d && collision2d.gameObject.name == "Hand")
            {
//ボタンを押したときの処理
                var button = collision2d.gameObject.GetComponent<ButtonPuss>();
                button.OnButton();
            }
        }
    }
}
