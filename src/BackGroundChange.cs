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
		string Type = SingletonMonoBehaviour<GameManager>.Instance.Type;
	
		if (Type == "Type2B" || Type == "Type4" || Type == "Type4VS" || Type == "Type2AVS") {
			MainSprite.sprite = Top;
		} else {
			MainSprite.sprite = Side;
		}
	}
}
