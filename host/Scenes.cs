// What the editor's scene and prefab files hold: objects, components, inspector values, OnClick wiring.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each entry names a public field "tema"+name on CanvasGame and CanvasFinish, which Temas
	/// fills.
	/// </summary>
	private static readonly string[] temas = { "Ciencia", "Literatura", "Historia", "Entreteniment", "Geografia", "Esports" };

	public static void MainScene ()
	{
		Transform c = Root (true);
		GameObject app = Make ("App", c, typeof (App), typeof (Idioma), typeof (SceneManagerZenberio), typeof (AdmobSmall),
			typeof (ReadMoreGames), typeof (DailyCoinsManager), typeof (BackButton));
		app.GetComponent<App> ().isDebugZenberio = Boot.debug;
		app.GetComponent<BackButton> ().isQuitOnBack = true;
		// The counter is the TextCoins label object that Coins creates on this canvas.
		app.GetComponent<DailyCoinsManager> ().coinsUpMeter = Coins (c);
		SceneManagerZenberio scenes = app.GetComponent<SceneManagerZenberio> ();
		BlockLevels levels = Make ("Levels", c, typeof (BlockLevels)).GetComponent<BlockLevels> ();
		for (int i = 1; i <= 6; i++) {
			// A copy per pass is needed because the loop variable is shared by all lambdas;
			// without it every level button would open scene 7.
			int n = i;
			Button b = Btn (levels.transform, "ButtonLevel" + n, n.ToString (), () => scenes.openScene (n));
			// The fields buttonLevel1 to buttonLevel6 are set by reflection; a missing field makes
			// GetField return null and SetValue throw.
			typeof (BlockLevels).GetField ("buttonLevel" + n).SetValue (levels, b);
		}
		// A null label means no "Text" child; ComponentSo goes on the button itself as an extra
		// component.
		ComponentSo so = Btn (c, "ButtonSound", null, null, typeof (ComponentSo)).GetComponent<ComponentSo> ();
		so.soOn = Blank ("soOn");
		so.soOff = Blank ("soOff");
		// This ButtonShop is an Image without a Button, so the click command reports "not a
		// button" and only press reaches it.
		Img (c, "ButtonShop", typeof (ButtonPressEventTrigger)).GetComponent<ButtonPressEventTrigger> ().SceneName = "Shop";

		PlayGames pg = Make ("PlayGames", c, typeof (PlayGames)).GetComponent<PlayGames> ();
		pg.buttonSignIn = Btn (pg.transform, "ButtonSignIn", null).gameObject;
		pg.panelIsSignIn = Make ("PanelSignIn", pg.transform);
		// While inactive, the panel and its two buttons are hidden from show and from Find.
		pg.panelIsSignIn.SetActive (false);
		Btn (pg.panelIsSignIn.transform, "ButtonLeaderBoard", null);
		Btn (pg.panelIsSignIn.transform, "ButtonArchievements", null);

		ButtonDropdown menu = null;
		// The lambda captures the variable menu, not its current null, and it is assigned on the
		// next line before any click can run.
		Btn (c, "ButtonMenu", null, () => menu.MovePanel ());
		menu = Make ("Dropdown", c, typeof (ButtonDropdown)).GetComponent<ButtonDropdown> ();
		// The dropdown panel is the Dropdown object itself, and it is not moved.
		menu.panelDropdown = menu.gameObject;
		menu.isMoviment = false;
		Transform list = Make ("VerticalLayout", menu.transform).transform;
		foreach (string name in new[] { "ButtonShare", "ButtonRate", "ButtonSendMail", "ButtonMyAPPs", "ButtonAbout", "ButtonLanguage" }) {
			// TextScript goes on the button object, not on its empty Text child.
			Tag (Btn (list, name, string.Empty), string.Empty);
		}

		Button flag = Btn (c, "ButtonFlag", null);
		Text textIdioma = Label (c, "TextIdioma");
		Transform bg = Dialog (c, "DialogChangeLanguage", typeof (DialogChangeLanguage));
		// Dialog returns ImageBackground; its parent is Body and its grandparent is the holder
		// carrying DialogChangeLanguage.
		DialogChangeLanguage language = bg.parent.parent.GetComponent<DialogChangeLanguage> ();
		language.ButtonLanguage = flag;
		language.textIdioma = textIdioma;
		language.colorActualLanguage = new Color (1f, 0.8f, 0.2f, 1f);
		Tag (Label (bg, "TextTitle"), "choose_language");
		language.gridLayout = Make ("GridLanguages", bg);
		// idiomes is non-public, so it is read by reflection from the component just added.
		FieldInfo idiomes = typeof (DialogChangeLanguage).GetField ("idiomes", BindingFlags.NonPublic | BindingFlags.Instance);
		foreach (DialogChangeLanguage.idioma i in (List<DialogChangeLanguage.idioma>)idiomes.GetValue (language)) {
			language.banderas.Add (Blank (i.idiomaID));
			// One flag sprite and one button are made per language, in list order; an id "en"
			// would give "ButtonEn".
			Btn (language.gridLayout.transform, "Button" + char.ToUpper (i.idiomaID [0]) + i.idiomaID.Substring (1), i.idiomaText);
		}
		GameObject body = bg.parent.gameObject;
		// Close hides the Body, not the holder, which leaves DialogChangeLanguage active.
		Tag (Btn (bg, "ButtonClose", string.Empty, () => body.SetActive (false)), "close");

		// With no holder type, DialogAbout is put on Body between DialogDefault and Appear.
		bg = Dialog (c, "DialogAbout", null, typeof (DialogAbout));
		Img (bg, "ImageAppLogo");
		Label (bg, "TextAppName");
		Label (bg, "TextVersion");
		Label (bg, "TextDeveloped");
		Tag (Btn (bg, "ButtonOK", string.Empty), string.Empty);

		bg = Dialog (c, "DialogRateUs", typeof (DialogRateUs));
		// The body field is set to Body, the object that Dialog left inactive.
		bg.parent.parent.GetComponent<DialogRateUs> ().body = bg.parent.gameObject;
		Transform buttons = Make ("Buttons", bg).transform;
		Tag (Btn (buttons, "ButtonRateNow", string.Empty), "rate_now");
		Tag (Btn (buttons, "ButtonNoThanks", string.Empty), "no_thanks");

		bg = Dialog (c, "DialogNotification", typeof (DialogNotification));
		Transform panel = Make ("PanelVertical", bg).transform;
		Transform subtitle = Make ("PanelSubtitle", panel).transform;
		// The title image starts inactive, so show lists only the title text.
		Img (subtitle, "ImageTitleMessage").gameObject.SetActive (false);
		Label (subtitle, "TextTitleMessage");
		Label (panel, "TextMessage");
		buttons = Make ("Buttons2", bg).transform;
		for (int i = 0; i < 3; i++) {
			Btn (buttons, "Button" + i, string.Empty);
		}
		// Its own root object: FullBanner keeps it across scenes with DontDestroyOnLoad.
		Make ("FullBanner", null, typeof (FullBanner));
	}

	public static void GameScene ()
	{
		Transform c = Root (true);
		GameObject go = Make ("CanvasGame", c, typeof (CanvasGame), typeof (Timer), typeof (AudioSource));
		CanvasGame game = go.GetComponent<CanvasGame> ();
		Timer timer = go.GetComponent<Timer> ();
		game.audioSource = go.GetComponent<AudioSource> ();
		game.audioCorrect = Clip ("correct");
		game.audioIncorrect = Clip ("incorrect");
		Temas (game);
		game.textQuestion = Label (c, "TextQuestion");
		game.textNivell = Label (c, "TextNivell");
		game.textCorrectes = Label (c, "TextCorrectes");
		game.textInCorrectes = Label (c, "TextInCorrectes");
		// The timer runs 30 seconds per question.
		timer.timeSeconds = 30;
		timer.textTime = Label (c, "TextTime");
		timer.timeBar = Img (c, "ImageTimeBar");
		game.imageTema = Img (c, "ImageTema");
		game.ImageCircle = Img (c, "ImageCircle");
		game.textCoinsAjuda = Label (c, "TextCoinsAjuda", "20");
		Transform answers = Make ("Answers", c).transform;
		for (int i = 0; i < 4; i++) {
			int n = i;
			// ButtonAnswer1 calls buttonClick(0), and so on up to ButtonAnswer4 with 3; field
			// names use n+1, indexes use n.
			Button b = Btn (answers, "ButtonAnswer" + (n + 1), string.Empty, () => game.buttonClick (n), typeof (ButtonAnswer));
			ButtonAnswer answer = b.GetComponent<ButtonAnswer> ();
			// The empty-string label still creates the "Text" child that is looked up here.
			answer.text = b.transform.Find ("Text").GetComponent<Text> ();
			answer.colorNormal = new Color (1f, 1f, 1f, 1f);
			answer.colorCorrect = new Color (0f, 1f, 0f, 1f);
			answer.colorIncorrect = new Color (1f, 0f, 0f, 1f);
			answer.colorValidate = new Color (1f, 0.92f, 0.016f, 1f);
			answer.colorInteractable = new Color (0.5f, 0.5f, 0.5f, 1f);
			typeof (CanvasGame).GetField ("buttonAnswer" + (n + 1)).SetValue (game, answer);
		}
		// Method groups convert to UnityAction, so the listener calls the method on this
		// CanvasGame instance.
		Btn (c, "ButtonHelp50", "50/50", game.buttonClickHelp50);
		Btn (c, "ButtonNewQuestion", null, game.buttonClickNewPregunta);
		Btn (c, "ButtonReport", null, game.buttonClickReportQuestion);
		Coins (c);
		// Back always returns to MainScene; true also adds an AdmobSmall banner.
		Back (c, true);
	}

	public static void FinishGameScene ()
	{
		// false leaves out DialogDefaultColors, as this scene builds no dialogs.
		Transform c = Root (false);
		CanvasFinish finish = Make ("CanvasFinish", c, typeof (CanvasFinish)).GetComponent<CanvasFinish> ();
		Temas (finish);
		finish.imageTema = Img (c, "ImageTema");
		finish.textCompleto = Label (c, "TextCompleto");
		finish.textCorrectes = Label (c, "TextCorrectes");
		finish.textIncorreces = Label (c, "TextInCorrectes");
		finish.textExamensAprovats = Label (c, "TextExamensAprovats");
		// One label: CanvasFinish writes "+10" in textCoins and each coin counts textCoinDown down.
		finish.textCoins = finish.textCoinDown = Paquet (c, out finish.paquetCoin, out finish.coinsNewCoins);
		// The object that Boot.Setup registered under "Coin" is loaded here.
		finish.coinEffectPref = Resources.Load<GameObject> ("Coin");
		Btn (c, "ButtonLeaderBoard", null, finish.openLeaderBoard);
		Btn (c, "ButtonAchievements", null, finish.openAchivements);
		Tag (Btn (c, "ButtonShare", string.Empty, finish.sharePoints), "share");
		Btn (c, "ButtonNext", null, finish.buttonClickSiguiente);
		finish.coinsUpMeter = Coins (c);
		Back (c, true);
	}

	public static void Shop ()
	{
		Transform c = Root (false);
		GameObject go = Make ("Shop", c, typeof (Shop), typeof (RewardVideo));
		Shop shop = go.GetComponent<Shop> ();
		// Shop instantiates one copy of this object per item in Start.
		shop.buttonShopPrefab = Resources.Load<GameObject> ("ButtonShop");
		shop.rewardVideo = go.GetComponent<RewardVideo> ();
		// Grid is a child of the Shop object, and the item buttons are placed under it.
		shop.grid = Make ("Grid", go.transform);
		Coins (c);
		Back (c, false);
	}

	public static GameObject Coin ()
	{
		// No parent, so the coin is a root object that CoinsEffect and CanvasFinish clone.
		Image coin = Img (null, "Coin", typeof (CoinEffect));
		coin.sprite = Blank ("coin");
		return coin.gameObject;
	}

	public static GameObject ShopButton ()
	{
		Button b = Btn (null, "ButtonShop", null, null, typeof (buttonShop));
		buttonShop s = b.GetComponent<buttonShop> ();
		// b points back at the button itself; a null label means price and coins use their own
		// labels.
		s.b = b;
		s.textPrice = Label (b.transform, "TextPrice");
		s.textCoins = Label (b.transform, "TextCoins");
		s.image = Img (b.transform, "Image");
		s.imageCoin = Img (b.transform, "ImageCoin");
		s.imageCoin.sprite = Blank ("coin");
		s.spriteAds = Blank ("ads");
		s.spriteVip = Blank ("vip");
		s.spriteResore = Blank ("restore");
		s.spriteRewardVideo = Blank ("reward_video");
		return b.gameObject;
	}

	/// <summary>
	/// Util.showToast and DailyCoinsManager find "Toast/TextToast" and remove every object tagged Toast.
	/// </summary>
	public static GameObject Toast (string name)
	{
		GameObject root = new GameObject (name);
		// Every copy carries the Toast tag, so one removal by tag clears both the plain toast and
		// the daily one.
		root.tag = "Toast";
		Label (Img (root.transform, "Toast").transform, "TextToast");
		return root;
	}

	public static GameObject DailyToast ()
	{
		GameObject root = Toast ("CanvasToastDailyCoins");
		// The daily toast keeps the Toast layout and adds the coin packet under the same root.
		CoinsEffect effect = root.AddComponent<CoinsEffect> ();
		effect.coinEffectPref = Resources.Load<GameObject> ("Coin");
		effect.textCoinDown = Paquet (root.transform, out effect.paquetCoin, out effect.coinsNewCoins);
		return root;
	}

	private static Transform Root (bool dialogColors)
	{
		GameObject canvas = new GameObject ("Canvas");
		// Only MainScene and GameScene ask for dialog colours.
		if (dialogColors) {
			DialogDefaultColors colors = canvas.AddComponent<DialogDefaultColors> ();
			colors.colorBackgroundTransparent = new Color (0f, 0f, 0f, 0.6f);
			colors.colorBackground = new Color (1f, 1f, 1f, 1f);
			colors.colorTexts = new Color (0.2f, 0.2f, 0.2f, 1f);
			colors.colorButtons = new Color (0.13f, 0.59f, 0.95f, 1f);
			colors.colorButtonsText = new Color (1f, 1f, 1f, 1f);
		}
		return canvas.transform;
	}

	/// <summary>
	/// A dialog under the canvas: holder, inactive Body (DialogDefault, extras, Appear) and its
	/// ImageBackground, which is returned.
	/// </summary>
	private static Transform Dialog (Transform canvas, string name, Type holder, params Type[] body)
	{
		// A null holder gives the holder object no components.
		GameObject h = Make (name, canvas, holder == null ? new Type[0] : new[] { holder });
		// Body components are DialogDefault first, then the extras, then Appear: DialogAbout gives
		// DialogDefault, DialogAbout, Appear.
		GameObject b = Make ("Body", h.transform, body.Prepend (typeof (DialogDefault)).Append (typeof (Appear)).ToArray ());
		// Every dialog starts hidden until something activates its Body.
		b.SetActive (false);
		return Img (b.transform, "ImageBackground").transform;
	}

	private static GameObject Coins (Transform canvas)
	{
		// The counter starts at "0", and CoinsHelper gets this same label.
		Text t = Label (canvas, "TextCoins", "0");
		t.gameObject.AddComponent<CoinsHelper> ().TextCoins = t;
		return t.gameObject;
	}

	private static void Back (Transform canvas, bool banner)
	{
		GameObject go = Make ("Back", canvas, typeof (BackButton));
		go.GetComponent<BackButton> ().scene = "MainScene";
		if (banner) {
			go.AddComponent<AdmobSmall> ();
		}
	}

	private static Text Paquet (Transform parent, out GameObject paquet, out GameObject newCoins)
	{
		paquet = Make ("PaquetCoin", parent);
		newCoins = Make ("CoinsNewCoins", paquet.transform);
		return Label (paquet.transform, "TextCoinDown");
	}

	private static void Temas (Component c)
	{
		foreach (string t in temas) {
			// "Ciencia" fills temaCiencia with a sprite named "ciencia"; GetField finds only
			// public instance fields.
			c.GetType ().GetField ("tema" + t).SetValue (c, Blank (t.ToLower ()));
		}
	}

	private static GameObject Make (string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject (name, components);
		if (parent != null) {
			// false keeps local transform values; a null parent leaves the object at the scene
			// root.
			go.transform.SetParent (parent, false);
		}
		return go;
	}

	private static Text Label (Transform parent, string name, string text = "")
	{
		Text t = Make (name, parent, typeof (Text)).GetComponent<Text> ();
		t.text = text;
		return t;
	}

	private static Image Img (Transform parent, string name, params Type[] more)
	{
		return Make (name, parent, more.Prepend (typeof (Image)).ToArray ()).GetComponent<Image> ();
	}

	/// <summary>
	/// Button and Image, the extra components, a child "Text" unless label is null, and the OnClick listener.
	/// </summary>
	private static Button Btn (Transform parent, string name, string label, UnityAction click = null, params Type[] more)
	{
		Button b = Make (name, parent, new[] { typeof (Button), typeof (Image) }.Concat (more).ToArray ()).GetComponent<Button> ();
		// Null skips the child, while string.Empty still creates an empty "Text" child.
		if (label != null) {
			Label (b.transform, "Text", label);
		}
		if (click != null) {
			b.onClick.AddListener (click);
		}
		return b;
	}

	private static T Tag<T> (T c, string tagName) where T : Component
	{
		// The tag is added to the component's own object, and the component is returned so calls
		// can be chained.
		c.gameObject.AddComponent<TextScript> ().tagName = tagName;
		return c;
	}

	private static Sprite Blank (string name)
	{
		// The sprite is a 1×1 texture with a centred pivot; only its name tells it apart, and show
		// prints that name as <name>.
		Sprite s = Sprite.Create (new Texture2D (1, 1), new Rect (0, 0, 1, 1), new Vector2 (0.5f, 0.5f));
		s.name = name;
		return s;
	}

	private static AudioClip Clip (string name)
	{
		// The clip has one sample, one channel and 44100 Hz, and is not streamed.
		return AudioClip.Create (name, 1, 1, 44100, false);
	}
}
