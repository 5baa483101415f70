using UnityEngine;
using GoogleMobileAds.Api;


public class MAIN_Background : MonoBehaviour {


	private BannerView bannerView;
    // 전면광고 불러오기
    private InterstitialAd interstitial;

    public GameObject ezrealObject; // 이즈리얼 오브젝트 클릭 시, 레벨 선택창이 activie되도록, 하기 위한 게임오브젝트 변수 . 
    private GameObject target;

    public GameObject levelSelect;

	// Use this for initialization
	void Start () {

        // Reset on every menu load, so a review choice from an earlier visit does not make the app
        // quit on resume.
        Constants.isMakeAppReview = false;
   
        // Other platforms leave isAndroid as it was.
        if (Application.platform == RuntimePlatform.Android)
        {
            Constants.isAndroid = true;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Constants.isAndroid = false;
        }

        // The level select starts hidden; MAIN_Ezreal opens it.
        levelSelect.SetActive(false);


       
        SpriteRenderer sr = GetComponent<SpriteRenderer>();

		// Without a SpriteRenderer the method returns here, so no ads are requested either.
		if (sr == null) {
			return;
		}



		// Screen의 가로세로 비율을 구한다.
		transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);


		// 하당 오브젝트(SpriteRenderer)의 픽셀을 유니티의 월드 공간 단위 크기로 변경한 크기
		float width = sr.sprite.bounds.size.x;
		float height = sr.sprite.bounds.size.y;


		// 카메라가 보고 있는 세로 크기를 구한다.
		float worldScreenHeight = Camera.main.orthographicSize * 2.0f;

		// Visible world width comes from the orthographic height and the screen aspect. For
		// example, size 5 on 1920x1080 gives a height of 10 and a width of 10/1080*1920 ≈ 17.78.
		float worldScreenWidth = (worldScreenHeight / Screen.height) * Screen.width;



		// ------ 보정 --------
		Vector3 tempXScale = transform.localScale;
		// Each axis is stretched on its own, so the aspect ratio is not kept. A 10x10 sprite on
		// that 17.78x10 view gets a scale of 1.778 by 1.
		tempXScale.x = worldScreenWidth/ width;
		transform.localScale = tempXScale;

		Vector3 tempYScale = transform.localScale;
		tempYScale.y = worldScreenHeight/ height;
		transform.localScale = tempYScale;
		// ------ 보정 --------

        string appId = "YOUR_ADMOB_APP_ID";

        MobileAds.Initialize(appId);

        // The interstitial is shown as soon as it loads; see HandleInterstitialLoaded.
        RequestBanner();
        RequestAdmobInterstitialAD();


    }
	
	// Update is called once per frame
	void Update () {
			
	}

    void OnApplicationPause(bool pause)
    {

        Debug.Log("OnApplicationPause() " + pause);
        // Check the pauseStatus to see if we are in the foreground
        // or background
        if (pause)
        {

        }
        else {
            // Set when the player chose to review from the back-key popup, so coming back from the
            // store closes the app.
            if (Constants.isMakeAppReview) {
                Application.Quit();
            }
        }

    }


    private void RequestBanner()
    {
        
        bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);

        AdRequest request = new AdRequest.Builder().Build();

        // Load the banner with the request.
        bannerView.LoadAd(request);
    }


    private void RequestAdmobInterstitialAD() {
        // 전면광고 선언
        interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        // 광고 준비 시작
        AdRequest request = new AdRequest.Builder().Build();


        interstitial.LoadAd(request);
        interstitial.OnAdLoaded += HandleInterstitialLoaded; // 광고 한번만 Show하게 만들어줌
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;

    }

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        Debug.Log("HandleInterstitialLoaded event received.");

        // Shows the ad the moment loading finishes, with no further check.
        interstitial.Show();


    }


    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }






}
