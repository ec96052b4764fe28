using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Tests
{
	const float Frame = 1 / 60f;

	/// <summary>
	/// A static that a test changes and that is not reset here would leak into the tests that run
	/// after it.
	/// </summary>
	public Tests () {
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		GameSettings.successVideoBonusCoins = 0;
		GameSettings.currentLevelCoins = -1;
		AdLogic.SuccessRewardAvailable = AdLogic.HelperRewardAvailable = AdLogic.NeutralRewardAvailable = false;
		CFX_Demo_RotateCamera.rotating = true;
	}

	static T Add<T> () where T : Component { return new GameObject(typeof(T).Name).AddComponent<T>(); }

	static void Play (float seconds) {
		for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame(Frame);
	}

	static UILabel Label () {
		UILabel label = Add<UILabel>();
		label.gameObject.AddComponent<CoinLabel>();
		return label;
	}

	static void Near (Vector3 expected, Vector3 actual, float precision = 0.01f) {
		Assert.True((expected - actual).magnitude < precision, "expected " + expected + ", got " + actual);
	}

	[Fact]
	public void AdLogicSetsUpRewardsAndDestroysASecondOne () {
		AdLogic first = Add<AdLogic>();
		// Checked before any frame, so the flags are set during AddComponent, which runs Awake at
		// once.
		Assert.True(AdLogic.HelperRewardAvailable && AdLogic.SuccessRewardAvailable);
		AdLogic second = Add<AdLogic>();
		// Destroy only queues the object until the end of a frame, so one frame must pass before
		// the second instance equals null.
		Engine.Frame(Frame);
		Assert.True(second == null);
		Assert.False(first == null);
	}

	[Fact]
	public void RewardAvailabilityFollowsEachAdKind () {
		Add<AdLogic>();
		// For each ending event, the ready event must set the flag and that ending alone must
		// clear it, so unavailable, dismissed and failed are each tested separately.
		void Check (Func<bool> available, Action<string> ready, params Action<string>[] ends) {
			foreach (Action<string> end in ends) {
				ready("ad");
				Assert.True(available());
				end("ad");
				Assert.False(available());
			}
		}
		Check(() => AdLogic.SuccessRewardAvailable, AdsorbEvents.adsorbOnSuccessRewardedAdReady, AdsorbEvents.adsorbOnSuccessRewardedAdUnavailable, AdsorbEvents.adsorbOnSuccessRewardedAdDismissed, AdsorbEvents.adsorbOnSuccessRewardedAdFailed);
		Check(() => AdLogic.HelperRewardAvailable, AdsorbEvents.adsorbOnHelperRewardedAdReady, AdsorbEvents.adsorbOnHelperRewardedAdUnavailable, AdsorbEvents.adsorbOnHelperRewardedAdDismissed, AdsorbEvents.adsorbOnHelperRewardedAdFailed);
		Check(() => AdLogic.NeutralRewardAvailable, AdsorbEvents.adsorbOnNeutralRewardedAdReady, AdsorbEvents.adsorbOnNeutralRewardedAdUnavailable, AdsorbEvents.adsorbOnNeutralRewardedAdDismissed, AdsorbEvents.adsorbOnNeutralRewardedAdFailed);
	}

	[Fact]
	public void SuccessRewardAddsTheBonusAndTheLabelCountsToIt () {
		Add<AdLogic>();
		UILabel label = Label();
		PlayerPrefs.SetInt("coins", 100);
		GameSettings.successVideoBonusCoins = 500;
		// The event fields are called directly, which throws if nothing subscribed, so AdLogic is
		// added first; 100 saved plus the 500 bonus gives 600, and with the bonus at zero a second
		// grant leaves 600.
		AdsorbEvents.adsorbOnSuccessRewardGranted("video");
		Assert.Equal(600, PlayerPrefs.GetInt("coins"));
		Play(1.1f);
		Assert.Equal("600", label.text);
		GameSettings.successVideoBonusCoins = 0;
		AdsorbEvents.adsorbOnSuccessRewardGranted("video");
		Assert.Equal(600, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void HelperRewardAndVirtualCurrencyAddCoins () {
		Add<AdLogic>();
		AdsorbEvents.adsorbOnHelperRewardGranted("survey");
		Assert.Equal(1000000, PlayerPrefs.GetInt("coins"));
		AdsorbEvents.adsorbOnVirtualCurrencyGranted(42);
		Assert.Equal(1000042, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void GetCoinsButtonShowsAHelperAdOrReportsTheOfferWall () {
		Add<AdLogic>();
		GetCoinsButton button = Add<GetCoinsButton>();
		button.ShowMoreCoins();
		Assert.Equal(1000000, PlayerPrefs.GetInt("coins"));
		// Debug.Log writes to Console here, so swapping Console.Out captures the log; the first
		// call's ad was dismissed, which clears HelperRewardAvailable, so this call takes the
		// offer-wall path and grants nothing.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		button.ShowMoreCoins();
		Console.SetOut(console);
		Assert.Contains("offer_wall", log.ToString());
		Assert.Equal(1000000, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void EmailOfferSlidesInGrantsOnceAndEmailButtonGrantsNothing () {
		EmailOffer offer = Add<EmailOffer>();
		TweenPosition tween = offer.gameObject.AddComponent<TweenPosition>();
		tween.to = Vector3.up;
		bool notAvailable = false;
		offer.onOfferNotAvailable = new EventDelegate(() => notAvailable = true);
		offer.CheckOffer();
		// The tween runs from zero to up over its default one second, so these 60 frames bring the
		// panel to up.
		Play(1);
		Near(Vector3.up, offer.transform.localPosition);
		offer.SendEmail();
		Assert.Equal(100000, PlayerPrefs.GetInt("coins"));
		Assert.True(PlayerPrefs.HasKey("EmailSent"));
		offer.CheckOffer();
		Assert.True(notAvailable);
		Add<EmailButton>().OpenEmail();
		Assert.Equal(100000, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void MenuShowsTheTotalAndDailyRewardGrantsOnceADay () {
		Add<MenuSceneLogic>();
		UILabel label = Label();
		DailyRewardGranter granter = Add<DailyRewardGranter>();
		PlayerPrefs.SetInt("coins", 1000);
		Engine.Frame(Frame);
		// The first frame runs MenuSceneLogic's Start, which shows the saved 1,000 at once.
		Assert.Equal("1,000", label.text);
		granter.TryGrant();
		Engine.Frame(Frame);
		// The grant of 5,000 (1,000 to 6,000) counts up rather than jumping, so one frame is not
		// enough but 1.1 s more is; a second call right after leaves 6,000.
		Assert.NotEqual("6,000", label.text);
		Play(1.1f);
		Assert.Equal("6,000", label.text);
		granter.TryGrant();
		Assert.Equal(6000, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void CoinLabelShowsAtOnceOrCountsWithAnEaseOut () {
		PlayerPrefs.SetInt("coins", 12345);
		UILabel label = Label();
		label.GetComponent<CoinLabel>().Refresh(true);
		Assert.Equal("12,345", label.text);
		Engine.Reset();
		PlayerPrefs.SetInt("coins", 1000);
		label = Label();
		label.GetComponent<CoinLabel>().Refresh(false);
		Play(0.5f);
		// At 0.5 s the count is 862 to 888, well past half of 1,000, which is the ease-out; 0.6 s
		// more reaches 1,000 exactly.
		Assert.InRange(int.Parse(label.text.Replace(",", "")), 862, 888);
		Play(0.6f);
		Assert.Equal("1,000", label.text);
	}

	[Fact]
	public void InGameCoinUISlidesInCountsAndSlidesOut () {
		InGameCoinUI ui = Add<InGameCoinUI>();
		TextMesh mesh = Add<TextMesh>();
		mesh.transform.parent = ui.transform;
		Engine.Frame(Frame);
		// One frame leaves the panel at local (0, 1, 0), its position before any slide.
		Near(Vector3.up, ui.transform.localPosition);
		ui.Refresh();
		Play(1);
		// While currentLevelCoins is -1 the text reads +0 coins and the panel stays put.
		Assert.Equal("+0 coins", mesh.text);
		Near(Vector3.up, ui.transform.localPosition);
		GameSettings.currentLevelCoins = 250;
		ui.Refresh();
		// From this Refresh: at zero within 1.05 s, +250 by 2.1 s, still at zero at 4.1 s and back
		// at up by 6.2 s.
		Play(1.05f);
		Near(Vector3.zero, ui.transform.localPosition);
		Play(1.05f);
		Assert.Equal("+250 coins", mesh.text);
		Play(2);
		Near(Vector3.zero, ui.transform.localPosition);
		Play(2.1f);
		Near(Vector3.up, ui.transform.localPosition);
	}

	[Fact]
	public void CameraMovementZoomsOnAPinchOverLayer8 () {
		Camera camera = Add<Camera>();
		CameraMovement movement = camera.gameObject.AddComponent<CameraMovement>();
		camera.transform.position = new Vector3(0, 0, -10);
		BoxCollider box = Add<BoxCollider>();
		box.size = new Vector3(100, 100, 1);
		void Pinch (float left, float right) {
			Input.touches = new[] { new Touch { position = new Vector2(left, 360) }, new Touch { position = new Vector2(right, 360) } };
			Engine.Frame(Frame);
		}
		Pinch(600, 680);
		Pinch(0, 1280);
		Assert.Equal(60, camera.fieldOfView);
		box.gameObject.layer = 8;
		Pinch(600, 680);
		Pinch(500, 780);
		Assert.InRange(camera.fieldOfView, 15.01f, 59);
		Assert.True(movement.isHandlingInput());
		Pinch(0, 1280);
		// The full-width spread would go further, but the field of view stops at its floor of 15;
		// lifting all fingers then ends input handling after one frame.
		Assert.Equal(15, camera.fieldOfView);
		Input.touches = new Touch[0];
		Engine.Frame(Frame);
		Assert.False(movement.isHandlingInput());
	}

	[Fact]
	public void CameraTweenEasesToTheTargetOrTheAltTarget () {
		CameraTween tween = Add<CameraTween>();
		tween.target = new GameObject("target").transform;
		tween.target.position = new Vector3(10, 0, 0);
		tween.targetAlt = new GameObject("alt").transform;
		tween.targetAlt.position = new Vector3(0, 10, 0);
		Engine.Frame(Frame);
		// One frame covers a tenth of the gap: from the origin toward (10, 0, 0) gives (1, 0, 0).
		Near(new Vector3(1, 0, 0), tween.transform.position);
		Input.heldButtons.Add(1);
		Engine.Frame(Frame);
		// Button 1 switches to targetAlt: (1, 0, 0) + 0.1 × ((0, 10, 0) − (1, 0, 0)) = (0.9, 1,
		// 0).
		Near(new Vector3(0.9f, 1, 0), tween.transform.position);
	}

	[Fact]
	public void CryptRoundTripsBytesAndStreams () {
		// 5,000 bytes cycling through 0 to 250, so the input is neither short nor one repeated
		// value.
		byte[] data = Enumerable.Range(0, 5000).Select(i => (byte)(i % 251)).ToArray();
		byte[] encrypted = data.basicEncrypt();
		Assert.NotEqual(data.Take(16), encrypted.Take(16));
		Assert.Equal(data, encrypted.basicDecrypt());
		Assert.Equal(data, new MemoryStream(encrypted).decryptToEnd());
		MemoryStream read = new MemoryStream();
		new MemoryStream(encrypted).toDecryptionStream().CopyTo(read);
		Assert.Equal(data, read.ToArray());
	}

	[Fact]
	public void DemoScriptsTurnAndMove () {
		CFX2_AutoRotate rotate = Add<CFX2_AutoRotate>();
		CFX_Demo_RotateCamera orbit = Add<CFX_Demo_RotateCamera>();
		orbit.rotationCenter = new GameObject("center").transform;
		orbit.transform.position = new Vector3(10, 0, 0);
		CFX_Demo_RandomDir random = Add<CFX_Demo_RandomDir>();
		CFX3_Demo_Translate translate = Add<CFX3_Demo_Translate>();
		Play(1);
		// (sin 40°, 0, cos 40°) is forward turned 40 degrees about y in the second.
		Near(new Vector3(0.643f, 0, 0.766f), rotate.transform.rotation * Vector3.forward);
		// (10, 0, 0) turned 30 degrees about y around the origin gives (10 cos 30°, 0, −10 sin
		// 30°) = (8.660, 0, −5).
		Near(new Vector3(8.660f, 0, -5), orbit.transform.position);
		Near(Vector3.up, random.transform.rotation * Vector3.up);
		Near(new Vector3(0, 0, 30), translate.transform.position, 0.1f);
		CFX_Demo_RotateCamera.rotating = false;
		Engine.Frame(Frame);
		Near(new Vector3(8.660f, 0, -5), orbit.transform.position);
	}

	[Fact]
	public void EffectsStopAndDestroyThemselves () {
		GameObject parent = new GameObject("parent");
		parent.AddComponent<CFX_AutodestructWhenNoChildren>();
		CFX3_AutoStopLoopedEffect effect = Add<CFX3_AutoStopLoopedEffect>();
		effect.transform.parent = parent.transform;
		CFX3_Demo_Translate translate = effect.gameObject.AddComponent<CFX3_Demo_Translate>();
		effect.gameObject.AddComponent<CFX_AutoDestructShuriken>();
		CFX_AutoDestructShuriken kept = Add<CFX_AutoDestructShuriken>();
		kept.gameObject.AddComponent<CFX3_AutoStopLoopedEffect>();
		CFX3_Demo_Translate reused = kept.gameObject.AddComponent<CFX3_Demo_Translate>();
		kept.OnlyDeactivate = true;
		// At 2.4 s the looped effect still plays; by 2.6 s it has stopped and disabled its
		// translate script; by 3.2 s it is destroyed, and so is its parent, left without children.
		Play(2.4f);
		Assert.True(effect.particleSystem.isPlaying && translate.enabled);
		Play(0.2f);
		Assert.False(effect.particleSystem.isPlaying || translate.enabled);
		Play(0.6f);
		Assert.True(effect == null && parent == null);
		Assert.False(kept == null || kept.gameObject.activeSelf);
		kept.gameObject.SetActive(true);
		Assert.True(reused.enabled);

		ParticleSystem system = Add<ParticleSystem>();
		system.Stop(true);
		GameObject fixer = new GameObject("fix");
		system.transform.parent = fixer.transform;
		fixer.AddComponent<CFX_ShurikenThreadFix>();
		// The fixer clears emission while it is being added, before any frame; one frame later
		// emission and playing are both back on.
		Assert.False(system.enableEmission);
		Engine.Frame(Frame);
		Assert.True(system.enableEmission && system.isPlaying);
	}

	[Fact]
	public void DisableAnimationOnCompleteRemovesAPlayedAnimation () {
		Animation animation = Add<Animation>();
		animation.clip = new AnimationClip { name = "intro", length = 1 };
		animation.Play();
		animation.gameObject.AddComponent<DisableAnimationOnComplete>();
		// The clip lasts 1 s: the Animation is still there at 0.5 s and removed by 1.1 s.
		Play(0.5f);
		Assert.False(animation.GetComponent<Animation>() == null);
		Play(0.6f);
		Assert.True(animation.GetComponent<Animation>() == null);
	}
}
