/*
 * On start, switches the banners, requests an interstitial, and shows the text pop-up once per app
 * run via a static flag. Then, every TimeInterval seconds, it spawns one or two random insects
 * just off screen and swaps their EnemyMove for StartCharaMove.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartCharaIns : MonoBehaviour {

	[SerializeField]
	float TimeInterval;		//時間感覚。
	float TimeCounter;		//時間計測用。

	public List<GameObject> Insect = new List<GameObject> ();

	//=============<< 初期化 >>==========
    private static bool textAdFlg = false;

    void Start()
    {
        // Starting at the interval makes the first spawn happen on the first frame.
        this.TimeCounter = TimeInterval;

        // 各バナー広告の表示切替
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM_LEFT, true);
        AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, false);

		//AdSquare表示。3枚目がこれ。
		AdManager.Instance.ShowInterstitial(0);

		//iMobileAd
		if(!textAdFlg) {
			AdManager.Instance.ShowiMobileTextPopUp(0);
			textAdFlg = true;
		}
    }

    //===================<< 各処理 >>===============
    void Update()
    {
		//時間加算
		TimeCounter += Time.deltaTime;

		//時間感覚でキャラを生成
		if (TimeCounter > TimeInterval) {

			//指定した範囲でキャラを生成を行う。
			for (int i = 0; i < Random.Range (1, 3); i++) {
				InsChara ();
			}

			//次のタイミングでも描写する為に、０に初期化。
			TimeCounter = 0;
		}
    }
    //===============<< 各処理ここまで >>=============

	void InsChara()
	{
		//キャラクター数を用意する。
		int chara = Random.Range(0, Insect.Count);
		//生成する方向を決める。
		int side = Random.Range(0, 2);

		Vector3 InsPos = new Vector3 (0,0,0.1f);
		Vector3 Rotate = new Vector3 (0, 0, 0);	

		switch(side){
			case 0:
				InsPos.x = 10f;
				InsPos.y = Random.Range (-4f, 4f);
				break;
			case 1:
				InsPos.x = -10f;
				InsPos.y = Random.Range (-4f, 4f);
				Rotate.y = 180f;
				break;
		}

		//生成して、プレハブを設定をする。
		var ins = Instantiate(Insect[chara], InsPos, Quaternion.Euler(Rotate)) as GameObject;

		//EnemyScを消去
		Destroy (ins.GetComponent<EnemyMove> ());
		ins.AddComponent<StartCharaMove> ().CharaMove = side;
	}
}
