/*
 * Moves the object along the direction of its z rotation while a game is running, and destroys it
 * once it is more than 10 units from y 0.
 */
using UnityEngine;

public class LaserMove : SingletonMonoBehaviour<LaserMove>
{
    [SerializeField]
    private float SPEED;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (SingletonMonoBehaviour<GameManager>.Instance.NowGame)
        {
            float rad = transform.eulerAngles.z * Mathf.Deg2Rad;

            // SPEED is a distance per frame, not per second, because it is not scaled by
            // deltaTime. An angle of 90 moves the object straight up.
            transform.position += new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0) * SPEED;
        }


        if (Mathf.Abs(transform.position.y) > 10)
        {
            Destroy(this.gameObject);
        }
    }

    public void StartVelocity(float angle)
    {
        Vector3 angles = transform.eulerAngles;
        transform.eulerAngles = new Vector3(angles.x, angles.y, angle);
    }
}
