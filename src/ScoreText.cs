/*
 * Ends a round for one player. On enable it decides what the result panel shows, and Update then
 * counts the score up on digit images named "Number" + Type + a two-digit index, setting Finish
 * when done. A two-player game with a death shows a Win or Loss image, and a PussScore of -1 shows
 * the out image. In four-player games with three dead, the survivor gets WinObj. Outside versus
 * mode the score is compared with the best stored under GameManager.Type, the key BestScore shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreText : MonoBehaviour
{
    private const float Interval = 1.0f / 30;

    public Sprite[] NumSprite = new Sprite[10];
    public GameObject NewRecord;

    public GameObject WinObj;
    public GameObject DecisionObj;

    public Sprite WinSp;
    public Sprite LossSp;
    public Sprite OutSp;

    public Point PointSc;
    SumPoint point;
    private int HighScore;
    public int Number;

    /// <summary>
    /// Set when the count-up ends or when the result is decided without counting; Decision and
    /// RankIns read it.
    /// </summary>
    public bool Finish;
    public int PlayerNum;
    [SerializeField]
    private string Type;
    private int[] Place = new int[10];
    private int BeforeNumber;

    private float TimeCounter;

    Image DecSp;

    int TotalPeople;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Once finished, the digits stay as they are and nothing more is updated.
        if (Finish)
            return;
        TimeCounter += Time.deltaTime;
        if (TimeCounter > Interval)
        {
            if (BeforeNumber < Number)
            {
                NumberPlace();
                SpriteChange();
                // Same step as BestScore: twice Number/30, at least 1. Number 900 advances by 60
                // and completes in about 15 ticks; an overshoot is snapped back to Number by the
                // last branch on the next tick.
                BeforeNumber += Mathf.Max((Number / 30) * 2, 1);
            }
            else if (Number == 0)
            {
                BeforeNumber = Number;
                WidthChange();
                Finish = true;
            }
            else
            {
                BeforeNumber = Number;
                NumberPlace();
                SpriteChange();
                Finish = true;
            }
            TimeCounter = 0;
        }

        // Hides digit images past the current width every frame, undoing the opacity SpriteChange
        // gives to all of them.
        WidthChange();
    }

    void NumberPlace()
    {
        int Num = BeforeNumber;

        int Count = 0;

        Count = 0;
        while (Num != 0)
        {
            int Amari = Num % 10;

            Place[Count] = Amari;

            Num /= 10;

            Count++;
        }

        for (int i = Count; GameObject.Find("Number" + Type + i.ToString("00")) != null; i++)
        {
            GameObject.Find("Number" + Type + i.ToString("00")).GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
    }

    void SpriteChange()
    {
        for (int i = 0; GameObject.Find("Number" + Type + i.ToString("00")) != null; i++)
        {
            GameObject.Find("Number" + Type + i.ToString("00")).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            {
                GameObject.Find("Number" + Type + i.ToString("00")).GetComponent<Image>().sprite = NumSprite[Place[i]];
            }
        }
    }

    void WidthChange()
    {
        int WidthNum = 0;
        if (BeforeNumber != 0)
        {
            WidthNum = (int)Mathf.Log10(BeforeNumber) + 1;
        }
        else
        {
            WidthNum = 1;
        }
        for (int i = WidthNum; GameObject.Find("Number" + Type + i.ToString("00")) != null; i++)
        {
            GameObject.Find("Number" + Type + i.ToString("00")).GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
    }

    void OnEnable()
    {
        Finish = false;
        BeforeNumber = 0;

        TotalPeople = SingletonMonoBehaviour<GameManager>.Instance.PLayerNum;

        if (TotalPeople != 1)
        {
            DecisionObj.SetActive(false);
            WinObj.SetActive(false);
        }

        int DeadNum = 0;
        for (int i = 0; i < TotalPeople; i++)
        {
            if (!SingletonMonoBehaviour<GameManager>.Instance.Life[i])
            {
                DeadNum++;
            }
        }

        // A two-player game with a loser shows Win or Loss from this player's Life flag. Number is
        // not read from PointSc in this branch.
        if(TotalPeople == 2 && DeadNum >= 1)
        {
            DisPlayWinandLoss(SingletonMonoBehaviour<GameManager>.Instance.Life[PlayerNum]);
            return;
        }
        else
        {
            Number = PointSc.PussScore();

            // A PussScore of -1 shows the out image, ends counting and removes this component.
            if (Number == -1)
            {
                DisPlayerOut();
                Finish = true;
                Destroy(this);
            }
        }



        // With four players and at least three dead, only a survivor gets WinObj, and the stored
        // best score is left unchanged.
        if (TotalPeople == 4 && DeadNum >= 3)
        {
            if (SingletonMonoBehaviour<GameManager>.Instance.Life[PlayerNum])
            {
                DisWinobj();
            }
            return;
        }

        //■１Pモードの時それぞれのモード事のデータを取ってきて比較したりする

            if (!SingletonMonoBehaviour<GameManager>.Instance.VsMode)
            {
                NewRecord.SetActive(false);
                BestScoreTypeCompare();
                BestCompare();

            }
        
    }

    /// <summary>
    /// Does nothing in single-player; Decision calls this on every player tied for the top score.
    /// </summary>
    public void DisWinobj()
    {
        if (TotalPeople != 1)
        {
            WinObj.SetActive(true);
        }
    }

    void BestScoreTypeCompare()
    {
        // GetInt returns 0 when nothing has been stored for this type yet, so any positive score
        // becomes a first record.
        HighScore = PlayerPrefs.GetInt(SingletonMonoBehaviour<GameManager>.Instance.Type);
    }

    void BestCompare()
    {
        // With a stored 1200 and a Number of 1500, this saves 1500, shows NewRecord and plays its
        // sound. An equal score is not a record.
        if (HighScore < Number)
        {
            HighScore = Number;
            PlayerPrefs.SetInt(SingletonMonoBehaviour<GameManager>.Instance.Type, HighScore);
            NewRecord.SetActive(true);
            SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("newrecord", 0.0F);
        }
    }

    /// <summary> プレイヤーが矢を打つのを止めた時に表示させる </summary>
    void DisPlayerOut()
    {
        for (int i = 0; GameObject.Find("Number" + Type + i.ToString("00")) != null; i++)
        {
            GameObject.Find("Number" + Type + i.ToString("00")).GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
        DecisionObj.SetActive(true);
        DecSp = DecisionObj.GetComponent<Image>();
        DecSp.sprite = OutSp;

    }

    void DisPlayWinandLoss(bool win = true)
    {
        // Hides every digit image so only the decision sprite is visible.
        for (int i = 0; GameObject.Find("Number" + Type + i.ToString("00")) != null; i++)
        {
            GameObject.Find("Number" + Type + i.ToString("00")).GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }

        DecisionObj.SetActive(true);
        DecSp = DecisionObj.GetComponent<Image>();
        if (win)
        {
            DecSp.sprite = WinSp;
        }
        else
        {
            DecSp.sprite = LossSp;
        }

    }
}
