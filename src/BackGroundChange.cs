using UnityEngine;

public class BackGroundChange : MonoBehaviour {

	// Use this for initialization
	public Sprite Side;
	public Sprite Top;
	SpriteRenderer MainSprite;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		MainSprite = GetComponent<SpriteRenderer> ();
		string TYype = SingletonMonoBehaviour<GameManager>.Instance.Type;
	
		if (TYype == "Type2B" || TYype == "Type4" || TYype == "Type4VS" || TYype == "Type2AVS") {
			MainSprite.sprite = Top;
		} else {
			MainSprite.sprite = Side;
		}
	}
}
