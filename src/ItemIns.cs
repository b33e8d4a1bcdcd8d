/*
 * Singleton that counts TImeInterval cycles during play and exposes RanPos, which ItemMove reads
 * on Start to pick its direction. DoragonFinDes destroys the held ItemObj when one is referenced.
 */
using UnityEngine;

public class ItemIns : SingletonMonoBehaviour<ItemIns> {

    [SerializeField]
    private float TImeInterval;     //アイテム生成間隔
    public int RanPos;
    private float TimeCounter;      //かぶんないように
    GameObject ItemObj;

    public GameObject[] Item = new GameObject[3];

	void Start () {
        TimeCounter = 0.0f;
	}

	void Update () {
        if (GameManager.Instance.NowGame)
        {
            TimeCounter += Time.deltaTime;

            if (TimeCounter > TImeInterval)
            {
                TimeCounter = 0.0f;
            }
        }
        
	}

    //竜巻予約癖が怖かったので・・・
    public void DoragonFinDes()
    {
        if (ItemObj != null)
            Destroy(ItemObj);
    }
}
