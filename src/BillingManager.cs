/*
 * Holds in-app purchase product settings, each pairing a SKU with a point reward, as one instance
 * kept alive across scenes, and stores a point balance in PlayerPrefs.
 */
using UnityEngine;
using Plugin;

public class BillingManager : MonoBehaviour {

	private static BillingManager instance_ = null;
		
#region 課金アイテムの定義.
	// 各種情報.
	[System.Serializable]
    public class BillingSetting
	{
		public string SKU;		 // 商品ID.
		public int GetPoint;     // 獲得ポイント.
    }

    // 各種設定.
    public BillingSetting[] mBillingSettings;
    #endregion



    // Use this for initialization
	void Awake () {
        
		if(null == instance)
		{               
			instance_ = this;
            
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}
    
    public static BillingManager instance
    {
        get {return instance_;}
    }

    public string base64EncodedPublicKey;
	#region Billing
    public int ShopPoint{
		
		// Reads and writes PlayerPrefs under PointPrefsKey, returning 0 when nothing is stored, so
		// the key must be set before use.
		get{return PlayerPrefs.GetInt(PointPrefsKey, 0);}
		set{PlayerPrefs.SetInt(PointPrefsKey, value);}
	}
	public string PointPrefsKey;
	public void ShowBillingWindow(string _sku)
	{
		for(int i  = 0; i < mBillingSettings.Length; ++i)
		{
			if(mBillingSettings[i].SKU == _sku) return;		
		}       
	}



#endregion




}
