// The garage jobs, run through the objects that the example builds, as its typed commands run them.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share the static PlayerPrefs, Time and Console. That is why test parallelization is
/// turned off for the assembly.
/// </summary>
public class GarageTests {
	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts with empty prefs and its own
	/// captured console output.
	/// </summary>
	public GarageTests() {
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
	}

	/// <summary>
	/// The shown car is found by which of the three cars is on.
	/// </summary>
	void AssertShown(Scene scene, int car, string price, bool buyButton) {
		Assert.Equal(car, scene.cars.FindIndex(c => c.activeSelf));
		Assert.Equal(price, scene.price.text);
		Assert.Equal(buyButton, scene.buyBtn.activeSelf);
	}

	[Fact]
	public void RewardAddsCashAndCallsTheFullScreenAd() {
		Scene scene = new Scene();
		scene.Command("AddCoinMethod");
		// Cash starts at 0 after DeleteAll, so the whole 10000 comes from this one reward.
		Assert.Equal(10000, PlayerPrefs.GetInt("cash"));
		Assert.Equal("$10000", scene.cash.text);
		// Matches a printed line that is just "QuanPing". The Android call prints its own line
		// ending in "QuanPing()".
		Assert.Contains("QuanPing" + Environment.NewLine, output.ToString());
		Assert.Contains("currentActivity.QuanPing()", output.ToString());
	}

	[Fact]
	public void OpeningTheGarageShowsTheFreeCarAndTheCash() {
		PlayerPrefs.SetInt("cash", 700);
		// Zeroed before the scene is built, to check that opening the garage sets the time scale
		// back to 1.
		Time.timeScale = 0;
		Scene scene = new Scene();
		Assert.Equal(1, Time.timeScale);
		AssertShown(scene, 0, "$0", false);
		Assert.Equal("$700", scene.cash.text);
	}

	[Fact]
	public void BrowsingCyclesTheLockedCarsWithTheirPrices() {
		Scene scene = new Scene();
		scene.Command("Next");
		AssertShown(scene, 1, "$20000", true);
		scene.Command("Next");
		AssertShown(scene, 2, "$50000", true);
		scene.Command("Next");
		AssertShown(scene, 0, "$0", false);
		scene.Command("Previous");
		AssertShown(scene, 2, "$50000", true);
		scene.Command("Previous");
		AssertShown(scene, 1, "$20000", true);
		scene.Command("Previous");
		AssertShown(scene, 0, "$0", false);
		// SoundStatus is unset and reads "". The test expects each of the six clicks to play the
		// button sound.
		Assert.Equal(6, output.ToString().Split("PlayOneShot btnsound").Length - 1);
	}

	[Fact]
	public void BoughtCarsShowNoPriceAndNoBuyButton() {
		// The keys car3 and car4 mark cars 1 and 2 as bought, as the assertions below expect.
		PlayerPrefs.SetInt("car3", 1);
		PlayerPrefs.SetInt("car4", 1);
		Scene scene = new Scene();
		scene.Command("Next");
		AssertShown(scene, 1, "$0", false);
		scene.Command("Next");
		AssertShown(scene, 2, "$0", false);
		scene.Command("Previous");
		AssertShown(scene, 1, "$0", false);
	}

	[Fact]
	public void TheButtonSoundFollowsSoundStatus() {
		Scene scene = new Scene();
		// This is set after the scene is built, so the test expects the setting to be read at each
		// click.
		PlayerPrefs.SetString("SoundStatus", "OFF");
		scene.Command("Next");
		Assert.DoesNotContain("PlayOneShot", output.ToString());
		PlayerPrefs.SetString("SoundStatus", "ON");
		scene.Command("Next");
		Assert.Contains("PlayOneShot", output.ToString());
	}

	[Fact]
	public void BuyingWithEnoughCashUnlocksTheCar() {
		PlayerPrefs.SetInt("cash", 25000);
		Scene scene = new Scene();
		scene.Command("Next");
		scene.Command("buy");
		Assert.Equal(1, PlayerPrefs.GetInt("car3"));
		// 25000 minus the 20000 price of car 1 leaves 5000.
		Assert.Equal(5000, PlayerPrefs.GetInt("cash"));
		AssertShown(scene, 1, "$0", false);
		Assert.False(scene.priceTag.activeSelf);
	}

	[Fact]
	public void BuyingWithTooLittleCashNotifiesAndRewards() {
		Scene scene = new Scene();
		scene.Command("Next");
		scene.Command("buy");
		Assert.Equal(0, PlayerPrefs.GetInt("car3"));
		// Cash of 0 is below 20000, so the buy fails, and the reward ad adds 10000.
		Assert.Equal(10000, PlayerPrefs.GetInt("cash"));
		Assert.True(scene.notification.activeSelf);
		Assert.Contains("currentActivity.QuanPing()", output.ToString());
		// The notice is expected to close between 1.9 s and 2.1 s after the buy: 95 frames, then
		// 10 more.
		scene.Command("wait 1.9");
		Assert.True(scene.notification.activeSelf);
		scene.Command("wait 0.2");
		Assert.False(scene.notification.activeSelf);
	}

	[Fact]
	public void GoBackLoadsTheMainMenu() {
		Scene scene = new Scene();
		scene.Command("goBack");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PlayingABoughtCarLoadsTheLevelSelection() {
		PlayerPrefs.SetInt("car3", 1);
		Scene scene = new Scene();
		scene.Command("Next");
		scene.Command("goNext");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
		Assert.Equal("Levelselection", Application.loadedLevelName);
		Assert.Contains("currentActivity.ChaPing()", output.ToString());
	}

	[Fact]
	public void PlayingALockedCarStaysInTheGarage() {
		Scene scene = new Scene();
		scene.Command("Next");
		scene.Command("goNext");
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
		// Still null, because NewScene cleared it and no load was asked for.
		Assert.Null(Application.loadedLevelName);
		Assert.Contains("currentActivity.ChaPing()", output.ToString());
	}
}
