/*
 * Shrinks the title chameleon from its starting scale by Down per second until its x scale is no
 * longer above 2.5, then animates the two eye objects. Each eye circles its own centre at radius
 * 1/16, or while the screen is touched, both turn toward the first touch.
 */
using UnityEngine;

public class SizeDown : MonoBehaviour {

	Vector3 LeftAiCenterPos;
	Vector3 RightAiCenterPos;
	float Size;
	[SerializeField]
	float Down;

	//AiSprite
	public GameObject AiLeft;
	public GameObject AiRight;
	float AngleRight;
	float AngleLeft;
	/// <summary>
	/// Degrees per second, converted to radians in AiMove; Start may flip either sign.
	/// </summary>
	float SpeedLeft = 180f;
	float SpeedRight = 180f;


	void Start () {
		Size = transform.localScale.x;
		LeftAiCenterPos = new Vector3 (0.52f, 0.49f,0f);
		RightAiCenterPos = new Vector3 (0.75f, 0.53f,0f);

		// Values 0 to 3: 0 reverses the left eye, 1 the right, 2 both and 3 neither, so each
		// outcome has a one-in-four chance.
		int bit = Random.Range (0, 4);

		if (bit == 0) {
			//左目 但左目で回転方向変更。
			SpeedLeft = -SpeedLeft;
		} else if (bit == 1) {
			//右目  右目で回転方向変更。
			SpeedRight = -SpeedRight;
		} else if (bit == 2) {
			//左右両目  両方で回転方向変更。
			SpeedLeft = - SpeedLeft;
			SpeedRight = - SpeedRight;
		}


		// The integer overload gives a whole number from 0 to 179, which the Cos and Sin calls
		// then treat as radians.
		AngleLeft = Random.Range (0, 180);
		AngleRight = Random.Range (0, 180);
	}

	// Update is called once per frame
	void Update () {
		//徐々にカメレオンが消えて来る。
		Size -= Down * Time.deltaTime;

		//消えない限界値を作る。
		if (transform.localScale.x > 2.5f) {
			transform.localScale = new Vector3 (Size, Size, 0);
		} else {

			//タッチ入力によって処理分岐   
			if (Input.touchCount > 0) {
				TchAi ();
			} else {
				AiMove ();
			}
        }
		}

	// Aiが動く時の処理
	void AiMove()
	{
		//Angleを座標上の踏んだ角度を使い、座標を移動。
		AngleLeft += SpeedLeft * Time.deltaTime * Mathf.Deg2Rad;
		AngleRight += SpeedRight * Time.deltaTime * Mathf.Deg2Rad;

        //左目の移動角
		AiLeft.transform.localPosition = LeftAiCenterPos + new Vector3 (Mathf.Cos (AngleLeft), Mathf.Sin (AngleLeft), 0) / 16;
		//右目の移動角
        AiRight.transform.localPosition = RightAiCenterPos + new Vector3 (Mathf.Cos (AngleRight), Mathf.Sin (AngleRight), 0) / 16;
	}

	// タッチによって動く
	void TchAi()
	{
        //画面をタッチした位置を取得
        Touch touch = Input.GetTouch (0);
		Vector3 position = Camera.main.ScreenToWorldPoint (touch.position);

		//スクリーン座標系をワールド座標系に返還し、距離を取る
		float x = position.x - AiLeft.transform.position.x;
		float y = position.y - AiLeft.transform.position.y;

		//Angleを歪でないように制限をかける。また、取った座標から割り出した角度を出す。
		AngleLeft = Mathf.Atan2(y, x);

		//AIの移動角をタッチした座標のAngleに設定。
		AiLeft.transform.localPosition = LeftAiCenterPos + new Vector3 (Mathf.Cos (AngleLeft), Mathf.Sin (AngleLeft), 0) / 16;


		float px = position.x - AiRight.transform.position.x;
		float py = position.y - AiRight.transform.position.y;

		AngleRight = Mathf.Atan2(py, px);

		//位置を初期化。
		AiRight.transform.localPosition = RightAiCenterPos + new Vector3 (Mathf.Cos (AngleRight), Mathf.Sin (AngleRight), 0) / 16;
	}
}
