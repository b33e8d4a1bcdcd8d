/*
 * Singleton that spawns drifting fish while the game runs and Ins is set. Each frame, the spawn
 * interval is picked from the time since Start, using a harsher table in Vs mode. When the
 * interval passes, the number of fish set for the game type is spawned at a screen edge. Spawned
 * fish are kept in a 100-slot array, so AllDesUp can clear them all and credit points to one
 * owner.
 */
using UnityEngine;

public class UpEnemyIns : SingletonMonoBehaviour<UpEnemyIns>
{

    public GameObject Enemy;    //生成するオブジェクト
    public GameObject EXText;   //生成するテキスト
    public int Pattern = 0;      //生成パターンの変更
    public bool Ins;            //生成するかしないか、メインゲーム中はしない

    public float InsInterval;       //生成間隔
    private float TimeCounter;      //生成間隔用タイマー
    float PosY;                      //生成位置
    private float CameraPos_X;   //カメラの位置を取得

    int Length;             //配列に入ってるエネミーの数
    float StartTime;            //ゲーム開始時間取得
    private int BatuIns;                //アンコウが生成された時に連鎖的に生成する数
    private float BeforeInsPos;        //直前に出現した魚のポジション

    private GameObject[] Fish = new GameObject[100];


    // Use this for initialization
    void Start()
    {
        StartTime = Time.time;//ゲーム開始時間取得
        // This starts above every interval in both tables, so the first running frame spawns at
        // once.
        TimeCounter = 10.0f;
        Length = 9;
        Ins = true;
        BatuIns = 0;
    }

    // Update is called once per frame
    void Update()
    {
        IntervalChange();

        if (GameManager.Instance.NowGame)
        {
            if (Ins)
            {
                TimeCount();
            }
        }

    }


    void TimeCount()
    {
        TimeCounter += Time.deltaTime;
        int n = 0;

        n = FishInsRe();

        //魚の数を決めるとこ
        if (TimeCounter > InsInterval)
        {
            //生成間隔が経過したら
            for (int i = 0; i < n; i++) { EnemyInstate(); }

            // The counter resets even when the game type yields 0 fish.
            TimeCounter = 0.0f;
        }

    }

    //生成間隔の変更関数
    void IntervalChange()
    {
        // Measured from this object's Start whether or not NowGame was set. For example, 60 s in
        // normal mode gives a 3 s interval.
        float PlayTime = Time.time - StartTime;

        if (GameManager.Instance.Vs)
        {
            Hard(PlayTime);
        }
        else
        {
            NormalInterval(PlayTime);
        }
    }

    void Hard(float PlayTime)
    {
        if (PlayTime < 20.0f)
        {
            InsInterval = 4.0f;
        }
        else if (PlayTime < 40.0f)
        {
            InsInterval = 2.0f;
        }
        else
        {
            InsInterval = 1.0f;
        }
    }

    void NormalInterval(float PlayTime)
    {
        if (PlayTime < 15.0f)
        {
            InsInterval = 6.0f;
        }
        else if (PlayTime < 50.0f)
        {
            InsInterval = 4.0f;
        }
        else if (PlayTime < 80.0f)
        {
            InsInterval = 3.0f;
        }
        else if (PlayTime < 130.0f)
        {
            InsInterval = 2.0f;
        }
        else
        {
            InsInterval = 1.0f;
        }
    }


