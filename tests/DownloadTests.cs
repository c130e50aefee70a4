/*
 * Checks two things. The expansion file is fetched once, and the splash screen loads once.
 * InGameNGUI's RAM progress bar also fills over its given duration.
 */
using UnityEngine;
using Xunit;

public class DownloadTests : TestBase
{
	[Fact]
	public void MissingExpansionIsFetchedThenSplashScreenLoadsOnce()
	{
		Make("DownloadObb", typeof(DownloadObb));
		Engine.Run(3);
		Assert.Equal(1, GooglePlayDownloader.FetchCount);
		Assert.Equal(new[] { "SplashScreen" }, Engine.LoadedLevels);

		Engine.Reset(); // a new start with the expansion file in place
		Make("DownloadObb", typeof(DownloadObb));
		Engine.Step();
		Assert.Equal(1, GooglePlayDownloader.FetchCount);
		Assert.Equal(new[] { "SplashScreen" }, Engine.LoadedLevels);
	}

	[Fact]
	public void RamDownloadFillsItsBarToTheEnd()
	{
		Make("BootLoader", typeof(BootLoader));
		var ngui = new GameObject("NGUI");
		var panel = Make("Download", typeof(DownloadMediator));
		panel.transform.parent = ngui.transform;
		var bar = Make("ProgressBarDownload", typeof(UISlider)).GetComponent<UISlider>();
		bar.transform.parent = panel.transform;
		// The panel starts inactive, so the test can show that StartRamProgressbar turns it on.
		panel.SetActive(false);
		ngui.AddComponent<InGameNGUI>().StartRamProgressbar(2, false);
		Engine.RunSeconds(1);
		Assert.True(panel.activeSelf);
		// One second into a two-second fill, the bar is about halfway; the 0.3 to 0.7 range allows
		// for frame timing.
		Assert.InRange(bar.value, 0.3f, 0.7f);
		Engine.RunSeconds(2);
		Assert.Equal(1f, bar.value);
	}
}
