/*
 * A floating score label that rises 1 unit per second and fades every renderer's alpha by 0.5 per
 * second. It destroys itself once the first renderer is transparent.
 */
using UnityEngine;

public class PopUpObject : MonoBehaviour
{
    public SpriteRenderer[] sp = new SpriteRenderer[5];
    public GameObject Min;

    // Update is called once per frame
    void Update()
    {

        for (int i = 0; i < sp.Length; i++)
        {
            sp[i].color -= new Color(0, 0, 0, 0.5f) * Time.deltaTime;
        }

        if (sp[0].color.a <= 0)
        {
            Destroy(this.gameObject);
        }
        transform.position += new Vector3(0, 1, 0) * Time.deltaTime;
    }
    /// <summary> スプライトをセットする </summary>
    public void SetObj(Sprite[] sprite, Color col,bool Isnegative)
    {
        for(int i = 0;i < sp.Length;i++)
        {
            sp[i].color = Color.clear ;
        }
        for (int i = 0; i < sprite.Length; i++)
        {

            // Digits arrive least significant first and are reversed: 305 arrives as 5,0,3, and
            // sp[0..2] get 3,0,5.
            sp[i].sprite = sprite[sprite.Length - 1 - i];
            sp[i].color = col;
        }
        Debug.Log(Isnegative);
        if (!Isnegative)
        {
            Min.SetActive(false);
        }
    }
}
