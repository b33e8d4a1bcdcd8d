/*
 * Makes a button rise from 500 units below Pos_Y. After TimeInterval seconds it moves Speed units
 * per frame, not per second, and removes this component once it sits exactly at Pos_Y, which
 * MoveTowards reaches exactly.
 */
using UnityEngine;

public class ButtonMove : MonoBehaviour {

	[SerializeField]
	float TimeInterval;
	[SerializeField]
	float Speed;
	float TimeCounter;

	public float Pos_Y;
	float MaxPos;
	
	void Start () {
		transform.localPosition = new Vector3 (transform.localPosition.x, Pos_Y - 500f, 0);
	}

	void Update () {

		//手動で移動。
		TimeCounter += Time.deltaTime;
		if (TimeCounter > TimeInterval) {
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (transform.localPosition.x, Pos_Y , 0), Speed);

			if (transform.localPosition.y == Pos_Y) {
				Destroy (this);
			}
		}
	}
}
