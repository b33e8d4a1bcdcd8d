/*
 * Moves a title insect sideways at a random 1 to 3 units per second, leftward when CharaMove is 0
 * and rightward when it is 1, with a sine bob. Clicking it flips its direction and facing, and it
 * is destroyed once past x ±10 on the side it is heading to.
 */
using UnityEngine;

public class StartCharaMove : MonoBehaviour {

	//重力をかける為にランダム用数値増保持。
	float Up;
	public float Speed;
	float Rad;

	public int CharaMove;

	SpriteMove SpriteMoveSc;
	Animator Anime;

	//=======初期化========
	void Start () {

		//それぞれ、動きの変更用と動くスピードの調整の為のランダム数を保持する。
		Up = Random.Range (0.5f, 2f);
		Speed = Random.Range (1f, 3f);

		//　アニメーター取得。
		Anime = GetComponent<Animator>();

		if (Anime != null && !Anime.enabled) {
			Anime.enabled = true;
		}

		Debug.Log (CharaMove);
	}
	//=====初期化ここまで=====
	

	//==========<<各処理>>=========
	void Update()
    {
		//キャラを動く。
		CharacterMove ();

		//キャラを消す処理。
		if (DesPosSelect()) {
			Destroy (gameObject);
		}
    }

	bool DesPosSelect(){
		// Insects spawn at x ±10 and leave at the opposite edge, but a flipped one leaves at the
		// edge it came from.
		if (CharaMove == 0) {
			if (transform.position.x < -10) {
				return true;
			}
		} else {
			if (transform.position.x > 10) {
				return true;
			}
		}

		return false;

	}

	void CharacterMove()
	{
		//移動開始地点毎に移動を分ける。
		if (CharaMove == 0) {
			//重力をかける。
			Rad += Up * Time.deltaTime;

			//nで上下方向の高さを変える。
			float n = Random.Range (1f, 3f);

			//右から左へ動く。
			transform.position -= new Vector3 (Speed, Mathf.Sin (Rad) / n, 0) * Time.deltaTime;
		} else {
			//重力をかける。
			Rad += Up * Time.deltaTime;

			//nで上下方向の高さを変える。
			float n = Random.Range (1f, 3f);

			//左から右へ動く。
			transform.position += new Vector3 (Speed, Mathf.Sin (Rad) / n, 0) * Time.deltaTime;
		}
	}
	//===========<<各処理ここまで>>============

    //=====<<クリック入力>>=======
    void OnMouseDown()
    {

		//移動方向を反対にする。
		CharaMove = CharaMove == 0 ? 1 : 0;

		//反対にする。
		if (CharaMove == 0) {
			transform.localEulerAngles = Vector3.zero;
		} else {
			transform.localEulerAngles = new Vector3 (0, 180f, 0);
		}


    }
    //=====<<タッチ入力終り>>=======
}
