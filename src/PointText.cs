/*
 * Writes a Point score into this Text each frame. With One set, it shows the sum of the two
 * Syuuter scores, but only when the array has exactly two entries; otherwise it shows the first
 * Syuuter's score.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointText : SingletonMonoBehaviour<PointText>
{
    public GameObject[] Syuuter = new GameObject[2];
    public int Score;

    public bool One;

    private Text PointTxt;
	// Use this for initialization
	void Start ()
    {
        PointTxt = GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (One)
        {
            int Sum = 0;
            if (Syuuter.Length == 2)
            {
                Sum += Syuuter[0].GetComponent<Point>().Score + Syuuter[1].GetComponent<Point>().Score;
                Score = Sum;
                PointTxt.text = Score.ToString("0");
            }
        }
        else
        {
            Score = Syuuter[0].GetComponent<Point>().Score;
            PointTxt.text = Score.ToString();
        }
	}
}
