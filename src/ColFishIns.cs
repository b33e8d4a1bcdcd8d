/*
 * Spawns collection fish in pairs every TimeInterval seconds; TimeCounter starts at TimeInterval
 * so the first pair appears almost at once. Each fish gets a random prefab and edge, plus an added
 * ColFishMove told which edge it started from.
 */
using UnityEngine;

public class ColFishIns : MonoBehaviour {
	[SerializeField] float TimeInterval;
	float TimeCounter;
	int Length;

	// Use this for initialization
	void Start () {
		Length = 50;
		TimeCounter = TimeInterval;
	}

	// Update is called once per frame
	void Update () {
		TimeCounter += Time.deltaTime;
		if (TimeCounter > TimeInterval) {
			InsChara ();
			InsChara ();
			TimeCounter = 0;
		}
	}

	void InsChara ()
	{
		int Num = Random.Range (0, Length);   // 0～49まで
		int Pos = Random.Range (0, 2);
		Vector3 Dis = new Vector3 (0, 0, 5);
		Vector3 Rot = new Vector3 (0, 0, 0);

		// Pos 0 starts at the right edge (x 10), Pos 1 at the left (x -10) turned 180 degrees on
		// Y; y is random in -4 to 4.
		switch (Pos) {
		case 0:
			Dis.x = 10;
			Dis.y = Random.Range (-4f, 4f);
			break;

		case 1:
			Dis.x = -10;
			Dis.y = Random.Range (-4f, 4f);
			Rot.y = 180;
			break;
		}



		GameObject Fish = gameObject;
		// Num 0 maps to the Fish99 prefab, others to two-digit names, e.g. 7 loads
		// MoveFish/Fish07.
		if (Num != 0) {
			Fish = Instantiate (Resources.Load<GameObject> ("MoveFish/Fish" + Num.ToString ("00")), Dis, Quaternion.Euler (Rot)) as GameObject;
		} else {
			Fish = Instantiate (Resources.Load<GameObject> ("MoveFish/Fish99"), Dis, Quaternion.Euler (Rot)) as GameObject;
		}
		Fish.AddComponent<ColFishMove> ();
		Fish.GetComponent<ColFishMove> ().InsPos = Pos;
	}
}
