/*
 * Fades a full-screen flash in at FlashSpeed alpha per second, clears the fish if the current game
 * type calls for it, then fades out and destroys itself. With FlashSpeed 2, each fade takes about
 * half a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FlashPanel : MonoBehaviour
{
    public GameObject MianCamera;

    public string Mothername;
    //点滅スピード
    private float FlashSpeed;

    // Use this for initialization
    void Start()
    {
        GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        FlashSpeed = 2.0f;
        StartCoroutine("Flashing");
    }




    IEnumerator Flashing()
    {
        //だんだんアルファ値を上げ一番上になったら
        while (GetComponent<SpriteRenderer>().color.a < 1)
        {
            //アルファ値を増やす
            GetComponent<SpriteRenderer>().color += new Color(0, 0, 0, 1) * FlashSpeed * Time.deltaTime;
            yield return 0;
        }

        // Only Type4, Type4VS and Type2BVS clear the fish here. The points go to the object named
        // Mothername, which the spawning item sets right after Instantiate and before Start runs.
        switch (GameManager.Instance.Type)
        {
            //魚とアイテムがふわふわしていなくなるモード
            case "Type4":
            case "Type4VS":
            case "Type2BVS":
                //魚とアイテムすべて消去
                UpEnemyIns.Instance.AllDesUp(Mothername);
                break;

            //六匹のうち五匹が反応しなくなるモード
            case "Type1A":
                //処理は各魚ごとで行うため、ここでは行わない
                break;

            //一定時間時間停止
            case "Type2A":
                //処理は各魚ごとで行うため、ここでは行わない
                break;
        }

        //だんだんアルファ値を下げる
        while (GetComponent<SpriteRenderer>().color.a > 0)
        {
            //アルファ値を減らす
            GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, 1) * FlashSpeed * Time.deltaTime;
            yield return 0;
        }
        Destroy(gameObject);
    }



}
