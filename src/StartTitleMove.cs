/*
 * Bobs the object up and down by adding cos(Angle)/250 each frame, with Angle advancing by SPEED
 * per second.
 */
using UnityEngine;

public class StartTitleMove : MonoBehaviour {

	float Angle;
	[SerializeField]
	float SPEED;
	
	// Update is called once per frame
	void Update () {

		//Angleをフレーム時間分増幅。
		Angle += Time.deltaTime * SPEED;

		//ｙ座標だけ求める。
		Vector3 pos = transform.position;
		pos.y += Mathf.Cos (Angle) / 250f;

		//位置を初期化。
		transform.position = pos;
	}
}
