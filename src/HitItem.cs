/*
 * Reacts when an item is touched by a "Laser"-tagged trigger, according to ItemNum. Item 1 spawns
 * a flash at the main camera that clears the fish for the laser's owner. Items 2 and 3 set
 * ItemMove.Hit so the item fades out.
 */
using UnityEngine;

public class HitItem : MonoBehaviour
{

    [SerializeField]
    private int ItemNum;
    public GameObject FlashObj;

    private string Mother;

    //点滅スピード
    private float FlashSpeed;



    // Use this for initialization
    void Start()
    {
        FlashSpeed = 2.0f;
    }


    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Laser")
        {
            //舌のレーザーなら持ち主のPointの名前を取る
            LaserTrigger Laser = col.GetComponent<LaserTrigger>();
            // Mother is a field, so if the collider has no LaserTrigger, it keeps any owner name
            // from an earlier hit, or stays null.
            if (Laser != null) Mother = Laser.Mother.name;
            switch (ItemNum)
            {
                case 1:
                    Debug.Log("全消ししたよ～！");
                    //フラッシュさせて時間差で全消し
                    //生成
                    GameObject Parent = GameObject.Find("Main Camera");
                    GameObject Flash=Instantiate(FlashObj, 
                        new Vector3(Parent.transform.position.x,Parent.transform.position.y,-5.0f), Quaternion.identity) as GameObject;

                    Flash.GetComponent<FlashPanel>().Mothername = Mother;
                        //レーザーを消す
                        Destroy(col.gameObject) ;
                    
                    //重なって消えないようにアイテムも消す
                    Destroy(gameObject);
                    
                    break;
                //瞬間停止アイテム
                case 2:
                    //鯛型エネミーにしか当たらないから親オブジェクト情報を取得できるかどうかでどうのこうの
                    if (Mother != null) 
                    {
                        // This is reached only when an owner name is known, whereas item 3 below
                        // fades regardless.
                        gameObject.GetComponent<ItemMove>().Hit = true;
                    }
                    break;

                //１０秒間時間停止
                case 3:
                    gameObject.GetComponent<ItemMove>().Hit = true;
                    break;
            }
        }
    }
}
