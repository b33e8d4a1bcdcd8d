/*
 * Spawns insects from Insect at random during a game, one or two per TimeInterval. They appear at
 * x = ±10 with a random height and move in the matching direction. Index 0 is rate-limited: once
 * spawned, further index-0 rolls are dropped for 2–3 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyInsVs : MonoBehaviour {

    //どのくらい間隔あけるか
    [SerializeField]
    float TimeInterval;

    //どれぐらいの速さでだすか
    [SerializeField]
    float MushInterval = 2.0f;

    //時間計算用
    float TimeCounter;

    bool MushFlg;
    float MushTime;

    //虫一覧
    public List<GameObject> Insect = new List<GameObject>();

	void Start ()
    {
        Debug.Log("ここはゲームです今で出ている広告をけしてください");
        // Starting the counter at TimeInterval makes the first batch spawn on the first game frame
        // that adds any time.
        this.TimeCounter = TimeInterval;
	}

    void Update()
    {
        //ゲームオーバー行ったらでないようにする
        if(!SingletonMonoBehaviour<GameManager>.Instance.NowGame) return;

        //画面に出る虫の数を絞る
        if (MushFlg)
        {
            MushTime -= Time.deltaTime;
            // MushFlg is cleared only here, so the index-0 cooldown runs down only while NowGame
            // is true.
            if (MushTime <= 0) MushFlg = false;
        }
//時間を計算する
        this.TimeCounter += Time.deltaTime;

        //指定時間超えたら
        if (this.TimeCounter > TimeInterval)
        {
            // The bound is re-rolled at each check. The first pass always runs, and a second runs
            // only if the roll gives 2, so a batch is 1 or 2 insects with equal odds.
            for (int i = 0; i < UnityEngine.Random.Range(1, 3); i++) InsChara();
            this.TimeCounter = 0f;
        }
    }

    //虫のインスタンス
    void InsChara()
    {
        int chara = UnityEngine.Random.Range(0, Insect.Count);
        if (chara == 0)
        {
            // A rolled 0 during the cooldown spawns nothing, and no other insect replaces it.
            if (MushFlg) return;
            MushFlg = true;
            MushTime = UnityEngine.Random.Range(2f, 3f);
        }
        int insdire = UnityEngine.Random.Range(0, 2);
        Vector3 Pos = new Vector3(0f, 0f, 5f);
        Vector3 Rot = new Vector3(0f, 0f, 0f);

//右に出る時
        Pos.x = (insdire == 0 ? 10 : -10);
        Pos.y = UnityEngine.Random.Range(-2f, 2f);
        Rot.y = (insdire == 1 ? 180 : 0);

//虫を出して親を設定
        GameObject ins = Instantiate(Insect[chara], Pos, Quaternion.Euler(Rot)) as GameObject;
//虫が動く方向指定
        ins.GetComponent<EnemyMove>().CharaMove = insdire;
        ins.transform.parent = transform;
    }
}
