/*
 * Slides a panel back to its resting position: each time it is enabled, it jumps Interval away
 * (right if MovePatttern is 1, otherwise up or down by Up), and Update eases it back at Speed
 * units per second.
 */
using UnityEngine;

public class PanelMove : MonoBehaviour {

	[SerializeField]
	float Interval;
	[SerializeField]
	float Speed;
	public bool Up;
	public int MovePatttern;
	Vector3 StartPos = Vector3.zero;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// 移動開始時の座標に追従していく。
		gameObject.transform.position = Vector3.MoveTowards (transform.position, StartPos, Speed * Time.deltaTime);
	}

	void OnEnable()
	{
		// Recorded only on the first enable, so later enables offset from the same resting point.
		if (StartPos == Vector3.zero) {
			StartPos = gameObject.transform.position;
		}

		if (MovePatttern == 1) {
			//横に移動するーーーーーーーーーーーーーーーー－－－－
			gameObject.transform.position = new Vector3 (StartPos.x + Interval, StartPos.y, 0);
		} else {
			//現在の座標に加算した座標を設定する。
			if (Up) {
				//上
				gameObject.transform.position = new Vector3 (StartPos.x, StartPos.y + Interval, 0);
			} else {
				//下
				gameObject.transform.position = new Vector3 (StartPos.x, StartPos.y - Interval, 0);
			}
		}
	}
}
