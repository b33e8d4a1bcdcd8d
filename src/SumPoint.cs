using UnityEngine;

public class SumPoint : MonoBehaviour
{
	
    public int SumScore;

    public GameObject[] ScoreText = new GameObject[3];
    // Use this for initialization
	void Start ()
    {
	
	}

    // Update is called once per frame
    void Update()
    {
        int Sum = 0;
        for (int i = 0; i < ScoreText.Length; i++)
        {
        }
        SumScore = Sum;
    }
}
