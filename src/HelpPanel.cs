/*
 * A two-page help panel that grows in from scale 0 and shrinks back out. Ondisplay resets to page
 * 0 and starts the grow. Advancing past page 1 starts the shrink. The page sprite comes from Help
 * or Help_En depending on Define.IsEnglishLanguage. Closing restores the ad banner, at bottom-left
 * on the title scene and at the bottom elsewhere.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class HelpPanel : MonoBehaviour {

	public bool IsDisplay;

	public Image Page;

	int page;
	public Sprite[] Help = new Sprite[2];
	public Sprite[] Help_En = new Sprite[2];

	[SerializeField]
	float SPEED = 1.0f;

	void Start () 
    {
		transform.localScale = Vector3.zero;
		page = 0;

		if (!Define.IsEnglishLanguage())
		{
			Page.sprite = Help[page];
		}
		else
		{
			Page.sprite = Help_En[page];
		}
	}

    //ヘルプ画面のページをめくる
    public void PageChange()
    {
        // A press on page 1 closes the panel without changing the sprite, so reopening relies on
        // Ondisplay resetting to page 0.
        if (page == 1)
        {
			Exit();

        }
		else {

			// Only page 0 reaches this line, so page always becomes 1.
			page = (page == 1) ? 0 : 1;
			if (!Define.IsEnglishLanguage())
			{
				Page.sprite = Help[page];
			}
			else
			{
				Page.sprite = Help_En[page];
			}
		
		}
    }

    //ヘルプを表示する
    public void Ondisplay()
    {
		// Calling Start again resets the scale to zero and the page to the first sprite before the
		// grow begins.
		Start();
		StartCoroutine("SizeUp");
		IsDisplay = true;
    }
    //ヘルプ画面の終了
    public void Exit()
    {
		StartCoroutine("SizeDown");
    }
	IEnumerator SizeUp()
	{
		// Scale grows by SPEED per second until it passes 1, so SPEED 1 takes about a second. It
		// is then snapped to exactly 1.
		while (transform.localScale.x <= 1f) {
			transform.localScale += Vector3.one * Time.deltaTime * SPEED;
			yield return 0;
		}
		transform.localScale = Vector3.one;
	}

	IEnumerator SizeDown()
	{
		while (transform.localScale.x >= 0f) {
			transform.localScale -= Vector3.one * Time.deltaTime * SPEED;
			yield return 0;
		}
		transform.localScale = Vector3.zero;
		IsDisplay = false;
		// IsDisplay turns false only after the shrink has finished and the scale is zero.
		if (Application.loadedLevelName == "TitleScene") {
			AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM_LEFT, true);
		} else {
			AdManager.Instance.ShowBanner(AdManager.BANNER_POS.BOTTOM, true);
		}
	}
}
