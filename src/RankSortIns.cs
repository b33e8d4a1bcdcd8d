/*
 * Orders the versus result frames by score and marks the winners. OnEnable hides every marker and
 * records each frame's original local position as a slot. It reads scores from each frame's
 * VSResultText, sorts scores and frames together from highest to lowest, and moves each frame into
 * the slot of its new rank. It also counts ties for first. Update waits until the top frame's
 * count-up finishes, then RankIns shows Gold for a sole winner or one Silber per tied player.
 */
using UnityEngine;

public class RankSortIns : MonoBehaviour
{
    public GameObject[] Frame = new GameObject[4];
    public GameObject[] Silber = new GameObject[4];
    public GameObject[] Other = new GameObject[5];
    public GameObject Gold;
    private int RepeatNum;
    [SerializeField]
    int Length;
    private int[] Score = new int[4];
    private Vector3[] FramePos = new Vector3[4];

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Frame[0].GetComponentInChildren<VSResultText>().CountFinish)
        {
            RankIns();
        }
    }

    void OnEnable()
    {
        Gold.SetActive(false);
        for (int i = 0; i < Silber.Length; i++)
        {
            Silber[i].SetActive(false);
        }

        for (int i = 0; i < Other.Length; i++)
        {
            Other[i].SetActive(false);
        }

        RepeatNum = 0;

        ImagePos();
        ArrangementInsert();
        Sort();
        FramePosSet();
        SameValueCheck();
    }

    void ImagePos()
    {
        // Length must not exceed the four-entry arrays.
        for (int i = 0; i < Length; i++)
        {
            FramePos[i] = Frame[i].transform.localPosition;
        }
    }

    //得られた点数を配列に挿入する
    void ArrangementInsert()
    {
        for (int i = 0; i < Length; i++)
        {
            Score[i] = Frame[i].GetComponentInChildren<VSResultText>().Number;
        }
    }

    //得られた点数に合わせて配列をソートする
    void Sort()
    {
        // An exchange sort in descending order; equal scores are never swapped.
        for (int i = 0; i < Length; i++)
        {
            for (int j = i + 1; j < Length; j++)
            {
                if (Score[i] < Score[j])
                {
                    int temp = Score[i];
                    Score[i] = Score[j];
                    Score[j] = temp;

                    GameObject Tmp = Frame[i];
                    Frame[i] = Frame[j];
                    Frame[j] = Tmp;
                }
            }
        }
    }

    void FramePosSet()
    {
        for(int i = 0;i < Length;i++)
        {
            Frame[i].transform.localPosition = FramePos[i];
        }
    }

    void SameValueCheck()
    {
        // RepeatNum counts how many frames after the first share the top score. Scores 50,50,30,10
        // give 1, so Silber[0] and Silber[1] are shown.
        for (int i = 0; i + 1 < Length; i++)
        {
            if (Score[i] != Score[i + 1])
            {
                break;
            }
            RepeatNum++;
        }
    }

    void RankIns()
    {
        if (RepeatNum == 0)
        {
            Gold.SetActive(true);
        }
        else
        {
            for (int i = 0; i <= RepeatNum; i++)
            {
                Silber[i].SetActive(true);
            }
        }
    }
}
