using UnityEngine;

public class ItemRote : MonoBehaviour {

    [SerializeField]
    private float Rote;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        //単純に回転
        transform.Rotate(0, 0, Rote);
	}
}
