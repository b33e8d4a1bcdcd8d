/*
 * Swings every object in LightObj to the same z angle, starting from this object's own angle and
 * moving SPEED degrees per second between MinRad and MaxRad. The direction flips only after a
 * bound is passed, so the angle can overshoot by one step.
 */
using UnityEngine;
using System.Collections.Generic;

public class LightMove : MonoBehaviour {

    public List<GameObject> LightObj = new List<GameObject>();
    public float MaxRad;
    public float MinRad;
    private float Angle;
    [SerializeField]
    private float SPEED = 1;
    private bool Up = true;

	// Use this for initialization
	void Start () {
        Angle = transform.eulerAngles.z;
	}
	
	// Update is called once per frame
	void Update () {
        Angle = Up ? Angle + 1 * SPEED*Time.deltaTime : Angle -1 * SPEED * Time.deltaTime;
        if (Angle > MaxRad) Up = false;
        if (Angle < MinRad) Up = true;

        for (int i = 0; i < LightObj.Count; ++i)
        {
            LightObj[i].transform.localRotation = Quaternion.Euler(0f, 0f, Angle);
        }

    }
}
