/*
 * Reveals up to three rank marks for one score after its ScoreText count-up finishes. OnEnable
 * makes all marks transparent, and SpriteChange picks how many to show from the Point score.
 * Update fades the marks in one at a time at 2 alpha per second. When a mark is fully opaque it
 * plays that mark's particle system and a sound, and the component destroys itself after the last
 * mark.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankIns : MonoBehaviour
{
    public GameObject[] Rank = new GameObject[3];
    private Image[] RankSp = new Image[3];
    private float Alpha;
    private int Num;
    private int Speed;
    public ScoreText CountUp;
    private int ShowNum;
    public Point PointSc;
    // Use this for initialization
    void Start()
    {
    }
    void OnEnable()
    {
        Alpha = 0;
        Num = 0;
        Speed = 2;

        for (int i = 0; i < 3; i++)
        {
            RankSp[i] = Rank[i].GetComponent<Image>();
        }

        // The white transparent reset must run first, so the yellow tint SpriteChange puts on the
        // shown marks is kept.
        StartRankInvisible();
        SpriteChange();
    }

    // Update is called once per frame
    void Update()
    {
        if (CountUp.Finish)
        {
            RankShow();
        }
    }

    void RankShow()
    {
        // With no marks to show, the component stays idle.
        if (ShowNum == 0)
        {
            return;
        }

        if (FadeIn())
        {
            if(Num < ShowNum)
            {
                Rank[Num].GetComponent<ParticleSystem>().Play();
                SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("rank3", 0.0F);
            }
            if (Num < ShowNum-1)
            {
                Alpha = 0;
                Num++;
            }
            else
            {
                Destroy(this);
            }
        }
    }

    /// <summary> フェードイン処理 </summary>
    bool FadeIn()
    {
        if (Alpha < 1)
        {
            Alpha += Speed * Time.deltaTime;
            Color tmp;
            tmp = RankSp[Num].color;
            tmp.a = Alpha;
            RankSp[Num].color = tmp;
            return false;
        }
        return true;
    }

    /// <summary> スプライトを変える </summary>
    void SpriteChange()
    {
        int Score;
        Score = PointSc.Score;
         
        ShowNum = 0;

        // Thresholds are strict: 12000 shows 2 marks, and exactly 5000 shows none.
        if (Score > 15000)
        {
            ShowNum = 3;
        }
        else if (Score > 10000)
        {
            ShowNum = 2;
        }
        else if (Score > 5000)
        {
            ShowNum = 1;
        }

        for (int i = 0; i < ShowNum; i++)
        {
            RankSp[i].color = new Color(1, 1, 0, 0); 
        }
    }

    void StartRankInvisible()
    {
        for (int i = 0; i < Rank.Length; i++)
        {
            RankSp[i].color = new Color(1, 1, 1, Alpha);
        }
    }
}
