/*
 * Pulls an object toward target with easing: each frame it moves EASING times the remaining
 * distance per second. For example, 4 units away with EASING 2 over a 0.02 s frame moves it 0.16.
 * Once it is within ArrivalThreshold on both x and y, it calls Eaten on the EnemyMove, which
 * enables this component when hit.
 */
using UnityEngine;

public class SpriteMove : MonoBehaviour {

    public GameObject target;//目指すターゲット


    public float EASING = 2f;//イージング係数();
    public float ArrivalThreshold = 0.5f;//ターゲットに到着したとみなす範囲

    private EnemyMove EnemyMoveSc;

    // Use this for initialization
    void Start () {
        EnemyMoveSc = GetComponent<EnemyMove>();
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 vecResult = target.transform.position - transform.position;
        Vector3 VecEasing = vecResult * EASING;

        transform.position = new Vector3(transform.position.x + VecEasing.x * Time.deltaTime,
                                    transform.position.y + VecEasing.y * Time.deltaTime,
                                    transform.position.z);



        if (
         (transform.position.x <= target.transform.position.x + ArrivalThreshold) &&
         (transform.position.x >= target.transform.position.x - ArrivalThreshold) &&
         (transform.position.y <= target.transform.position.y + ArrivalThreshold) &&
         (transform.position.y >= target.transform.position.y - ArrivalThreshold)
         )
        {
            EnemyMoveSc.Eaten();
        }



    }
}
