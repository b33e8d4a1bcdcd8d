/*
 * Fires a player's tongue. CanShoot starts the TongueMove coroutine only when the SyringeRote's
 * Move flag is set, and it clears the flag so shots cannot overlap. The coroutine pushes BeroObj
 * out past local x 6 and back past -6 at Speed units per second, enabling the hit collider only on
 * the way back. It then calls LaserTrigger.ScoreAdding and sets Move again.
 */
using UnityEngine;
using System.Collections;

public class LaserIns : SingletonMonoBehaviour<LaserIns>
{
    public GameObject BeroObj;
    public GameObject BeroHitCrider1;
    public LaserTrigger LaserTrigger;
    public BoxCollider2D BeroHitCrider;
    public int PlayerNumber;

    [SerializeField]
    private float Speed;

    SyringeRote SyRoteSc;

    // Use this for initialization
    void Start()
    {
        SyRoteSc = GetComponent<SyringeRote>();
        // Marks this player alive in GameManager.Life, which ButtonPuss checks before firing.
        SingletonMonoBehaviour<GameManager>.Instance.Life[PlayerNumber] = true;
        LaserTrigger.PlayerNumber = PlayerNumber;
    }

    public void CanShoot()
    {
        if (SyRoteSc.Move)
        {
            SyRoteSc.Move = false;

            Shoot();
        }
    }

    void Shoot()
    {
        StartCoroutine("TongueMove");
    }

    IEnumerator TongueMove()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.PlaySE("tongue", 0);
        bool flg = false;
        while (BeroObj.transform.localPosition.x <= 6 && !flg)
        {
            BeroObj.transform.localPosition += new Vector3(1, 0, 0) * Time.deltaTime * Speed;
            yield return 0;
        }

        BeroHitCrider.enabled = true;

        flg = true;

        while (BeroObj.transform.localPosition.x >= -6 && flg)
        {
            BeroObj.transform.localPosition += new Vector3(-1, 0, 0) * Time.deltaTime * Speed;
            yield return 0;
        }

        flg = false;
        LaserTrigger.ScoreAdding();
        BeroHitCrider.enabled = false;
        SyRoteSc.Move = true;
    }
}
