/*
 * Drives one drifting enemy: while the game runs it moves sideways with a sine bob, it takes its
 * real tag once it touches the "Screen" trigger, and it is removed past x ±10. When Hit is set,
 * the squash step hands movement to SpriteMove, which pulls the enemy toward the HitName object
 * and calls Eaten on arrival. Eaten and the off-screen path report to shared managers. An enemy
 * whose Good value is 1 costs the target character its life when eaten. An enemy with any other
 * value that leaves the screen in GameScene adds a miss mark.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour
{

    public GameObject MissText;

    public string ThisTag;

    public int Good;

    public bool Hit;

    public int CharaMove;

    public Vector2 SPEED;

    public int TargetNum;//どの子供を狙うか

    private float Up;//浮き沈みの上下移動
    public float Speed;

    private float Rad;

    private SpriteMove SpriteMove;

    public bool UpDown = true;

    public string HitName = "";
    private Animator Anime;

    // Use this for initialization
    void Start()
    {

        SpriteMove = gameObject.GetComponent<SpriteMove>();

        Hit = false;
        Up = Random.Range(0.5f, 2.0f);
        // Speed is drawn once from the SPEED range and then scaled by player count, so with SPEED
        // (1,2) and four players it lands between 5 and 10.
        Speed = Random.Range(SPEED.x, SPEED.y);
        if (GameManager.Instance.PLayerNum == 4)
        {
            Speed *= 5;
        }
        else if (GameManager.Instance.PLayerNum == 2)
        {
            Speed *= 3;
        }
        Anime = GetComponent<Animator>();
        // The tag stays "None" until OnTriggerEnter2D meets the screen, so an enemy that is still
        // off-screen does not carry its real tag.
        tag = "None";
    }

    // Update is called once per frame
    void Update()
    {
        //ダメージを受けた敵のスケールを変更処理
        DesScale();
        // With UpDown false, the enemy neither moves nor checks the screen edge, although the
        // squash step above still runs.
        if (!UpDown) return;

        //メインゲーム中は普通に動く
        if (GameManager.Instance.NowGame)
        {
            //アニメーション再生
            if (Anime != null && Anime.enabled == false)
            {
                Anime.enabled = true;
            }
            // Once a hit enables SpriteMove, this sideways drift stops, so the two do not both
            // move the enemy.
            if (SpriteMove.enabled == false)
            {
                //動く関数
                CharacterMove();
            }

            //ダメージを受けた敵のスケールを変更処理
            DesScale();
        }
        else
        {
            //アニメーション停止
            if (Anime != null && Anime.enabled == true)
            {
                Anime.enabled = false;
            }
        }

        //画面外に行ったら消す
        if (DesPosSelect())
        {
            // Destroy only takes effect at the end of the frame, so the miss handling below still
            // runs.
            Destroy(gameObject);

            //ゲーム画面以外では処理しない
            if (Application.loadedLevelName != "GameScene")
            {
                return;
            }

            //存在しないオブジェクトを探す関数の余計な警告文の見逃し対策
            if (Good != 1)
            {
                //×を付ける
                CrassControl.Instance.CrossIns();
                //見逃した警告文の設置
                InsMissText();
            }
        }

    }

    bool DesPosSelect()
    {
        //右から左に行くオブジェクト
        if (CharaMove == 0)
        {
            //画面外に行ったら消す
            if (transform.position.x < -10f)
            {
                return true;
            }
        }
        //左から右に行くオブジェクト
        else
        {
            //画面外に行ったら消す
            if (transform.position.x > 10f)
            {
                return true;
            }
        }

        return false;
    }

    void InsMissText()
    {
        //右から左に行くオブジェクトの場合
        if (CharaMove == 0)
        {
            //Textを生成し警告文を表示する
            Instantiate(MissText, new Vector3(-7.5f, transform.position.y, 0), Quaternion.identity);
        }

    }

    void CharacterMove()
    {
        //左に移動
        if (CharaMove == 0)
        {
            Rad += Up * Time.deltaTime;
            float Sen = Random.Range(1.0f, 3.0f);
            // Sen is redrawn every frame, so the bob height jitters. For example, Speed 2 over a
            // 0.02 s frame moves the enemy 0.04 to the left.
            transform.position -= new Vector3(Speed, Mathf.Sin(Rad) / Sen, 0) * Time.deltaTime;//上下ふわふわ移動
        }
        else //右に移動
        {
            Rad += Up * Time.deltaTime;
            float Sen = Random.Range(1.0f, 3.0f);
            transform.position += new Vector3(Speed, Mathf.Sin(Rad) / Sen, 0) * Time.deltaTime;//上下ふわふわ移動
        }

    }

    //当たってたらサイズを小さくする
    private void DesScale()
    {
        if (Hit == true)
        {
            SpriteMove.enabled = true;
            // This runs on every frame while Hit is set, so the target is looked up by name each
            // time.
            SpriteMove.target = GameObject.Find(HitName);
            transform.localScale = new Vector3(0.95f, 0.8f, 0.8f);
        }

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        //画面内だったら食べれる状態にする
        if (col.gameObject.tag == "Screen")
        {
            tag = ThisTag;
        }
    }

    public void Eaten()
    {
        //食べられるアミモの処理
        Destroy(gameObject);

        //好きなヤツだったら何もしない
        if (Good != 1)
        {
            return;
        }

        //嫌いなヤツだったら
        if (GameManager.Instance.PLayerNum == 1)
        {
            // The poison sound and effect only play in single-player, while the target's death
            // below happens in every mode.
            AudioManager.Instance.StopBGM();
            AudioManager.Instance.PlaySE("poizun");
            CrassControl.Instance.Ded_Poizun();
        }
        //対象物の取得
        GameObject.Find("character" + TargetNum.ToString()).GetComponent<CharaSpChange>().Ded();

        GameManager.Instance.Life[TargetNum] = false;
        DedConductor.Instance.Decision();
    }
}
