/*
 * Swings this object back and forth around Z between MinRan and MaxRad at SPEED degrees per
 * second. It runs only while a game is on and this player, whose number is read from LaserIns, is
 * alive.
 */
using UnityEngine;

public class SyringeRote : MonoBehaviour {

    //回ってる角度計算用
	[SerializeField]
	float SPEED;
	[SerializeField]
	int MinRan;
	[SerializeField]
	int MaxRad;
	[SerializeField]
	float Rad;

    //動いているかのフラグ
    public bool Move;
    bool Up;

    int Number;

	void Start () {
	    Move = true;
		Number = GetComponent<LaserIns>().PlayerNumber;
	}

	void Update () {
		// Life is indexed by the player number, so that number must fall within the four-slot
		// array.
		if (!SingletonMonoBehaviour<GameManager>.Instance.NowGame || !SingletonMonoBehaviour<GameManager>.Instance.Life[Number]) return;
		if (Move) Rote();
	}

    void Rote() {
        //回る動き
        float SpeedCheck = SPEED * Time.deltaTime;
        // At SPEED 90 and 60 fps, Rad moves 1.5 degrees a frame. The direction flips once Rad
        // passes MaxRad or falls to MinRan, so the angle can overshoot either limit by one step.
        Rad += Up ? SpeedCheck : -SpeedCheck;
        //上限処理 & 上昇フラグオフ
        if (Rad > MaxRad)
        {
            Up = false;
        }
        //下限 & 上昇フラグオン
        else if (Rad <= MinRan)
        {
            Up = true;
        }

        //回す
        transform.rotation = Quaternion.Euler(0, 0, Rad);
    }
}
