/*
 * Once every ScoreText in StArray reports Finish, picks the highest Number and calls DisWinobj on
 * each entry equal to it, so tied players all get the win marker. The component then destroys
 * itself, so this runs once.
 */
using UnityEngine;
using System.Collections.Generic;
public class Decision : MonoBehaviour
{

    private int Count;

    public List<ScoreText> StArray = new List<ScoreText>();

    // Update is called once per frame
    void Update()
    {
        Count = 0;
        for (int i = 0; i < StArray.Count; i++)
        {
            if (StArray[i].Finish)
            {
                Count++;
            }
        }

        if (Count == StArray.Count)
        {
            int Top = 0;
            for (int i = 1; i < StArray.Count; i++)
            {
                // Strict comparison keeps the first index on a tie; ties are picked up by the
                // equality loop below.
                if (StArray[Top].Number < StArray[i].Number)
                {
                    Top = i;
                }
            }

            // A top score of 0 marks nobody as winner.
            if (StArray[Top].Number == 0)
            {
                Debug.Log("最高得点が０てんなので処理をやあめます");
                Destroy(this);
                return;
            }
            for (int i = 0; i < StArray.Count; i++)
            {
                if (StArray[i].Number == StArray[Top].Number)
                {
                    StArray[i].DisWinobj();
                }
            }
            Destroy(this);
        }
    }
}
