/*
 * Creates the menu scene's objects and scripts, then acts out a session by calling their methods
 * and setting Input between calls to Step, which plays 1/60 s frames and prints what the static
 * fields hold. AddComponent runs Awake at once on these active objects, while Start, Update and
 * coroutines wait for the frames Step plays. Coins and camera state carry over, so each report
 * depends on the steps before it.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds the menu scene from the game's scripts, then a short session at 60 frames a second.
/// </summary>
public static class Program
{
	static UILabel coinLabel;
	static TextMesh inGameText;
	static Camera mainCamera;
	static GameObject effect, animated;

	static void Main () {
		new GameObject("AdLogic").AddComponent<AdLogic>();
		new GameObject("Menu").AddComponent<MenuSceneLogic>();
		coinLabel = new GameObject("Coins").AddComponent<UILabel>();
		coinLabel.gameObject.AddComponent<CoinLabel>();

		GameObject buttons = new GameObject("Buttons");
		DailyRewardGranter daily = buttons.AddComponent<DailyRewardGranter>();
		GetCoinsButton getCoins = buttons.AddComponent<GetCoinsButton>();
		EmailButton emailButton = buttons.AddComponent<EmailButton>();
		GameObject offerPanel = new GameObject("EmailOffer");
		// The panel starts at the tween's from point; to stays at zero, so a forward toggle of
		// this tween slides the panel up to the origin.
		offerPanel.AddComponent<TweenPosition>().from = new Vector3(0, -2, 0);
		offerPanel.transform.localPosition = new Vector3(0, -2, 0);
		EmailOffer offer = offerPanel.AddComponent<EmailOffer>();
		offer.onOfferNotAvailable = new EventDelegate(() => Console.WriteLine("The offer is hidden"));

		InGameCoinUI inGame = new GameObject("InGameCoins").AddComponent<InGameCoinUI>();
		inGameText = new GameObject("Text").AddComponent<TextMesh>();
		inGameText.transform.parent = inGame.transform;

		mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
		mainCamera.transform.position = new Vector3(0, 0, -10);
		mainCamera.gameObject.AddComponent<CameraMovement>();
		CameraTween tween = mainCamera.gameObject.AddComponent<CameraTween>();
		// The target is the camera's own position, so easing toward it keeps the camera still; in
		// the tests, holding button 1 sends it toward targetAlt instead.
		tween.target = new GameObject("Target").transform;
		tween.target.position = new Vector3(0, 0, -10);
		tween.targetAlt = new GameObject("TargetAlt").transform;
		tween.targetAlt.position = new Vector3(0, 5, -12);
		GameObject board = new GameObject("Board");
		// The tests show CameraMovement zooming only over a layer-8 box; this 100 by 100 box at
		// the origin fills the main camera's view from z = -10.
		board.layer = 8;
		board.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);

		Camera demoCamera = new GameObject("Demo Camera").AddComponent<Camera>();
		demoCamera.transform.position = new Vector3(0, 2, -5);
		demoCamera.gameObject.AddComponent<CFX_Demo_RotateCamera>().rotationCenter = board.transform;

		GameObject effectParent = new GameObject("EffectParent");
		effect = new GameObject("Effect");
		effect.transform.parent = effectParent.transform;
		effect.AddComponent<CFX3_AutoStopLoopedEffect>();
		effect.AddComponent<CFX3_Demo_Translate>();
		effect.AddComponent<CFX_AutoDestructShuriken>();
		effect.AddComponent<CFX2_AutoRotate>();
		effect.AddComponent<CFX_Demo_RandomDir>();
		effectParent.AddComponent<CFX_ShurikenThreadFix>();
		effectParent.AddComponent<CFX_AutodestructWhenNoChildren>();

		animated = new GameObject("Intro");
		Animation animation = animated.AddComponent<Animation>();
		// A 0.1 s clip played from time 0 ends after about six frames, well before the first
		// report.
		animation.clip = new AnimationClip { name = "intro", length = 0.1f };
		animation.Play();
		animated.AddComponent<DisableAnimationOnComplete>();

		Step("menu opens", 0.5f);
		daily.TryGrant();
		Step("daily reward pressed", 1.2f);
		getCoins.ShowMoreCoins();
		Step("get coins pressed", 1.2f);
		offer.CheckOffer();
		Step("email offer checked", 1.2f);
		offer.SendEmail();
		offer.CheckOffer();
		emailButton.OpenEmail();
		Step("email sent, offer checked again, email button pressed", 0.1f);
		// Set before Refresh; in the tests the panel slides in within about a second and counts to
		// +250 by about two, inside this 2.2 s step.
		GameSettings.currentLevelCoins = 250;
		inGame.Refresh();
		Step("level coins shown", 2.2f);
		// Touches 80 px apart about the screen centre, then 280 px apart; the same spread in the
		// tests narrows the field of view from 60 to between 15 and 59 degrees.
		Input.touches = new[] { new Touch { position = new Vector2(600, 360) }, new Touch { position = new Vector2(680, 360) } };
		Step("two fingers down", 0.1f);
		Input.touches = new[] { new Touch { position = new Vector2(500, 360) }, new Touch { position = new Vector2(780, 360) } };
		Step("fingers spread", 0.1f);
		Input.touches = new Touch[0];
		Input.heldButtons.Add(1);
		Step("right button held", 1);
		Input.heldButtons.Clear();
		Step("right button released", 5);
	}

	static void Step (string what, float seconds) {
		// Plays Math.Round(seconds * 60) frames, e.g. 72 for 1.2 s and 6 for 0.1 s.
		for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame(1 / 60f);
		// The label may still be counting toward the saved total, so both are printed; a destroyed
		// effect compares equal to null and reads as gone.
		Console.WriteLine("== " + what + " (t = " + Time.time.ToString("F1") + " s): coins " + coinLabel.text + " (saved " + PlayerPrefs.GetInt("coins") + "), in-game " + inGameText.text
			+ ", view " + mainCamera.fieldOfView.ToString("F1") + " at " + mainCamera.transform.position
			+ ", effect " + (effect == null ? "gone" : "there") + ", animation " + (animated.GetComponent<Animation>() == null ? "gone" : "there"));
	}
}
