/*
 * Bobs an object vertically by sin(Rad)/100 per frame. Rad only starts advancing after Interval
 * seconds, so the object rests at first, and each mouse click on its collider toggles the motion
 * on or off.
 */
using UnityEngine;

public class FishMove : MonoBehaviour {

    [SerializeField]
    private float Speed;        //揺れるスピード
    [SerializeField]
    private float Interval;     //誤差範囲

    float Rad;
    float TimeCounter;

    bool Move;

	// Use this for initialization
	void Start () {
        TimeCounter = 0.0f;
        Rad = 0;
        Move = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (Move)
        {
            TimeCounter += Time.deltaTime;
            if (TimeCounter > Interval)
            {
                Rad += Speed* Time.deltaTime;
            }

            transform.position += new Vector3(0.0f, Mathf.Sin(Rad), 0.0f) / 100;
        }
	
	}

    private void OnMouseDown()
    {
        if (Move == false)
        {
            Move = true;
            return;
        }

        Move = false;
    }
}
