/*
 * Grows the sprite from zero scale by SizeUp per second while lowering alpha from 0.5 by FadeSpeed
 * per second, and destroys it once x scale reaches 1.5; with SizeUp 3 it lasts about 0.5 s.
 */
using UnityEngine;

public class EffectSize : MonoBehaviour {

	SpriteRenderer MainSprite;
	[SerializeField] float SizeUp;
	[SerializeField] float FadeSpeed;
	float Alpha;

	// Use this for initialization
	 void Start () {
		transform.localScale = new Vector3 (0, 0, 1);
		MainSprite = GetComponent<SpriteRenderer> ();
		Alpha = 0.5f;
	}

	// Update is called once per frame
	void Update () {
		if (transform.localScale.x < 1.5f) {
			transform.localScale += new Vector3 (SizeUp, SizeUp, 0) *Time.deltaTime;  // 0.016秒
			Alpha -= FadeSpeed * Time.deltaTime;
		} else {
			Destroy (gameObject);
		}
		MainSprite.color = new Color (1, 1, 1, Alpha);
	}
}
