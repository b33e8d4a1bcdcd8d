/*
 * Moves an item horizontally at Speed while the game runs and removes it once it is 10 units or
 * more from the camera's x. Start reads RanPos from the object named "ItemIns" to choose the
 * direction. When HitItem sets Hit, the item fades at AlphaSpeed per second and is then destroyed.
 */
using UnityEngine;

public class ItemMove : MonoBehaviour {

    private SpriteRenderer MainSprite;

    [SerializeField]
    private float Speed;        //移動スピード

    [SerializeField]
    private float AlphaSpeed;   //アルファ値を減らすスピード

    public bool Hit;            //何かと当たったか

    private float Alpha;        //アルファ値

    // Use this for initialization
    void Start()
    {
        MainSprite = GetComponent<SpriteRenderer>();
        Hit = false;
        Alpha = 1.0f;

        MovePattern(GameObject.Find("ItemIns").GetComponent<ItemIns>().RanPos);
    }

    // Update is called once per frame
    void Update()
    {
        float CameraPos_X = GameObject.Find("Main Camera").transform.position.x;

        if (GameManager.Instance.NowGame)
        {
            if (transform.position.x < CameraPos_X + 10)
            {
                if (transform.position.x > CameraPos_X - 10)
                {
                    transform.position += new Vector3(1, 0, 0) * Speed * Time.deltaTime;
                }
                else
                {
                    Destroy(gameObject);
                }
            }
            else
            {
                Destroy(gameObject);
            }
            // This call sits inside the NowGame check, so a hit item's fade also freezes while the
            // game is not running. With AlphaSpeed 2, the fade takes half a second.
            DesItem();
        }
    }

    void MovePattern(int Pattern)
    {
        //　0以外 右から左へ
        //　0 左から右へ

        if (Pattern == 0)
        {
            // Only pattern 0 flips the sign, so for every other pattern the sign of the serialized
            // Speed decides the direction.
            Speed = -Speed;
        }
    }



    //レーザーに当たって消すときの処理
    void DesItem()
    {
        if (Hit)
        {
            //だんだんアルファ値を下げる
            Alpha -= AlphaSpeed * Time.deltaTime;

            if (Alpha > 0.0f)
            {
                //魚のアルファ値更新
                MainSprite.color = new Color(1, 1, 1, Alpha);
            }
            else
            {
                //アイテムを破壊
                Destroy(gameObject);
            }
        }
    }
}
