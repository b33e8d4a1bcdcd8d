/*
 * Lights a firefly while GameManager's TimeZone is 3. Entering that zone starts FadeOut at full
 * glow size, and after a one-second pause FadeOut and FadeIn each start the other, looping until
 * the zone changes. Leaving the zone stops the loop, restores the sprite to opaque white and hides
 * the glow. IsShining keeps each switch from repeating every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FireflyAct : MonoBehaviour
{
    public GameObject LightObj;

    private SpriteRenderer LightSp;
    private SpriteRenderer MySp;

    //光り出すか？
    private bool IsShining;

    [SerializeField]
    private float SPEED = 1;
    private float MaxSize = 7;

    // Use this for initialization
    void Start()
    {
        LightSp = LightObj.GetComponent<SpriteRenderer>();
        MySp = GetComponent<SpriteRenderer>();
        LightObj.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        if (GameManager.Instance.TimeZone == 3)
        {
            //光を出していないなら
            if (!IsShining)
            {
                //光 (消えていく光は最大サイズから)
                LightObj.transform.localScale = new Vector3(MaxSize, MaxSize, 1);
                StartCoroutine("FadeOut");
                LightObj.SetActive(true);
                //光オン
                IsShining = true;
            }
        }
        else
        {
            //光を出しているなら
            if (IsShining)
            {
                //光の流れを止める
                StopAllCoroutines();
                MySp.color = Color.white;
                LightObj.SetActive(false);
                IsShining = false;
            }
        }
    }

    IEnumerator FadeIn()
    {
        float Alpha = 0;
        Color LightColor = LightSp.color;
        LightColor.a = 0;

        LightObj.transform.localScale = Vector3.zero;
        while (Alpha <= 1)
        {
            Alpha += Time.deltaTime * SPEED;
            MySp.color = new Color(1, 1, 1, Alpha);

            // The glow fades at half the body's rate. With SPEED 1, the body reaches full alpha in
            // about a second while the glow reaches about 0.5, and the glow grows from zero by
            // MaxSize per second.
            LightColor.a += Time.deltaTime * SPEED / 2;
            LightSp.color = LightColor;
            LightObj.transform.localScale += new Vector3(MaxSize, MaxSize, 1) * Time.deltaTime * SPEED;

            yield return 0;
        }
        yield return new WaitForSeconds(1);
        StartCoroutine("FadeOut");
    }

    IEnumerator FadeOut()
    {
        // Unlike FadeIn, the glow's alpha carries on from its current value instead of being reset
        // to 0.
        float Alpha = 1;
        Color LightColor = LightSp.color;
        while (Alpha >= 0)
        {
            Alpha -= Time.deltaTime * SPEED;
            MySp.color = new Color(1, 1, 1, Alpha);

            LightColor.a -= Time.deltaTime * SPEED / 2;
            LightSp.color = LightColor;
            LightObj.transform.localScale -= new Vector3(MaxSize, MaxSize, 1) * Time.deltaTime * SPEED;

            yield return 0;
        }
        yield return new WaitForSeconds(1);
        StartCoroutine("FadeIn");
    }
}
