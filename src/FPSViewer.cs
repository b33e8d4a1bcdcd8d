/*
 * Counts frames and, each time a one-second mark passes, writes "FPS:" and the count into the
 * attached Text, then moves the mark on by exactly one second.
 */
using UnityEngine;

using UnityEngine.UI;

public class FPSViewer : MonoBehaviour {
    float nextTime;
    int count;

    void Start () {
		nextTime = Time.time + 1;

	}
	
	// Update is called once per frame
	void Update () {
        count++;

        if (nextTime < Time.time)
        {
            GetComponent<Text>().text = "FPS:" + count.ToString();

            nextTime += 1;
            count = 0;
        }
	}
}
