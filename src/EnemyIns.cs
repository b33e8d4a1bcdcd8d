/*
 * Spawns food: every InsInterval seconds while NowGame and InsFlg are true it calls EnemyInstate
 * twice, each placing an insect or a mushroom at x 10 at a random height. The interval shrinks
 * with time since Start, Food tracks spawned objects, and a lock keeps mushrooms 2 to 3 seconds
 * apart.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyIns : SingletonMonoBehaviour<EnemyIns>
{
	// Use this for initialization
	public List<GameObject> Food = new List<GameObject>();

	public bool InsFlg;

	List<GameObject> Insect = new List<GameObject> ();
	GameObject Mash;

	float TimeCounter;    // 虫の出現タイミング

	public float InsInterval;
	float PosY;
	float StartTime;   // ゲーム開始時間
	float BeforeInsPos;			// 直前出現Pos用
	bool MushFlg;
	float MushTime;   // キノコが出すのを防ぐ　


	void Start ()
	{
		StartTime = Time.time;
		// Starting at 10 exceeds every interval in the table, so the first pair spawns on the
		// first running frame.
		TimeCounter = 10;				// 最初から10秒たっている状態から始める
		InsFlg = true;

		for (int i = 1; i < 8; i++) {
			Insect.Add( Resources.Load<GameObject> ("MoveFood/Food" + i.ToString ("0")));
		}

		Mash=Resources.Load<GameObject> ("MoveFood/Food" + 0.ToString ("0"));

	}

	void Update ()
	{
		IntervalChange ();
		// The mushroom lock counts down even while the game is stopped.
		MushTime -= Time.deltaTime;
		if (MushTime <= 0) {
			MushFlg=false;
		}

		// Only the front entry is checked, so destroyed food leaves the list one per frame and
		// only after reaching the front.
		if (Food.Count > 0) {
			if (Food [0] == null) {
				Food.RemoveAt (0);
			}
		}

		if (!SingletonMonoBehaviour<GameManager>.Instance.NowGame) {	
			return; // ゲーム中でなければ返す
		}

		if (InsFlg) {
			TimeCount ();	
		}
	}

	void TimeCount ()
	{
		TimeCounter += Time.deltaTime;

		if (TimeCounter > InsInterval) {	
			for (int i = 0; i < 2; i++) {
				EnemyInstate ();
			} 
			TimeCounter = 0;
		}
	}

	void IntervalChange ()
	{
		float PlayTime =Time.time-StartTime;
		NormalInterval (PlayTime);
	}

	void NormalInterval (float PlayTime)
	{
		// E.g. 60 s after Start the interval is 5 s; from 130 s on it stays 4 s.
		if (PlayTime < 15) {
			InsInterval = 6;
		} else if (PlayTime < 50) {
			InsInterval = 5.5f;
		} else if (PlayTime < 80) {
			InsInterval = 5;
		} else if (PlayTime < 130) {
			InsInterval = 4.5f;
		} else {
			InsInterval = 4;
		}
	}

	void EnemyInstate ()
	{
		int Rand = Random.Range (0, 100);  // 出現を制御
		Vector3 Position = Vector3.zero;
		Position.z = 5;
		Position.x = 10;
		// Starting y at the previous value forces at least one draw; redraws go on until y is 0.5
		// or more from the last spawn.
		Position.y = BeforeInsPos;

		// 　前の出現したキャラと位置がかぶらないように条件追加
		while (Mathf.Abs (BeforeInsPos - Position.y) < 0.5f) {
			Position.y = Random.Range (-1.5f, 4.3f);
		}
		BeforeInsPos = Position.y;	

		// Rand 30 to 99 (70%) spawns an insect; 0 to 29 spawns a mushroom only while the lock is
		// off, else nothing, so one pair never holds two mushrooms.
		if (Rand >= 30) {//虫
			int InsRandom = Random.Range (0, Insect.Count);
			Food.Add (Instantiate (Insect [InsRandom], Position, Quaternion.identity) as GameObject);
		} 

		if (MushFlg) {
			return;
		}
		if (Rand < 30) {
			Debug.Log ("キノコを出現させました");
			Food.Add (Instantiate (Mash, Position, Quaternion.identity) as GameObject);	
			MushFlg=true;
			MushTime = Random.Range (2f, 3f);
		}
	}
}
