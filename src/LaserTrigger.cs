/*
 * Handles one player's laser hits. Each "Enemy" hit adds one to a combo, capped at 5, and shows a
 * pop-up score. "Enemy" and "Hart" hits both flag the target's EnemyMove with this player and
 * disable its collider. A "Hart" hit in multiplayer wipes the linked Point score. ScoreAdding
 * banks the combo into Point and resets it.
 */
using UnityEngine;

public class LaserTrigger : MonoBehaviour {

    //成功したとき出る線エフェクト
    public GameObject HitEffect;

//何かに当たった時出るかず表示
    public GameObject[] JudgeText = new GameObject[6];
//それの親
    public GameObject Mother;

//プレイヤーの番号
    public int PlayerNumber;

//自分のプレ1か２を判別する為のやつ
    string TanName;

//コンボ
    public int Combo;

//ペナルティ
    public int penalty;

//得点取得の為のやつ
    Point PointSc;

	void Start() {
        Combo = 0;
        PointSc = Mother.GetComponent<Point>();
        TanName = gameObject.name;
    }

//レーザーとぶつかった時
    void OnTriggerEnter2D(Collider2D col) {
        // Objects with an empty tag or the "None" tag are ignored before any combo or kill logic
        // runs.
        if (col.gameObject.tag == string.Empty || col.gameObject.tag == "None") return;

//虫に当たった時の処理、コンボ系
        if (col.gameObject.tag == "Enemy") {
            if (Combo < 5) Combo++;
            // Works out to 150 + 50 × Combo, so the pop-up shows 200 at combo 1 and 400 at combo
            // 5.
            int add = 200 + 50 * Combo - 50;
            SingletonMonoBehaviour<ScorePopUp>.Instance.PopUp(col.transform.position, add, Color.white);
        }

//虫と卵に当たった時はそいつを殺す処理
        if (col.gameObject.tag == "Enemy" || col.gameObject.tag == "Hart") {
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("eat", 0);
            var enemy = col.gameObject.GetComponent<EnemyMove>();
            enemy.Hit = true;
            enemy.HitName = TanName;
            enemy.TargetNum = PlayerNumber;
            // Turning the collider off keeps a second laser frame from hitting the same target
            // again.
            col.enabled = false;
        }

//卵に当たったらでっかいペナルティをあげる
        if (col.gameObject.tag == "Hart" && SingletonMonoBehaviour<GameManager>.Instance.PLayerNum != 1) PointSc.DedAllLost();
    }

//Pointスクリプトの得点を追加していく為の処理、コンボ系
    public void ScoreAdding() {
        if (Combo > 0) {
            // Banks 200 per combo step plus 50 per step beyond the first. Combo 1 gives 200, and
            // combo 3 gives 600 + 100 = 700.
            int Score = 200 * Combo;
            if (Combo == 1) { PointSc.ScoreUp(Score); }
            else {
                Score += 50 * Combo - 50;
                PointSc.ScoreUp(Score);
            }
            Combo = 0;
        }

        // Any positive penalty ends the round through CrassControl.EndIns, whether or not a combo
        // was banked.
        if (penalty >= 1) SingletonMonoBehaviour<CrassControl>.Instance.EndIns();
    }
}
