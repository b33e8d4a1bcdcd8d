/*
 * Spawns a PopUpObject that shows a score as digit sprites. The value is split into digits least
 * significant first, and each digit is mapped to scoreSprite by its value. The sign is passed on
 * so the popup can show its minus mark.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScorePopUp : SingletonMonoBehaviour<ScorePopUp>
{
    [SerializeField]
    private Sprite[] scoreSprite;

    [SerializeField]
    private GameObject PopUpObject;

    bool Isnegative;

    List<int> Digit = new List<int>();

    //スコアポップアップ一回目、スコアをint型に変換する
    public void PopUp(Vector3 position, int Score, Color col)
    {
        // A zero score spawns nothing.
        if (Score == 0) { return; }

        Isnegative = false;
        if (Score < 0)
        {
            Isnegative = true;
            Score = Mathf.Abs(Score);
            Debug.Log("府の数値を見地しました" + Score);
        }

        Digit.Clear();
        int Num = Score;
        // For example, -305 becomes 305 here and yields digits 5,0,3.
        while (Num > 0)
        {
            int Amari = Num % 10;
            Num /= 10;

            Digit.Add(Amari);
        }

        Sprite[] Number = new Sprite[Digit.Count];
        for (int i = 0; i < Digit.Count; i++)
        {
            Number[i] = scoreSprite[Digit[i]];
        }

        position.z += -0.2f;
        GameObject Obj = Instantiate(this.PopUpObject, position, Quaternion.identity) as GameObject;

        Obj.GetComponent<PopUpObject>().SetObj(Number, col, Isnegative);
    }
}
