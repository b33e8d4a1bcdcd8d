/*
 * Gives fish number 34 its own pulsing swim, with the number parsed from the object name, such as
 * "Fish34(Clone)". In game scenes, other fish remove this component at Start, while the kept one
 * sets EnemyMove's speed to zero and moves itself instead. In the "Picturebook" scene, the
 * direction comes from ColFishMove. OctopusMove alternates one-second sink and rise phases on a
 * shared Timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PersonalityMove : MonoBehaviour {


    private int Number;

    private float Timer; //このスクリプトで使うタイマー
    private float Interval; //インターバル

    //魚の設置された場所
    private int InsPos;

    //色を変えるのを1回だけにする
    private bool One;

	// Use this for initialization
	void Start () {
        Interval = 1.0f;
        Timer = Interval;
       
        string FishName = gameObject.name.Replace("(Clone)", "");
        // int.Parse throws if what remains of the name is not a plain number.
        Number = int.Parse(FishName.Replace("Fish", ""));
        //各魚の名前

        if (Application.loadedLevelName != "Picturebook")
        {
            EnemyMove EM = GetComponent<EnemyMove>();
            InsPos = EM.CharaMove;
            //特徴のある動きをさせたい魚
            if (Number == 34 && InsPos <= 1)               //タコ：OctopusMove
            {
                EM.Speed = 0.0f;
            }
            else
            {
                //左記以外の魚
                Destroy(this);
            }
        }
        else
        {
            ColFishMove FM = GetComponent<ColFishMove>();
            InsPos = FM.InsPos;
        }

    }
	
	// Update is called once per frame
	void Update () {
        Timer += Time.deltaTime;

        if (GameManager.Instance.NowGame)
        {
            CharaMove();
        }


	}

    void CharaMove()    //魚の動き設定
    {
        //タコ
        if (Number == 34)
        {
            OctopusMove();
        }
    }

    public void OctopusMove()
    {
        SpriteRenderer SS = GetComponent<SpriteRenderer>();

        // Timer starts at Interval, so the first call rises. While Timer is in (1,2], the fish
        // rises diagonally; then Timer resets to 0 and the fish sinks for a second, giving 1 unit
        // up and 1 unit down per two-second cycle.
        if (Timer > Interval)
        {
            // One is only set during the sink phase, so the colour fade starts once per rise, and
            // not on the very first rise.
            if (One)
            {
                StartCoroutine("OctpusSpriteChange", SS);
                One = false;
            }

            switch (InsPos)
            {
                //発生場所での移動方向の変更
                case 0: //右から左
                    transform.position += new Vector3(-2f, 1f, 0) * Time.deltaTime;
                    break;
                case 1: //左から右
                    transform.position += new Vector3(2f, 1f, 0) * Time.deltaTime;
                    break;
            }
            if (Timer > Interval * 2.0f)
            {
                Timer = 0;
            }
        }
        else
        {
            //色を変更
            SS.sprite = Resources.Load<Sprite>("Anime/Fish34/Fish34_4");
            //体を吸い込ませる用の上下移動
            transform.position += new Vector3(0f, -1f, 0) * Time.deltaTime;
            One = true;
        }
    }


    //頭の赤色からだんだん白に・・・
    IEnumerator OctpusSpriteChange(SpriteRenderer Sp)
    {
        Sp.sprite = Resources.Load<Sprite>("Anime/Fish34/Fish34_3");
        yield return new WaitForSeconds(0.2f);

        Sp.sprite = Resources.Load<Sprite>("Anime/Fish34/Fish34_2");
        yield return new WaitForSeconds(0.2f);

        Sp.sprite = Resources.Load<Sprite>("Anime/Fish34/Fish34_1");
    }
}
