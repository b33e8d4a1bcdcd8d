/*
 * Grows a hit text from zero scale toward 1.5 at UpSizeSpeed per second while a game is running.
 * After DesInterval seconds of running game time, it counts Alpha down at FadeSpeed per second and
 * destroys the object once Alpha reaches zero.
 */
using UnityEngine;

public class HitDesText : SingletonMonoBehaviour<HitDesText>
{
    [SerializeField]
    float DesInterval;
    [SerializeField]
    float UpSizeSpeed;
    [SerializeField]
    float FadeSpeed;

    float TimeCounter;
    float Size;
    float Alpha=1;
    // Use this for initialization
    void Start()
    {
        TimeCounter = 0;
        Size = 0;
        transform.localScale = new Vector3(Size, Size, 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (SingletonMonoBehaviour<GameManager>.Instance.NowGame)
        {
            // The timer only advances while NowGame is true.
            TimeCounter += Time.deltaTime;
            if (Size < 1.5f)
            {
                Size += UpSizeSpeed * Time.deltaTime;
                transform.localScale = new Vector3(Size, Size, 1);
            }
        }

        if(TimeCounter > DesInterval)
        {
            if(Alpha > 0)
            {
                Alpha -= FadeSpeed * Time.deltaTime;

            }
            else
            {
                Destroy(this.gameObject);
            }
        }
    }
}
