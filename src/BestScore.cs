/*
 * Shows the stored best score for the current game type as a row of digit images that counts up
 * from zero. Each frame Update reads the target from PlayerPrefs under GameManager.Type. On a tick
 * of roughly 1/30 s, NumberPlace splits the running BeforeNumber into digits, and SpriteChange
 * paints them onto images named "Number" + Type + a two-digit index. WidthChange then hides the
 * images past the digit count.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestScore : MonoBehaviour
{

    private const float Interval = 1.0f / 30;

    public Sprite[] NumSprite = new Sprite[10];

    private int BestScoreNum;
    private int[] Place = new int[10];
    private int BeforeNumber;

    private Text BestScoreText;

    public int Number;

    [SerializeField]
    private string Type;
    private float TimeCounter;
    // Use this for initialization
    void Start()
    {
        BeforeNumber = 0;
    }

    // Update is called once per frame
    void Update()
    {
        Number = PlayerPrefs.GetInt(SingletonMonoBehaviour<GameManager>.Instance.Type);

        TimeCounter += Time.deltaTime;
        if (TimeCounter > Interval)
        {
            if (BeforeNumber < Number)
            {
                NumberPlace();
                SpriteChange();
                // The step is twice Number/30, at least 1, so the count takes about 15 ticks:
                // Number 450 steps by 30. It can overshoot, as Number 100 steps by 6 from 96 to
                // 102; the next tick then takes the last branch and snaps to 100.
                BeforeNumber += Mathf.Max((Number / 30) * 2, 1);
            }
            else if (Number == 0)
            {
                BeforeNumber = Number;
                WidthChange();
            }
            else
            {
                BeforeNumber = Number;
                NumberPlace();
                SpriteChange();
            }
            TimeCounter = 0;
        }

        // Runs every frame after SpriteChange has made every found image opaque, so the unused
        // high digit images are hidden again.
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
        if(BeforeNumber != 0)
        {
            // Digit count: 450 gives Log10 2.65, so 3, and images from index 03 onward are hidden.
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
    }
