/*
 * On enable, shows the four-player result for Type "Type4VS" or the two-player result for
 * "Type2BVS". Both are hidden first, so any other Type shows neither.
 */
using UnityEngine;

public class VsResultSelect : MonoBehaviour
{
    public GameObject Result4;
    public GameObject Result2;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        Result2.SetActive(false);
        Result4.SetActive(false);
        if (SingletonMonoBehaviour<GameManager>.Instance.Type == "Type4VS")
        {
            Result4.SetActive(true);
        }
        else if (SingletonMonoBehaviour<GameManager>.Instance.Type == "Type2BVS")
        {
            Result2.SetActive(true);
        }
    }
}
