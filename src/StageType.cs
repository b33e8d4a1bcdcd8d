/*
 * Opens the Picturebook scene by shutter, only when no shutter transition is running.
 */
using UnityEngine;

public class StageType : MonoBehaviour {

    public void Collect()
    {
        if (SingletonMonoBehaviour<SpriteSyutter>.Instance.IsSyatter)
        {
            SingletonMonoBehaviour<SpriteSyutter>.Instance.LoadLevel("Picturebook");
        }
    }
}
