/*
 * Enlarges a transform to scale 3 when this trigger touches an object tagged "Enemy" or "Hart".
 */
using UnityEngine;

public class LaserSizeUp : MonoBehaviour {

	void Start () { }
	void Update () { }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Enemy" || col.gameObject.tag == "Hart")
        {
            transform.GetComponentInChildren<Transform>().localScale = new Vector3(3, 3, 3);
        }
    }
}
