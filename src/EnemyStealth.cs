/*
 * Makes an enemy blink in and out. Alpha steps down to AchMinValue, holds for StayMinTimer
 * seconds, steps up to AchMaxValue, holds for StayMaxTimer seconds, and then repeats. Start
 * randomises both the starting alpha and the direction, which gives each enemy its own phase. Once
 * the EnemyMove on the same object reports a hit, alpha is pinned at 1.
 */
using UnityEngine;

public class EnemyStealth : MonoBehaviour
{

    private EnemyMove EnemyMove;
    private SpriteRenderer EnemyRenderer;

    private float Ach = 1.0f;//アルファ値
    public float AchMinValue;
    public float AchValue = 0.0065f;//加減する値
    public float HitAchValue = 0.5f;//当たった時のやつ

    public float AchMaxValue = 1.0f;//最大値
    private int State;//0：最小値減算状態　1：最大値加算状態

    public float StayMinTimer = 1;//アルファが最小値になって待機する処理
    public float StayMaxTimer = 0.25f;//アルファが最大値になって待機する処理

    private float Timer;


    // Use this for initialization
    void Start()
    {
        EnemyMove = gameObject.GetComponent<EnemyMove>();
        EnemyRenderer = gameObject.GetComponent<SpriteRenderer>();
        // The starting alpha can be above AchMaxValue. In state 1 it is clamped on the first
        // frame; in state 0 it steps down from there.
        Ach = Random.Range(0.0f, 1.1f);

        State = Random.Range(0, 2);
    }

    // Update is called once per frame
    void Update()
    {
        if (!EnemyMove.Hit)
        {
            switch (State)
            {
                case 0:
                    //アルファ値が最小値を下回ったら最小値で止める
                    if (Ach <= AchMinValue)
                    {
                        Ach = AchMinValue;

                        Timer += Time.deltaTime;

                        if (Timer >= StayMinTimer)
                        {
                            Timer = 0.0f;
                            State = 1;
                        }
                    }
                    else
                    {
                        // Alpha steps by a fixed amount per frame rather than per second, so going
                        // from 1 to 0 at 0.0065 takes about 154 frames.
                        Ach -= AchValue;
                    }
                    break;
                case 1:
                    //アルファ値が最大値を上回ったら最大値で止める
                    if (Ach >= AchMaxValue)
                    {
                        Ach = AchMaxValue;
                        Timer += Time.deltaTime;

                        if (Timer >= StayMaxTimer)
                        {
                            Timer = 0.0f;
                            State = 0;
                        }

                    }
                    else
                    {
                        Ach += AchValue;
                    }
                    break;
            }

        }
        else
        {
            Ach = 1;
        }
        //アルファ値をSpriteRendererに指示
        EnemyRenderer.color = new Color(EnemyRenderer.color.r, EnemyRenderer.color.g, EnemyRenderer.color.b, Ach);

    }
}
