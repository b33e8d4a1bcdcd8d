/*
 * Runs the ready-go intro before play. Start holds the game by clearing NowGame, shrinks both
 * texts to zero and starts TimeSpace. After one second and the ready-go sound, the coroutine takes
 * each text in turn: it grows the text to FirstSize, then fades it out while it keeps growing, and
 * deactivates it once transparent. Clearing IsPlay pauses every step. At the end, Fin and NowGame
 * are set and the BGM starts.
 */
using UnityEngine;
using System.Collections;

public class StartCount : MonoBehaviour
{
    public GameObject[] StartText = new GameObject[2];
    [SerializeField]
    float FirstSize;
    [SerializeField]
    float Speed;
    [SerializeField]
    float TimeInterval;
    [SerializeField]
    float ColorSpeed;

    public bool IsPlay;
    public bool Fin;
    int Num;
    SpriteRenderer[] Sprite = new SpriteRenderer[2];
    float[] Alpha = new float[2];
    // Use this for initialization
    void Start()
    {
        SingletonMonoBehaviour<GameManager>.Instance.NowGame = false;
        for (int i = 0; i < 2; i++)
        {
            Sprite[i] = StartText[i].GetComponent<SpriteRenderer>();
            StartText[i].transform.localScale = new Vector3(0, 0, 1);
            Alpha[i] = 1;
        }

        Num = 0;
        IsPlay = true;
        Fin = false;

        StartCoroutine("TimeSpace");

    }

    // Update is called once per frame
    void Update()
    {
    }

    bool FirstBig(int num)
    {
        if (StartText[num].transform.localScale.x < FirstSize)
        {
            // Returns true while still growing; with Speed 4 and FirstSize 1, growing takes about
            // 0.25 s.
            StartText[num].transform.localScale += new Vector3(1, 1, 0) * Speed * Time.deltaTime;
            return true;
        }
        else
        {
            return false;
        }
    }

    bool SecondBig(int num)
    {
        // The colour is applied before the decrement, so each frame shows the previous frame's
        // alpha. With ColorSpeed 2 the fade lasts about 0.5 s.
        Sprite[num].color = new Color(1, 1, 1, Alpha[num]);
        Alpha[num] -= ColorSpeed * Time.deltaTime;

        if (Alpha[num] > 0)
        {
            StartText[num].transform.localScale += new Vector3(1, 1, 0) * Speed * Time.deltaTime;
            return true;
        }
        else
        {
            StartText[num].SetActive(false);
            return false;
        }
    }

    IEnumerator TimeSpace()
    {
       yield return new WaitForSeconds(1f);
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("readygo", 0);

        for (int i = 0; i < 2; i++)
        {
            while (true)
            {
                // Waits here without advancing while IsPlay is false.
                while (!IsPlay)
                {
                    yield return 0;
                }
                if (!FirstBig(i))
                {
                    break;
                }
                yield return 0;
            }

            while (true)
            {
                while (!IsPlay)
                {
                    yield return 0;
                }

                if (!SecondBig(i))
                {
                    break;
                }
                yield return 0;
            }
        }
        Fin = true;
        SingletonMonoBehaviour<GameManager>.Instance.NowGame = true;

        
            SingletonMonoBehaviour<AudioManager>.Instance.PlayBGM("bgm", 0.9f);
    }
}
