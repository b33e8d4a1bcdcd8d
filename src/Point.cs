/*
 * Holds one player's score and shows it through NumSp. Outside versus mode, every 5000 points
 * advances a shared scenery stage. That stage cycles 0–3, is written to GameManager.TimeZone and
 * is pushed to the character, both buttons and the background. PussScore reports the final score,
 * or −1 for a multiplayer player wiped by DedAllLost.
 */
using UnityEngine;

public class Point : MonoBehaviour {

    //現在の得点
    public int Score;

    public CharaSpChange chara;
    public ButtonSpChange Left;
    public ButtonSpChange Right;
    public BackGroundSpChange Bg;

    public NumberSprite NumSp;
    int ChangeNum = 1;

    public int type;
    public int SumType;

    bool ded;

    public void ScoreUp(int Up)
    {
        // A penalty can never push the score below zero.
        if (Score + Up < 0) Score = 0;
        else Score += Up;

        if (NumSp != null)
        {
            NumSp.ScoreChange(Score);
            if (!SingletonMonoBehaviour<GameManager>.Instance.VsMode)
            {
                // ChangeNum moves up by only one per call. After passing 5000 the next change
                // needs more than 10000, and a single large gain can advance only one stage.
                if (Score > 5000 * ChangeNum)
                {
                    ChangeNum++;
                    type++;
                    SumType++;
                    if (type > 3) type = 0;
                    SingletonMonoBehaviour<GameManager>.Instance.TimeZone = type;
                    chara.Change(type);
                    Left.Change(type);
                    Right.Change(type);
                    Bg.Change(type);
                }
            }
        }
    }

    public int PussScore()
    {
        // The −1 marks a wiped player apart from a real score of 0. Single-player never returns
        // it.
        if (SingletonMonoBehaviour<GameManager>.Instance.PLayerNum != 1 && ded)
        {
            return -1;
        }
        else
        {
            return Score;
        }
    }

    public void DedAllLost()
    {
        ded = true;
        Score = 0;
        if (NumSp != null) NumSp.ScoreChange(Score);
    }


    public void DebugButton_5000()
    {
        ScoreUp(5000);
    }
}
