/*
 * Handles a player's fire button. A press from a player still alive enlarges the button sprite by
 * 1.2 and asks the linked LaserIns to shoot while a game is running. The SizeDown coroutine
 * restores the size 0.1 s later.
 */
using UnityEngine;
using System.Collections;

public class ButtonPuss : MonoBehaviour
{
    public GameObject BuutonSp;
    float Size;
    public LaserIns LaserInsSc;
    private int PlayerNum;
    // Use this for initialization
    void Start()
    {
        // With four players the button object itself is scaled; otherwise the assigned BuutonSp is
        // used.
        if (SingletonMonoBehaviour<GameManager>.Instance.PLayerNum == 4)
        {
            BuutonSp = this.gameObject;
        }

        Size = BuutonSp.transform.localScale.x;
        PlayerNum = LaserInsSc.PlayerNumber;
    }

    public void OnButton()
    {

        //自分がやられてたらボタンは動かせなくなる
        if (!SingletonMonoBehaviour<GameManager>.Instance.Life[PlayerNum])
        {
            return;
        }
        BuutonSp.transform.localScale = new Vector3(Size * 1.2f, Size * 1.2f, 1.0f);


        //自分がやられてなかったら動かす
        if (SingletonMonoBehaviour<GameManager>.Instance.NowGame)
        {
            LaserInsSc.CanShoot();
        }
        StartCoroutine("SizeDown");
    }

    IEnumerator SizeDown()
    {
        yield return new WaitForSeconds(0.1f);
        BuutonSp.transform.localScale = new Vector3(Size, Size, 1.0f);
    }

}
