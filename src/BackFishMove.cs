/*
 * Moves a background fish in one of two modes chosen by Top. A Top fish swims sideways at a random
 * speed with a sine wobble and destroys itself past the edge it heads toward; otherwise the object
 * jitters in small random steps inside a clamped local box. InsPos, set by the spawner, decides
 * direction.
 */
using UnityEngine;

public class BackFishMove : MonoBehaviour {

	public int InsPos;      
	[SerializeField]　bool Top;  // 子魚かそうでないか
	float Up;				// 所々の上がる値
	float Rad;				// ブレ幅
	float Speed;			// スピード
	float TimeCounter;
	float Interval;

	void Start () {
	//　上下のsin速度
		Speed = Random.Range (1f, 3f);
		Up = Random.Range (0.5f, 2f);
		Interval = 0.1f;
	}

	void Update () {
		if (Top) {
			Move ();
		} else {
			MoveChild ();
			TimeCounter += Time.deltaTime;
		}
	}

	void MoveChild() {
		Vector2 MoveVec = Vector2.zero;
		// A step happens only on the frame the counter passes 0.1 s, so the jitter is a tiny
		// deltaTime-scaled nudge about ten times a second, e.g. at most 0.016 in x at 60 fps.
		if (TimeCounter > Interval) {
			MoveVec = new Vector2 (Random.Range (-1f, 1f) ,(Random.Range (-2f, 2f))) * Time.deltaTime; 
			TimeCounter = 0;
		}
				
		Vector3 NextPos = transform.localPosition + new Vector3 (MoveVec.x, MoveVec.y, 0f);
		transform.localPosition = new Vector3 (Mathf.Clamp (NextPos.x, -1f, 3f), Mathf.Clamp (NextPos.y, -5f, 5f), transform.localPosition.z);
	}

	//　魚の方向の指定
	void Move () {
		Rad += Up * Time.deltaTime;  // 0.016秒

		// A is re-rolled between 1 and 3 every frame, so the wobble's size changes frame to frame.
		float A = Random.Range (1f, 3f);
		switch (InsPos) {
		case 0:  // もし左から
			transform.position += new Vector3 (-Speed, Mathf.Sin (Rad) / A, 0) * Time.deltaTime;
			// 画面外へ出たらDestroy()
			if (transform.position.x < -10) {
				Destroy (gameObject);
			}	
			break;

		case 1:  // 右から
			transform.position += new Vector3 (Speed, Mathf.Sin (Rad) / A, 0) * Time.deltaTime;
			if (transform.position.x > 10) {
				Destroy (gameObject);
			}	
			break;
		}
	}
}
