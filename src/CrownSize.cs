using UnityEngine;

public class CrownSize : MonoBehaviour
{
    private RectTransform Tra;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
            if (transform.localScale.x < 1)
            {
                transform.localScale += new Vector3(2, 2, 0) * Time.deltaTime;
            }
    }

    void OnEnable()
    {
        transform.localScale = new Vector3(0, 0, 1);
    }
}
