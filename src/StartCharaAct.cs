/*
 * Every 5 seconds the chameleon picks a random TitleLog object and aims its tongue at it. It
 * stretches the tongue to that object's Distance, then drags the object in while both shrink, and
 * resets its sprite and position. After a second, it grows the object back at its saved spot with
 * a spin. TitleLog, TitlePos and Distance are matched by index, so Distance needs at least as many
 * entries as TitleLog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StartCharaAct : MonoBehaviour {

	public GameObject AiCenter;
	public List<GameObject> TitleLog = new List<GameObject>();
	public List<Sprite> CharaSp = new List<Sprite>();
	public GameObject Tong;
	List<Vector3> TitlePos = new List<Vector3>();
	SpriteRenderer MainSp;
	Vector3 AiMovePos = new Vector3 (-2.35f, 2.8f, 0);
	Vector3 AiDefPos;
	[SerializeField]
	float SPEED = 1f;
	float TimeCounter;
	float Interval = 5f;
	/// <summary>
	/// Target tongue scale.y for each TitleLog index; for example, index 0 needs 1.7, reached after
	/// 1.7 s at SPEED 1.
	/// </summary>
	float[] Distance = {1.7f, 1.4f, 1.2f, 1.0f, 0.8f, 1.4f, 1.1f, 0.9f};
	int TargetNum;

	// Use this for initialization
	void Start () {
		MainSp = GetComponent<SpriteRenderer> ();

		//Ai本体を取得する。
		AiDefPos = AiCenter.transform.localPosition;

		Tong.transform.localScale = new Vector3 (1f, 0f, 1f);

		for (int i = 0; i < TitleLog.Count; i++) {
			TitlePos.Add (TitleLog [i].transform.position);
		}
	}
	
	// Update is called once per frame
	void Update () {

		//一定時間毎に。
		TimeCounter += Time.deltaTime;
		if (TimeCounter > Interval) {
			TimeCounter = 0;
			LockOn ();
			StartCoroutine ("TongMove");
		}
	}

	void LockOn()
	{
		TargetNum = Random.Range (0, TitleLog.Count);

		var target = TitleLog [TargetNum].transform.position;

		//距離を取る
		float x = Tong.transform.position.x - target.x;
		float y = Tong.transform.position.y - target.y;

		// The vector runs from the target to the tongue, and adding 90 degrees turns the tongue's
		// local +y toward the target; for example, a target straight to the right gives 180 and a
		// rotation of 270.
		float angle = Mathf.Atan2(y, x);
		float rotate = Mathf.Rad2Deg * angle;
		Tong.transform.localEulerAngles = new Vector3 (0, 0, rotate + 90);
	}

	//舌を出す描写を行う。
	IEnumerator TongMove()
	{
		//スプライトを進ます。
		MainSp.sprite = CharaSp [1];
		AiCenter.transform.localPosition = AiMovePos;

		// Grows scale.y by SPEED per second, so at SPEED 1 a target of 1.4 takes about 1.4 s.
		while (Tong.transform.localScale.y < Distance [TargetNum]) {
			//徐々に舌を伸ばす。
			Tong.transform.localScale += new Vector3 (0, 1f, 0) * Time.deltaTime * SPEED;
			yield return 0;
		}

		SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("eat");
		// Runs until scale.y goes negative, while the target shrinks by 1 per second and moves
		// toward the tongue at 8 times SPEED.
		while (Tong.transform.localScale.y >= 0) {
			Debug.Log ("通った");
			//伸びきったら。
			TitleLog [TargetNum].transform.position = Vector3.MoveTowards (TitleLog [TargetNum].transform.position, Tong.transform.position , SPEED * 8f * Time.deltaTime);
			TitleLog [TargetNum].transform.localScale -= Vector3.one * Time.deltaTime;
			if (Tong.transform.localScale.y >= 0) {
				Tong.transform.localScale -= new Vector3(0,1f,0) * Time.deltaTime * SPEED;
			}

			yield return 0;
		}

		//初期化
		MainSp.sprite = CharaSp [0];
		AiCenter.transform.localPosition = AiDefPos;
		Tong.transform.localScale = new Vector3 (1, 0, 1);

		//コルーチンを消える。
		yield return new WaitForSeconds (1f);
		StartCoroutine ("BackTitle", TargetNum);
	}

	// The grabbed index is passed in, so a LockOn during the regrow does not switch objects.
	IEnumerator BackTitle(int TargetNum)
	{
		var sp = TitleLog [TargetNum].GetComponent<SpriteRenderer> ();

		float Alpha = 0;
		sp.color = new Color (1, 1, 1, Alpha);

		//消えた後元の場所に戻しておく。
		TitleLog[TargetNum].transform.localScale = Vector3.zero;
		TitleLog [TargetNum].transform.position = TitlePos [TargetNum];



		while (TitleLog [TargetNum].transform.localScale.x <= 1) {
			Alpha += Time.deltaTime;
			sp.color = new Color (1, 1, 1, Alpha);

			TitleLog [TargetNum].transform.localScale += Vector3.one * Time.deltaTime;
			TitleLog [TargetNum].transform.Rotate (0,0,10);
			yield return 0;
		}

		TitleLog[TargetNum].transform.localScale = Vector3.one;

		// Runs within one frame, turning 10 degrees at a time until z is within 10 degrees of
		// upright, before the final snap to zero.
		while (TitleLog[TargetNum].transform.eulerAngles.z > 10f && TitleLog[TargetNum].transform.eulerAngles.z < 350f) {
			TitleLog [TargetNum].transform.Rotate (0,0,10);
		}

		TitleLog [TargetNum].transform.eulerAngles = Vector3.zero;
	}
}
