/*
 * Grows the object from zero scale on each enable at one unit per second until MaxSiza, then
 * removes only this component.
 */
using UnityEngine;

public class PanelSize : MonoBehaviour {

	float Speed;
	float Size;

	[SerializeField]
	float MaxSiza;

	
	void Start () {
		Speed = 1f;
	}

	// Update is called once per frame
	void Update () {
			transform.localScale = new Vector3 (Size, Size, 1);
		//現Sizeのリミット以下なら拡張。
		if (transform.localScale.x < MaxSiza) {
			Size += Speed * Time.deltaTime;
		}
		else {
			//削除
			Destroy (this);
		}
	}

	void OnEnable()
	{
		//Sizeを０に初期化
		Size = 0;
	}
}
