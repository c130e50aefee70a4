/*
 * Shares a boss kill on Facebook through the sharing mediator and checks the scrap bonus. Opening
 * the sharing shows the share button. The button and the dialog's share post the message to
 * "/me/feed" and add 5 mechanical scrap. A second opening for the same boss shows no button and
 * adds nothing.
 */
using System.Linq;
using Facebook;
using Melrotor;
using UnityEngine;
using Xunit;

public class ShareTests : TestBase
{
	[Fact]
	public void ABossKillIsSharedOnceForTheScrapBonus()
	{
		Restart.Boot();
		Make("Proxy", typeof(TGEventProxy));
		var ngui = new GameObject("NGUI");
		// NGUI stays inactive while its components and child labels are added, so they exist when
		// it wakes.
		ngui.SetActive(false);
		var dispatcher = ngui.AddComponent<TGEventDispatcher>();
		dispatcher.MenuButton = new GameObject("MenuButton");
		var sharing = ngui.AddComponent<SharingMediator>();
		sharing.MySharingButton = new GameObject("SharingButton");
		sharing.MySharingDialog = new GameObject("SharingDialog");
		foreach (string n in new[] { "LabelFacebookText", "LabelNotificationInfo" })
			new GameObject(n).AddComponent<UILabel>().transform.parent = ngui.transform;
		new GameObject("SpriteFbImage").AddComponent<UISprite>().transform.parent = ngui.transform;
		ngui.SetActive(true);
		Engine.Run(2);
		int mechanical = ScrapScoring.GetMechanical();

		TGEventProxy.OpenSharing(MaskValue.FB_SPIDER_BOSS_KILLED);   // as the boss's explosion does
		Assert.True(sharing.MySharingButton.activeSelf);
		dispatcher.showSharingButtonCLick();                          // the share button, then "share" in the dialog
		dispatcher.shareButtonShareCLick();
		Engine.Run(2);
		Assert.Equal("/me/feed", FB.Requests.Last().Query);
		// The posted message is the localized text, not a fixed string.
		Assert.Equal(Localizer.Get("disp.facebooktext1"), FB.Requests.Last().Data["message"]);
		Assert.Equal(mechanical + 5, ScrapScoring.GetMechanical());

		// The kill was recorded by the first share, so no second offer is made.
		TGEventProxy.OpenSharing(MaskValue.FB_SPIDER_BOSS_KILLED);   // the same boss again: no second offer
		Assert.False(sharing.MySharingButton.activeSelf);
		Assert.Equal(mechanical + 5, ScrapScoring.GetMechanical());
	}
}
