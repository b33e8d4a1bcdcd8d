/*
 * Central ad and social helper kept alive across scenes as a single instance. Awake registers
 * every i-mobile spot, the AdMob units, Bead and the Tapjoy callbacks once, and later callers
 * reach it through Instance. ShowBanner and ShowInterstitial choose AdMob or i-mobile by
 * Define.IsEnglishLanguage. Each network path keeps its own created and visible flags, so a banner
 * is created on its first show and only toggled after that. Tapjoy rewards run as a chain of
 * balance request, callback and spend, guarded by a connect flag and a pending-spend flag. The
 * class also holds share helpers, a modal dialog toggle and static game screen dimensions.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text;

public class AdManager : MonoBehaviour
{

	//動画広告
	private bool mMovieAdShowFlg;
	private MOVIE_AD_TYPE mMovieAdShowNo;
	private int mNowMovieCheckNo;

	//ImobileSdkAds用
	public string I_MOBILE_PUBLISHER_ID; 	//パブリッシャーID, メディアID, スポットID入力
	public string I_MOBILE_MEDIA_ID;
	public string I_MOBILE_SPOT_IN_ID_0;		//通常広告ID
	public string I_MOBILE_SPOT_IN_ID_1;		//ゲームオーバー広告ID
	public string I_MOBILE_SPOT_BANNER_TOP_ID;
	public string I_MOBILE_SPOT_BANNER_BOTTOM_ID;
	/// <summary>
	/// Percent threshold compared against Random.Range(0,100), which yields 0 to 99;
	/// ShowAdmobInterstitial also uses it as its first gate.
	/// </summary>
	public int	I_MOBILE_PERCENTAGE;		//表示確率
	public string I_MOBILE_TEXTPOPUP_ID;
	private int miMobileBannerViewIdTop;
	private int miMobileBannerViewIdBottom;


	//AdMob
	public string ADMOB_AD_TOP_ID;
	public string ADMOB_AD_BOTTOM_ID;
	public string ADMOB_AD_INTERSTITIAL_ID;
	public string ADMOB_AD_RECTANGLE_ID;
	public int ADMOB_AD_INTERSTITIAL_TITLE_PERCENT;
	public int ADMOB_AD_INTERSTITIAL_RESULT_PERCENT;

	private GoogleMobileAdBanner mAdMobBannerTop;
	private GoogleMobileAdBanner mAdMobBannerBottom;
	private GoogleMobileAdBanner mAdMobRectangle;

	/// <summary>
	/// Created flags: once an AdMob view exists, Show and Hide are used instead of creating it
	/// again.
	/// </summary>
	private bool mAdMobBannerTopInitFlg = false;
	private bool mAdMobBannerBottomInitFlg = false;
	private bool mAdMobRectangleInitFlg = false;
	private bool mAdMobInterstitialInitFlg = false;

	/// <summary>
	/// Last requested visibility for each AdMob view; a call asking for the state already recorded
	/// does nothing.
	/// </summary>
	private bool mAdMobBannerTopFlg = false;
	private bool mAdMobBannerBottomFlg = false;
	private bool mAdMobRectangleFlg = false;

	//UnityAdsのID 管理画面で表示される。
	public string UNITY_ADS_ID;
	public bool UNITY_ADS_TEST;
	private bool mUnityAdsReadyFlg = false;




	//Bead 480AD


	public string BEAD_ID;

	//adcolony
	public string ADCOLONY_APP_ID = string.Empty;
	public string ADCOLONY_ZONE_ID = string.Empty;

	private bool mAdColonyReadyFlg = false;

	//Dialogオブジェクト
	public GameObject mDialogObj;

	public GameObject mDialogBack;

	private string PREF_NOW_MOVIE_AD_NO = "PREF_NOW_MOVIE_AD_NO";

	//レビュー用バージョン
	public string APP_VERSION = "1.0.0";

	/// <summary>
	/// Track whether each i-mobile inline banner has been shown once and its view id stored; these
	/// are separate from the AdMob flags.
	/// </summary>
	private bool mTopBannerInitFlg = false;
	private bool mBottomBannerInitFlg = false;

	//ゲーム画面サイズ
	private static float mGameScreenWidth;
	private static float mGameScreenHeight;

	//Tapjoy
	private bool mTapjoyConnectSuccess = false;
	private TapjoyCallMethod mTapjoyCallMethod;
	/// <summary>
	/// True from the moment a positive balance is handed out until the spend answers, done or
	/// failed; new balance requests are blocked in the meantime.
	/// </summary>
	private bool mTapjoyRewardPointRequestWait = false;
	/// <summary>
	/// The balance handed out and sent to be spent, until the spend is confirmed. A failed spend
	/// leaves it on the Tapjoy side, so the next balance pays only what lies above it.
	/// </summary>
	private int mTapjoySpendBalance = 0;

    public enum BANNER_POS
    {
        BOTTOM_LEFT = 0,
        BOTTOM,
        MAX
    }

    //獲得した広告の種類
    private enum MOVIE_AD_TYPE
    {
        UNITY_ADS=0,	//Unityアドのインプレ
        APPLIPROMOTION ,	//AppliPromotionのインプ。
        MAX,
    }

    /// <summary>
    /// Callback that receives the whole Tapjoy balance in points.
    /// </summary>
    public delegate void TapjoyCallMethod(int _point);

  	//シングルトン
	static AdManager instance = null;
	/// <summary>
	/// Returns the first AdManager whose Awake ran, or null before then.
	/// </summary>
	public static AdManager Instance {
		get {

			return instance;
		}
	}    

	public static void SetGameScreenWidth(float _width){
		mGameScreenWidth = _width;
	}

	public static float GetGameScreenWidth(){
		return mGameScreenWidth;
	}

	public static void SetGameScreenHeight(float _height){
		mGameScreenHeight = _height;
	}

	public static float GetGameScreenHeight(){
		return mGameScreenHeight;
	}

	void Awake(){
		Init();
	}


	void Init(){
		// Only the first instance initialises the SDKs; a later copy, such as one in a reloaded
		// scene, destroys its GameObject, so registrations and event subscriptions happen once.
		if(null == instance){
			instance = this;

			DontDestroyOnLoad(gameObject);

			mTopBannerInitFlg = false;
			mBottomBannerInitFlg = false;



			//ImobileSdkAds
			IMobileSdkAdsUnityPlugin.register(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_IN_ID_0);	//初期化
			// Each spot is registered and then started with the same id; both interstitial spots,
			// both inline banners and the text popup follow this pattern.
			IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_IN_ID_0);			//アイコン情報等

			IMobileSdkAdsUnityPlugin.register(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_IN_ID_1);	//初期化
			IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_IN_ID_1);			//アイコン情報等	

			IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_BANNER_TOP_ID);	//初期化
			IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_BANNER_TOP_ID);			//アイコン情報等

			IMobileSdkAdsUnityPlugin.registerInline(I_MOBILE_PUBLISHER_ID, I_MOBILE_MEDIA_ID, I_MOBILE_SPOT_BANNER_BOTTOM_ID);	//初期化
			IMobileSdkAdsUnityPlugin.start(I_MOBILE_SPOT_BANNER_BOTTOM_ID);			//アイコン情報等		

			IMobileSdkAdsUnityPlugin.registerFullScreen(I_MOBILE_PUBLISHER_ID,I_MOBILE_MEDIA_ID, I_MOBILE_TEXTPOPUP_ID);	//初期化
			IMobileSdkAdsUnityPlugin.start(I_MOBILE_TEXTPOPUP_ID);			//アイコン情報等

			// Passes this GameObject's name so the plugin can address its status callbacks to this
			// object, which means renaming the object changes the target.
			IMobileSdkAdsUnityPlugin.addObserver(gameObject.name);		 //広告の表示状況などを取得




			//admob
			Singleton<AndroidAdMobController>.instance.Init(ADMOB_AD_TOP_ID);
			// Every AdMob Init call is followed by child-directed tagging, once per unit id.
			Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment(true);

			Singleton<AndroidAdMobController>.instance.Init(ADMOB_AD_BOTTOM_ID);
			Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment(true);

			Singleton<AndroidAdMobController>.instance.Init(ADMOB_AD_RECTANGLE_ID);
			Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment(true);

			UnityBeadSDK unity_bead = new UnityBeadSDK ();
			unity_bead.initializeBead480AD( BEAD_ID );


	
			//Tapjoy

			// Subscribe to the Tapjoy connect responses
			TapjoyUnity.Tapjoy.OnConnectSuccess += HandleOnConnectSuccess;
			// Only the success handler sets the connect flag; the failure handler just logs.
			TapjoyUnity.Tapjoy.OnConnectFailure += HandleOnConnectFailure;

			//ポイント使用
			TapjoyUnity.Tapjoy.OnSpendCurrencyResponse += HandleSpendCurrencyResponse;
			// The spend and balance handlers together form the reward chain that GetRewardPoint
			// starts.
			TapjoyUnity.Tapjoy.OnSpendCurrencyResponseFailure += HandleSpendCurrencyResponseFailure;

			//ポイント獲得
			TapjoyUnity.Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
			TapjoyUnity.Tapjoy.OnGetCurrencyBalanceResponseFailure += HandleGetCurrencyBalanceResponseFailure;

		}
		else if(instance != this){
			Destroy(gameObject);
		}

	}






	void Start () {


	}


	// ================================================================================
	// iMobile
	// ================================================================================
	

	public void iMobileSetPercentage(int _percentage){
		I_MOBILE_PERCENTAGE = _percentage;

	}


	public void ShowiMobileSpotIn(int _no = 0) {


		// The test is inclusive, so a setting of 30 passes on rolls 0 to 30, which is 31 chances
		// in 100; a setting of 99 or more always passes, and a negative one never does.
		if(UnityEngine.Random.Range(0,100) <= I_MOBILE_PERCENTAGE){

			switch(_no){
				// Any number other than 1 falls through the shared default label to spot 0.
				default:
				case 0:
					IMobileSdkAdsUnityPlugin.show( I_MOBILE_SPOT_IN_ID_0 );

				break;

				case 1:
					IMobileSdkAdsUnityPlugin.show( I_MOBILE_SPOT_IN_ID_1 );

				break;
			}
		}		
    }


    // iMobile Banner広告表示.
    public void ShowiMobileBanner( BANNER_POS _pos , bool _flg = true)
	{

		// BOTTOM_LEFT uses the TOP spot id, aligned left at the bottom; BOTTOM uses the BOTTOM
		// spot id, aligned right at the bottom.
		if(_pos == BANNER_POS.BOTTOM_LEFT){			
			// The first call creates the banner only when _flg is true and keeps the returned view
			// id. A first call with false does nothing, and later calls only set visibility on the
			// stored id.
			if(mTopBannerInitFlg == false){
				if(_flg){
					miMobileBannerViewIdTop = IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_BANNER_TOP_ID, IMobileSdkAdsUnityPlugin.AdType.AdTypeBanner, IMobileSdkAdsUnityPlugin.AdAlignPosition.AdAlignPositionLeft,
					                                                        IMobileSdkAdsUnityPlugin.AdValignPosition.AdValignPositionBottom, true);			

					mTopBannerInitFlg = true;
				}
			}
			else{
				IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdTop, _flg);
			}

		}
		else if(_pos == BANNER_POS.BOTTOM)
		{	
			if(mBottomBannerInitFlg == false){
				if(_flg){
					miMobileBannerViewIdBottom = IMobileSdkAdsUnityPlugin.show(I_MOBILE_SPOT_BANNER_BOTTOM_ID, IMobileSdkAdsUnityPlugin.AdType.AdTypeBanner, IMobileSdkAdsUnityPlugin.AdAlignPosition.AdAlignPositionRight,
					                                                           IMobileSdkAdsUnityPlugin.AdValignPosition.AdValignPositionBottom, true);
					mBottomBannerInitFlg = true;
				}

			}
			else{
				IMobileSdkAdsUnityPlugin.setVisibility(miMobileBannerViewIdBottom, _flg);
			}

		}


    
    }

    // テキストポップアップ広告表示.
	public void ShowiMobileTextPopUp( int _no = 0)
	{

		// _no is ignored; the single text popup spot is always shown.
		IMobileSdkAdsUnityPlugin.show( I_MOBILE_TEXTPOPUP_ID );

	}

	// ================================================================================
	// AdMob
	// ================================================================================

	#region AdMob Interstitial

	public void ShowAdmobInterstitial( int _no)
	{
		// Gated first by I_MOBILE_PERCENTAGE, inclusive as in ShowiMobileSpotIn, and then by a
		// per-screen percentage below.
		if (UnityEngine.Random.Range (0, 100) <= I_MOBILE_PERCENTAGE) {

			switch(_no){
				case 0:	//タイトル用
					// This test is exclusive: with TITLE_PERCENT set to 40, rolls 0 to 39
					// continue, which is 40 percent. Combined with I_MOBILE_PERCENTAGE set to 30
					// (31 percent), the title ad is requested about 12.4 percent of the time.
					// Numbers other than 0 and 1 skip this second roll.
					if (UnityEngine.Random.Range (0, 100) >= ADMOB_AD_INTERSTITIAL_TITLE_PERCENT) {
						return;
					}
	
				break;

				case 1:	//リザルト用
					if ( UnityEngine.Random.Range (0, 100) >= ADMOB_AD_INTERSTITIAL_RESULT_PERCENT) {
						return;
					}
				break;
			}

			// The unit id is set only on the first request; every request starts loading and then
			// calls show.
			if(!mAdMobInterstitialInitFlg)
			{
				Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(ADMOB_AD_INTERSTITIAL_ID);
				Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
				Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
		
				mAdMobInterstitialInitFlg = true;
			}
			else{
				Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
				Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
			}



		}
	}

	#endregion

	#region AdMob Banner

	/*
	 * バナー広告表示
	 * _pos( AdPosition.BANNER_POS_TYPE)
	 */
	public void ShowAdmobBanner(BANNER_POS _pos ,bool _flg = true )
	{		

		switch(_pos){

		case BANNER_POS.BOTTOM_LEFT:
			// Acts only when the requested state differs from the recorded one. The first true
			// request creates the banner through AdmobCreateBanner, and later changes call Show or
			// Hide. A first request with false matches the initial false state and does nothing.
			if(mAdMobBannerTopFlg != _flg){
				if (!mAdMobBannerTopInitFlg) {
				
					AdmobCreateBanner(BANNER_POS.BOTTOM_LEFT, TextAnchor.LowerLeft);							
				
					mAdMobBannerTopInitFlg = true;
				}		
				else{
					if(_flg){
						mAdMobBannerTop.Show();
					}
					else{
						mAdMobBannerTop.Hide();
						// Hiding also clears the banner's ShowOnLoad flag.
						mAdMobBannerTop.ShowOnLoad = false;
					}
				}
				mAdMobBannerTopFlg = _flg;
			}			
		break;

		case BANNER_POS.BOTTOM:
			if(mAdMobBannerBottomFlg != _flg){
				 if (!mAdMobBannerBottomInitFlg) {
					
					AdmobCreateBanner(BANNER_POS.BOTTOM, TextAnchor.LowerCenter );										
					
					mAdMobBannerBottomInitFlg = true;
				}
				else{
					if(_flg){
						mAdMobBannerBottom.Show();
					}
					else{
						mAdMobBannerBottom.Hide();
						mAdMobBannerBottom.ShowOnLoad = false;
					}
				}
				mAdMobBannerBottomFlg = _flg;
			}

		break;
		default:

		break;
		}
 
	}

	/*
	 * レクタングル広告表示
	 */
	public void ShowAdmobRectang( bool _flg = true)
	{		
		// Same state-change pattern as ShowAdmobBanner, applied to the medium rectangle anchored
		// at lower centre.
		if (mAdMobRectangleFlg != _flg) {
	
				if (!mAdMobRectangleInitFlg) {
			
					AdmobCreateRectangle(TextAnchor.LowerCenter);				
			
					mAdMobRectangleInitFlg = true;
				} else {
				if (_flg) {
					mAdMobRectangle.Show ();
				} else {
					mAdMobRectangle.Hide ();
					mAdMobRectangle.ShowOnLoad = false;
				}
			}
				mAdMobRectangleFlg = _flg;
		}
	}

	/*
	 * 作成したバナーの広告を取得し直す
	 * 
	 */
	public void AdmobBannerRefresh(BANNER_POS _pos)
	{
		// Does nothing for a position whose banner was never created or has been destroyed.
		switch(_pos){
		case BANNER_POS.BOTTOM_LEFT:
			
			if(mAdMobBannerTop != null){
				mAdMobBannerTop.Refresh();
			}
			break;
		case BANNER_POS.BOTTOM:
			
			if(mAdMobBannerBottom != null){
				mAdMobBannerBottom.Refresh();
			}
			break;
		default:
			
			break;
		}

	}

	public void AdmobBannerDestrouy(BANNER_POS _pos)
	{
		// Reads the stored banner's id, so that banner must exist; afterwards the reference is
		// cleared, so AdmobBannerRefresh skips it, and the created and visible flags with it, so
		// the next ShowAdmobBanner creates the banner again.
		switch(_pos){
		case BANNER_POS.BOTTOM_LEFT:			
		
			Singleton<AndroidAdMobController>.instance.DestroyBanner(mAdMobBannerTop.id);
	
			mAdMobBannerTop = null;
			mAdMobBannerTopInitFlg = mAdMobBannerTopFlg = false;
			break;
		case BANNER_POS.BOTTOM:			
			
			Singleton<AndroidAdMobController>.instance.DestroyBanner(mAdMobBannerBottom.id);

			mAdMobBannerBottom = null;
			mAdMobBannerBottomInitFlg = mAdMobBannerBottomFlg = false;
			break;
		
		}		
	}
	//座標指定でのバナー作成
	public void AdmobCreateBannerCustomPos(BANNER_POS _pos ,int _xPos = 320 ,int _yPos = 568)
	{		
		// Places a banner at explicit coordinates (320 and 568 by default) and replaces the stored
		// reference that matches _pos, destroying the banner it held; the created and visible
		// flags are not touched.
		switch(_pos){
		case BANNER_POS.BOTTOM_LEFT:			
			if(mAdMobBannerTop != null){
				Singleton<AndroidAdMobController>.instance.DestroyBanner(mAdMobBannerTop.id);
			}
			mAdMobBannerTop = Singleton<AndroidAdMobController>.instance.CreateAdBanner (_xPos , _yPos, GADBannerSize.BANNER);

			break;

		case BANNER_POS.BOTTOM:			
			if(mAdMobBannerBottom != null){
				Singleton<AndroidAdMobController>.instance.DestroyBanner(mAdMobBannerBottom.id);
			}
			mAdMobBannerBottom = Singleton<AndroidAdMobController>.instance.CreateAdBanner (_xPos , _yPos, GADBannerSize.BANNER);

			break;
			
		}		
	}
	//列挙型作成バナー
	public void AdmobCreateBanner( BANNER_POS _pos , TextAnchor _setPos)
	{
		// Creates a standard BANNER size at an anchor and stores it as the top or bottom
		// reference; ShowAdmobBanner calls it on the first true request.
		switch(_pos){
		case BANNER_POS.BOTTOM_LEFT:			
			
			mAdMobBannerTop = Singleton<AndroidAdMobController>.instance.CreateAdBanner (_setPos, GADBannerSize.BANNER);

			break;

		case BANNER_POS.BOTTOM:			
			
			mAdMobBannerBottom = Singleton<AndroidAdMobController>.instance.CreateAdBanner (_setPos, GADBannerSize.BANNER);

			break;

		}		
	}
	//列挙型作成レクタング
	public void AdmobCreateRectangle( TextAnchor _setPos)
	{
	
		mAdMobRectangle = Singleton<AndroidAdMobController>.instance.CreateAdBanner (_setPos, GADBannerSize.MEDIUM_RECTANGLE);

	}

	#endregion



	//AndroidBead表示
	public void ShowBead(){
		// A new UnityBeadSDK wrapper is made on each call; Bead was initialised once in Init.
		UnityBeadSDK unity_bead = new UnityBeadSDK ();
		unity_bead.show480AD ();
	}



	public void ShowBanner( BANNER_POS _pos , bool _flg = true )
	{
		// English devices use AdMob and all others use i-mobile; both paths take the same position
		// and visibility flag.
		if (Define.IsEnglishLanguage ()) {
			ShowAdmobBanner (_pos , _flg);
		} else {
			ShowiMobileBanner(_pos,_flg);
		}

	}
    
	public void ShowInterstitial(int _no = 0)
    {
		if (Define.IsEnglishLanguage ()) {
			ShowAdmobInterstitial(_no);
		} else {
			ShowiMobileSpotIn(_no);
		}
    }

    //外部Shareプラグイン.
	public void ShowShare(string _title, string _text)
	{
		AndroidSocialGate.StartShareIntent(_title, _text, string.Empty);
          
    }

    //ラインにシェア
	public void ShowShareLine(string _text)
    {
        // The text is URL-escaped as UTF-8 so that non-ASCII characters survive in the LINE query
        // string.
        Application.OpenURL("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL(_text,Encoding.UTF8));
    }

    //Twitterにシェア
	public void ShowShareTwitter(string _text)
    {

		// A fixed hashtag is appended before escaping, so it is encoded together with the message.
		Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(_text + " #消しゴム落とし"));        

    }


	static int getDensitySize(int size)
	{
		AndroidJavaObject displayMetrics = new AndroidJavaObject("android.util.DisplayMetrics");

		AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject windowManger = activity.Call<AndroidJavaObject>("getWindowManager");
		AndroidJavaObject display = windowManger.Call<AndroidJavaObject>("getDefaultDisplay");
		display.Call("getMetrics",displayMetrics);

		float scale = displayMetrics.Get<float>("density");
		// Divides pixels by display density and adds 0.5 before truncating, which rounds to the
		// nearest unit: 300 at density 2.0 gives 150.5, so 150; 100 at density 1.5 gives 67.17, so
		// 67.
		return (int)(size / scale+0.5f);
	}

	#region Dialog

	//ダイアログ表示
	public void ShowDialog()
	{

		mDialogObj.SetActive(true);
		mDialogBack.SetActive(true);
	}

	//ボタンクリックで消える
	public void ClickDialog(){

		// The dialog closes after a 0.5 second delay rather than on the frame of the click.
		StartCoroutine(_DialogClose());
	}

	IEnumerator _DialogClose(){        
		
		
		yield return new WaitForSeconds(0.5f);
		
		mDialogObj.SetActive(false);
		mDialogBack.SetActive(false);
		
	}



	#endregion

	////////// /////////////////////////
	//タップジョイ
	////////// /////////////////////////
	public void ShowTapjoyOfferWall()
	{
		if( mTapjoyConnectSuccess == false ) return;
		
		TapjoyUnity.Tapjoy.ShowOffers();
	}

	public void GetRewardPoint(TapjoyCallMethod _method)
	{
		if( mTapjoyConnectSuccess == false ) return;

		// Stores the callback and asks Tapjoy for the balance, unless a spend is still pending, in
		// which case both the request and the new callback are dropped.
		if( mTapjoyRewardPointRequestWait == false ) {
			mTapjoyCallMethod = _method;
			TapjoyUnity.Tapjoy.GetCurrencyBalance();
		}
    }
	
	
	
	//callbackハンドラ

	// Connect
	void HandleOnConnectSuccess() {
		UnityEngine.Debug.Log("HandleOnConnectSuccess");

		mTapjoyConnectSuccess = true;

	}


	void HandleOnConnectFailure() {
		UnityEngine.Debug.Log ("HandleOnConnectFailure");

	}
	


	// Reward
	public void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
	{
		UnityEngine.Debug.Log ("C#: HandleGetCurrencyBalanceResponse: currencyName: " + currencyName + ", balance: " + balance);

		if( mTapjoyConnectSuccess == false ) return;

		// Hands the balance not yet paid to the callback once and clears the callback so a
		// repeated response cannot pay twice, then spends the whole balance. A balance with
		// nothing new leaves the callback stored for the next response.
		if (balance > mTapjoySpendBalance && mTapjoyCallMethod != null) {	//ブーストポイント獲得
			mTapjoyRewardPointRequestWait = true;
			mTapjoyCallMethod(balance - mTapjoySpendBalance);
			mTapjoyCallMethod = null;
			mTapjoySpendBalance = balance;
			TapjoyUnity.Tapjoy.SpendCurrency (balance);
		}

	}



	public void HandleGetCurrencyBalanceResponseFailure(string error)
	{
		UnityEngine.Debug.Log ("C#: HandleGetCurrencyBalanceResponseFailure: " + error);

	}
	

	// Spend
	public void HandleSpendCurrencyResponse(string currencyName, int balance)
	{
		UnityEngine.Debug.Log ("C#: HandleSpendCurrencyResponse: currencyName: " + currencyName + ", balance: " + balance);
		// Clears the pending flag so GetRewardPoint can issue the next request.
		mTapjoyRewardPointRequestWait = false;
		mTapjoySpendBalance = 0;

	}



	public void HandleSpendCurrencyResponseFailure(string error)
	{
		UnityEngine.Debug.Log ("C#: HandleSpendCurrencyResponseFailure: " + error);
		// The next request may go out; what was paid stays in mTapjoySpendBalance.
		mTapjoyRewardPointRequestWait = false;

	}
	
	#region Review依頼ダイアログ

	//---------------- レビュー依頼ダイアログ --------------

	public void ShowReviewDialog(){

	}

	private void ShowReview(){
    }


	#endregion








}