    void EnemyInstate()
    {
        //カメラの現在位置を取得
        CameraPos_X = GameObject.Find("Main Camera").transform.position.x;
        // The integer overload of Random.Range excludes the maximum, so Length 9 gives 0–8. Values
        // 1–8 load "Fish01"–"Fish08", and 0 loads "Fish99".
        int FishNum = Random.Range(0, Length);   // 0～8まで、0は超レア

        if(BatuIns > 0)
        {
            BatuIns--;
        }

        //生成するエネミーの選別(ランダム性を出す)
        int SelectEnemy = Random.Range(0, Pattern);

        //移動位置
        Vector3 InsDesPos = Vector3.zero;


        //回転
        Vector3 InsDesRo = new Vector3(0.0f, 0.0f, 0.0f);


        InsDesPos.z = 5; //魚の奥行き

        // Random.Range(0, Pattern) returns 0 when Pattern is 0, so the default setting only spawns
        // from the right. Cases 0 and 1 use the camera's edges, while cases 2 and 3 spawn above or
        // below at an absolute x and turn 90 degrees.
        switch (SelectEnemy)
        {
            //右からの敵
            case 0:

                InsDesPos.x = CameraPos_X + 10; //x軸はカメラの現在位置+10の位置
                //インスタンス地点のY軸の座標をランダムに決める

                InsDesPos.y = BeforeInsPos;

                // The starting y equals the previous one, so the loop always draws at least once
                // and keeps drawing until the gap is 0.5 or more. For example, after 1.2, a draw
                // of 1.0 is rejected and 0.3 is kept.
                while (Mathf.Abs(BeforeInsPos - InsDesPos.y) < 0.5f)
                {
                    InsDesPos.y = UnityEngine.Random.Range(-2.0f, 2f);
                }
                
                BeforeInsPos = InsDesPos.y;

                break;


            //左からの敵
            case 1:
                InsDesPos.x = CameraPos_X - 10; //x軸はカメラの現在位置-10の位置
                //インスタンス地点のY軸の座標をランダムに決める

                InsDesPos.y = BeforeInsPos;

                while (Mathf.Abs(BeforeInsPos - InsDesPos.y) < 0.5f)
                {
                    InsDesPos.y = UnityEngine.Random.Range(-2.0f, 2f);
                }

                BeforeInsPos = InsDesPos.y;
                //左向きに回転
                InsDesRo.y = 180.0f;
                break;
            case 2:
                InsDesPos.x = UnityEngine.Random.Range(-2f, 2f);
                InsDesPos.y = 6f;

                InsDesRo.z = 90.0f;
                break;
            case 3:
                InsDesPos.x = UnityEngine.Random.Range(-2f, 2f);
                InsDesPos.y = -6f;

                InsDesRo.z = -90;
                break;

        }

        //魚の位置情報を配列内のヌルの場所に入れておく
        int No = FishOperate();
        if (No != -1)
        {

            //アンコウのとき
            if (FishNum > 0)
            {
                Fish[No] = Instantiate(
                Resources.Load<GameObject>("UpMoveFish/Fish" + FishNum.ToString("00")), InsDesPos, Quaternion.Euler(InsDesRo)) as GameObject;
            }
            //超レアのとき
            else if (FishNum == 0)
            {
                Fish[No] = Instantiate(
                Resources.Load<GameObject>("UpMoveFish/Fish99"), InsDesPos, Quaternion.Euler(InsDesRo)) as GameObject;

                // Sets the chain count, which each later spawn counts down by one.
                BatuIns = 2;
            }

        }
        else
        {
            Debug.Log("魚のオブジェクト情報を入れておく配列がいっぱいです");
        }
    }

    int FishOperate()
    {
        //魚の位置情報を配列内のヌルの場所に入れておく
        for (int i = 0; i < Fish.Length; i++)
        {
            // Unity's overloaded == treats destroyed objects as null, so slots of fish destroyed
            // elsewhere are reused.
            if (Fish[i] == null)
            {
                return i;
            }
        }

        //これ以上アイテム入れなない
        return -1;
    }

    public void AllDesUp(string Mother)
    {
        for (int i = 0; i < Fish.Length; i++)
        {
            if (Fish[i] != null)
            {
                // Destroy is deferred to the end of the frame, so the position read just below is
                // still valid. Each fish adds 150, so four fish give 600.
                Destroy(Fish[i]);

                //獲得したスコアとコンボを表示
                Instantiate(EXText, Fish[i].transform.position, Quaternion.identity);
                GameObject.Find(Mother).GetComponent<Point>().ScoreUp(150);
            }
        }
    }

    //動きながら生成する個数の取得
    int FishInsRe()
    {
        int Rtn = 0;
        string Type = GameManager.Instance.Type;

        // Any type not listed returns 0, so nothing spawns.
        if (Type == "Type1A" || Type == "Type1B")
        {
            Rtn = 2;
        }
        else if (Type == "Type2A" || Type == "Type2B" || Type == "Type2AVS" || Type == "Type2BVS")
        {
            Rtn = 3;
        }
        else if (Type == "Type4" || Type == "Type4VS")
        {
            Rtn = 4;
        }

        return Rtn;
    }
}
