/*
 * Moves an eye on a circle of radius 1/3 around its parent. While the left mouse button is held,
 * it points from Center toward the pointer; otherwise it keeps turning at SPEED degrees per
 * second.
 */
using UnityEngine;

public class StartAIRota : MonoBehaviour {

	[SerializeField]
	float SPEED = 2.0f;
	
	//AIの中心となる位置情報
	public GameObject Center;

	//Angle毎の情報
	float Angle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		//左クリック時長押しなら。
		if (Input.GetMouseButton (0))  {
			TchAi ();
		} else {
			AiMove ();
		}
	}

	// Aiが動く時の処理
	void AiMove()
	{
		//Angleを座標上の踏んだ角度を使い、座標を移動。
		Angle += SPEED * Time.deltaTime * Mathf.Deg2Rad;

		//位置を初期化。
		transform.localPosition = new Vector3 (Mathf.Cos (Angle), Mathf.Sin (Angle), -0.1f) / 3;
	}

	// タッチによって動く
	void TchAi()
	{
		//タッチした座標を取得
		Vector3 touch = Camera.main.ScreenToWorldPoint (Input.mousePosition);

		//スクリーン座標系をワールド座標系に返還し、距離を取る
		float x = touch.x - Center.transform.position.x;
		float y = touch.y - Center.transform.position.y;

		//Angleを歪でないように制限をかける。また、取った座標から割り出した角度を出す。
		Angle = Mathf.Atan2(y, x);

		//位置を初期化。
		transform.localPosition = new Vector3 (Mathf.Cos (Angle), Mathf.Sin (Angle), -0.1f) / 3;
	}
}
