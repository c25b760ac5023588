// The three scenes the scripts name, built in code as their scene files would be: named objects
// carrying the game's components, serialized fields set, buttons wired to the scripts' click
// methods, blank placeholders for art. The objects hold no logic of their own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Builder;

namespace Example
{
    /// <summary>
    /// Each scene method builds its objects, wires buttons to script methods and calls Fill over
    /// every object; Menu and Game then hide the panels that start closed.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// These are the names LoadScene takes; Program starts with Menu.
        /// </summary>
        public static void Register()
        {
            Engine.RegisterScene("Menu", Menu);
            Engine.RegisterScene("Game", Game);
            Engine.RegisterScene("Teach", Teach);
        }

        /// <summary>The caption table, shipped beside the build.</summary>
        static TextAsset LanguageTable()
        {
            // Read from the Resources folder beside the executable, so a missing file makes
            // File.ReadAllText throw while the scene is built.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Language.csv");
            return new TextAsset(File.ReadAllText(file)) { name = "Language" };
        }

        /// <summary>The objects every scene starts with; the kept ones remove their own copies.</summary>
        static Transform Common()
        {
            // TextCenter receives the table through its m_LanguageCSVFile field and is the first
            // object each scene makes.
            Set(Add<TextCenter>("TextCenter"), "m_LanguageCSVFile", LanguageTable());
            Obj("AdsManager", null, typeof(MyAdsManager));
            Obj("UmengManager", null, typeof(MyUmengManager));
            Obj("GoogleAnalytics", null, typeof(MyGoogleAnalytics), typeof(GoogleAnalyticsV4));
            Obj("SDKInit", null, typeof(SDKInit));
            Obj("AndroidEscape", null, typeof(AndroidEscape));
            Obj("ClickSound", null, typeof(ClickSound), typeof(AudioSource));
            Obj("AudioManager", null, typeof(AudioManager));
            // The camera stands 10 above the field and 3 along z, and turned 90 degrees about x it
            // looks straight down on the play field.
            GameObject camera = Obj("Main Camera", null, new Vector3(0, 10, 3), typeof(Camera));
            // Playfield finds this camera by its tag, so Common must run before it.
            camera.tag = "MainCamera";
            camera.transform.rotation = Quaternion.Euler(90, 0, 0);
            // The canvas is a RectTransform, so Obj makes every plain object placed under it a UI
            // object.
            return Obj("Canvas", null, typeof(RectTransform)).transform;
        }

        static void Menu()
        {
            Transform canvas = Common();
            GameObject logo = Obj("Logo", canvas);
            Label("LogoText", logo.transform, "NortaLix");
            Transform menu = Obj("Menu", canvas).transform;

            Obj("CoinCount", menu, typeof(Text), typeof(CoinShow));
            // MenuStart holds the script that the start, teach and mode buttons call, and its
            // AudioSource gets a blank clip from Fill.
            MenuStartButton start = Obj("MenuStart", menu, typeof(MenuStartButton), typeof(AudioSource)).GetComponent<MenuStartButton>();
            Button("StartButton", menu, start.Click);
            Button("TeachButton", menu, start.ToTeach);
            StartButtonMode modes = Add<StartButtonMode>("StartButtonMode", menu);
            Set(modes, "m_ProModeButton", Button("ProModeButton", menu, start.ProModeClick).gameObject);
            Set(modes, "m_NewModeButton", Button("NewModeButton", menu, start.NewModeClick).gameObject);
            // The unlock marks are plain objects; their captions, added further down, find them by
            // name.
            Set(modes, "m_UnlockProModeButton", Obj("UnlockProMode", menu));
            Set(modes, "m_UnlockNewModeButton", Obj("UnlockDeadMode", menu));

            // Options
            OptionUi option = Add<OptionUi>("OptionUi", menu);
            Button("OptionButton", menu, option.OptionButtonClick);
            GameObject panel = Obj("OptionPanel", menu);
            // The panel is given to m_OptionPanelRoot here, so Fill finds the field set and makes
            // no root of its own.
            Set(option, "m_OptionPanelRoot", panel);
            Button("CloseOptionButton", panel.transform, option.CloseButtonClick);
            Button("RestorePurchasesButton", panel.transform, option.RestorePurchasesClick);
            Button("RateUsButton", panel.transform, option.RateUsClick);
            Button("ContactUsButton", panel.transform, option.ContactUs);
            Set(option, "m_ContactUsRoot", Obj("ContactUs", panel.transform));
            // The contact form's close button goes under the object just stored in
            // m_ContactUsRoot, read back through Get.
            Button("CloseContactUsButton", ((GameObject)Get(option, "m_ContactUsRoot")).transform, option.HideContactUs);
            // The button calls Click on a separate Sound object that carries VoiceSwitch.
            Button("SoundButton", panel.transform, Obj("Sound", panel.transform, typeof(VoiceSwitch)).GetComponent<VoiceSwitch>().Click);
            TempBGMSwitch music = Obj("Music", panel.transform, typeof(TempBGMSwitch)).GetComponent<TempBGMSwitch>();
            Button("MusicButton", panel.transform, music.Click);
            foreach (string style in new[] { "m_Gunnc", "m_Style1", "m_Style2" })
            {
                // Three music objects go to the scene root, named Gunnc, Style1 and Style2 once m_
                // is cut. Only Gunnc starts enabled and active, and each goes into the music
                // switch's field of that name.
                GameObject bgm = Obj(style.Substring(2), null, typeof(BGMManager));
                bgm.GetComponent<BGMManager>().enabled = bgm.name == "Gunnc";
                bgm.SetActive(bgm.name == "Gunnc");
                Set(music, style, bgm);
            }
            Obj("LanguageShow", panel.transform, typeof(Text), typeof(LanguageShowButton));
            Button("LanguageButton", panel.transform, option.ShowLanguagePanel);
            // RestoredPanel also sets the option script's three purchases-restored fields.
            GameObject restored = RestoredPanel(option, menu, "PurchasesRestored", option.ClosePurchasesRestoredPanel);
            LanguagePanel languages = Add<LanguagePanel>("LanguagePanel", menu);
            Set(option, "m_LanguagePanel", languages.gameObject);
            foreach (SystemLanguage l in new[] { SystemLanguage.English, SystemLanguage.ChineseSimplified, SystemLanguage.ChineseTraditional, SystemLanguage.Japanese, SystemLanguage.French, SystemLanguage.German, SystemLanguage.Italian, SystemLanguage.Korean, SystemLanguage.Portuguese, SystemLanguage.Russian, SystemLanguage.Spanish })
                Button("Language" + l, languages.transform, () => languages.LanguageButtonClick((int)l));
            // Button names start with Language, eight letters, so Substring(8) leaves the language
            // name as the caption: LanguageFrench gives French. Each label is called Text.
            languages.m_ButtonText = languages.GetComponentsInChildren<Button>(true).Select(b => Label("Text", b.transform, b.name.Substring(8))).ToArray();

            // Sign-in and leaderboard
            GameObject login = Obj("LoginRow", menu);
            Button("LoginButton", login.transform, Obj("Login", login.transform, typeof(GooglePlayLoginButton)).GetComponent<GooglePlayLoginButton>().Click);

            // Captions, each under what it labels
            MenuLanguageSet captions = Add<MenuLanguageSet>("MenuLanguageSet", menu);
            // Captions with nothing visible to sit on go under this holder, which is hidden at the
            // end.
            GameObject unshown = Obj("UnshownCaptions", captions.transform);
            // Each pair names a caption field and the object its label goes under, and the label
            // is named after the field minus m_. First takes the first object by that name and
            // throws if there is none, so every target must already exist.
            foreach (string[] c in new[] { new[] { "m_Option", "OptionButton" }, new[] { "m_Sound", "SoundButton" }, new[] { "m_RestorePurchases", "RestorePurchasesButton" },
                new[] { "m_RateUs", "RateUsButton" }, new[] { "m_ConfigLanguageText", "LanguageButton" }, new[] { "m_LanguagePanelText", "LanguagePanel" },
                new[] { "m_ProModeText", "ProModeButton" }, new[] { "m_DeadModeText", "NewModeButton" }, new[] { "m_UnlockProModeText", "UnlockProMode" },
                new[] { "m_UnlockDeadModeText", "UnlockDeadMode" }, new[] { "m_AgainExitText", "UnshownCaptions" }, new[] { "m_MoreGamesText", "UnshownCaptions" },
                new[] { "m_LoginText", "LoginButton" } })
                Set(captions, c[0], Label(c[0].Substring(2), Engine.AllObjects.First(o => o.name == c[1]).transform));
            // This caption is the text RestoredPanel made, read back from the option script.
            Set(captions, "m_PurchasesRestored", ((GameObject)Get(option, "m_PurchasesRestoredPanelText")).GetComponent<Text>());

            // The demo bullets fired behind the menu, once the logo has shown
            Guns(null);
            MenuBulletManager bullets = Add<MenuBulletManager>("MenuBulletManager");
            bullets.logoObject = logo;
            bullets.menuObject = menu.gameObject;
            Components(canvas);

            // Fill runs once every object exists, so its search for an existing component of a
            // field's type covers the whole scene.
            Fill(Engine.AllObjects.ToArray());
            // The options, the restored panel, the languages, the contact form and the unshown
            // captions start hidden, after they have been filled.
            foreach (GameObject g in new[] { panel, restored, languages.gameObject, (GameObject)Get(option, "m_ContactUsRoot"), unshown }) g.SetActive(false);
        }

        /// <summary>The reusable components, each run by its test script.</summary>
        static void Components(Transform canvas)
        {
            // Most of these objects hang under a root called Components; the shake button and
            // BMFont go under the canvas.
            Transform root = Obj("Components", null).transform;
            CameraFollowTest follow = Add<CameraFollowTest>("CameraFollowTest", root);
            // Set returns the CameraFollow it was given, so the follow camera is made, capped at a
            // maximum move speed of 2 and assigned in one line.
            follow.cameraFollow = Set(Add<CameraFollow>("FollowCamera", root), "m_MaxMoveSpeed", 2f);
            follow.origin = Obj("FollowOrigin", root).transform;
            // The focus sits at (3, 4, 0) and the origin at zero.
            follow.focus = Obj("FollowFocus", root, new Vector3(3, 4, 0)).transform;
            CameraShakeTest shake = Add<CameraShakeTest>("CameraShakeTest", root);
            shake.cs = Add<CameraShake>("ShakenCamera", root);
            shake.width = 0.1f;
            shake.timeLength = 1f;
            // The shake button calls the test script, which holds the width 0.1 and length 1 just
            // set.
            Button("ShakeButton", canvas, shake.Shake);
            TanKate wheel = Add<TanKate>("Wheel", root);
            Set(wheel, "m_ChildTrans", Obj("WheelChild", wheel.transform).transform);
            ScrollUpDown scroll = Add<ScrollUpDown>("WheelScroll", root);
            // The two corner marks span 640 across and 1136 up, from (0, 1136) at the top left to
            // (640, 0) at the bottom right.
            Set(scroll, "_m_RectLT", Obj("WheelAreaLT", root, new Vector3(0, 1136, 0)).transform);
            Set(scroll, "_m_RectRB", Obj("WheelAreaRB", root, new Vector3(640, 0, 0)).transform);
            // Nested Set calls give ScrollTest both the wheel and its scroll area.
            Set(Set(Add<ScrollTest>("ScrollTest", root), "m_TanKate", wheel), "m_Scroll", scroll);
            // Four more wheels, each with a child object as its m_ChildTrans, go into
            // TanKateTset's array.
            TanKate[] spinning = Enumerable.Range(0, 4).Select(i => Add<TanKate>("SpinningTanKate" + i, root)).ToArray();
            foreach (TanKate t in spinning) Set(t, "m_ChildTrans", Obj("Child", t.transform).transform);
            Set(Add<TanKateTset>("TanKateTset", root), "m_TanKateArray", spinning);
            BMFont font = Add<BMFont>("BMFont", canvas);
            // BMFont is filled at once rather than by the scene's closing Fill, so its fields are
            // set when SetValue(123) runs.
            Fill(font.gameObject);
            font.SetValue(123);
            Replayer.Init();
        }

        static void Game()
        {
            Transform canvas = Common();
            GameProcess process = Playfield(typeof(GameProcess), typeof(MonsterRoutineManager), 1.1f);
            Obj("KeyboardInput", null, typeof(KeyboardInput));
            // The touch input sits on the canvas with its two slide step marks.
            Slides(Obj("PhoneScreenInput", canvas, typeof(PhoneScreenInput)).GetComponent<PhoneScreenInput>());
            Obj("TurnBackPause", null, typeof(TurnBackPause));
            Obj("GamerRobot", null, typeof(GamerRobot));
            Obj("GameStartTutorial", null, typeof(GameStartTutorial));
            Fingers(canvas);

            // Round screens
            RoundScreens(process, canvas);
            Add<ScoreRage>("ScoreRage", canvas);
            Obj("GameText", canvas, typeof(Text), typeof(Outline), typeof(Shadow), typeof(GameText));

            ContinueCanvas cont = Obj("ContinueCanvas", canvas, typeof(ContinueCanvas)).GetComponent<ContinueCanvas>();
            Transform contPanel = Obj("ContinuePanel", cont.transform, typeof(RectTransform)).transform;
            Set(cont, "m_ContinueTrans", contPanel);
            // The coin continue button is stored as its Transform, and the price label goes under
            // it by reading that field back with Get.
            Set(cont, "m_CoinContinueButton", Button("OneUPButton", contPanel, cont.OneUPClick).transform);
            Set(cont, "m_CoinContinueText", Label("OneUPPrice", Get(cont, "m_CoinContinueButton") as Transform));
            Set(cont, "m_ADContinueButton", Button("ADContinueButton", contPanel, cont.ADClick).transform);
            Button("CloseContinueButton", contPanel, cont.CloseButtonClick);
            Set(cont, "m_ContinueTitleText", Label("ContinueTitle", contPanel));
            // CoinRebornButton joins the coin continue button's object; its m_ToIapButton is set
            // further down, once the shop script exists.
            CoinRebornButton coinReborn = ((Transform)Get(cont, "m_CoinContinueButton")).gameObject.AddComponent<CoinRebornButton>();

            ResetButton reset = Obj("ResetButtons", canvas, typeof(ResetButton)).GetComponent<ResetButton>();
            // The reset, menu, share and more-games buttons go under ResetRoot, which is the
            // script's m_ChildRoot and starts hidden.
            Transform resetRoot = Obj("ResetRoot", reset.transform).transform;
            Set(reset, "m_ChildRoot", resetRoot.gameObject);
            Button("ResetButton", resetRoot, reset.Reset);
            Button("ToMenuButton", resetRoot, reset.ToMenu);
            // The share button's transform is kept so the +200 coin hint can be placed under it.
            Transform shareButton = Button("ShareButton", resetRoot, reset.Share).transform;
            Set(reset, "m_MoreGamesButton", Button("MoreGamesButton", resetRoot, reset.ShowMoreGames).gameObject);
            Set(reset, "m_NativeShare", Add<NativeShare>("NativeShare"));
            // GameOverBGManager is given its Image here; otherwise its NEEDS entry would make Fill
            // add one.
            Set(process, "m_GameOverBG", Obj("GameOverBG", canvas, typeof(Image), typeof(GameOverBGManager)).GetComponent<GameOverBGManager>());
            ProModePanel unlock = Obj("ProModePanel", canvas, typeof(ProModePanel)).GetComponent<ProModePanel>();
            Set(unlock, "m_MaskRoot", Obj("UnlockMask", unlock.transform));
            Set(unlock, "m_PanelText", Label("UnlockText", ((GameObject)Get(unlock, "m_MaskRoot")).transform));
            // The unlock text and the OK button go under the mask root, which starts hidden.
            Button("UnlockOkButton", ((GameObject)Get(unlock, "m_MaskRoot")).transform, unlock.HideMask);
            Obj("DuanZiAtTop", canvas, typeof(DuanZiAtTop));
            Obj("ScreenShootCanvas", canvas, typeof(ScreenShootCanvas));
            Obj("ScreenShootManager", null, typeof(Camera), typeof(ScreenShootManager));
            // The dim behind the share panel sits outside it, so it fades out after the panel has closed.
            GameObject dim = Obj("SharePanelDim", canvas, typeof(Image), typeof(SharePanelBackground));
            dim.GetComponent<Image>().enabled = false;
            SharePanel share = Obj("SharePanel", canvas, typeof(Image), typeof(SharePanel)).GetComponent<SharePanel>();
            Set(share, "m_Background", dim.GetComponent<SharePanelBackground>());
            Button("SharePanelShareButton", share.transform, share.Share);
            Button("SharePanelCloseButton", share.transform, share.Hide);
            Set(share, "m_InputField", Add<InputField>("ShareMessage", share.transform));
            GameObject shareCoins = Obj("ShareCoinsHint", shareButton, typeof(Text), typeof(FirstShareCoins));
            shareCoins.GetComponent<Text>().text = "+200";
            // The hint object is both the FirstShareCoins carrier and the share panel's coin text
            // on the share button.
            Set(share, "m_CoinTextOnShareButton", shareCoins);

            // Skins
            BulletSelectButton select = Obj("BulletSelect", canvas, typeof(BulletSelectButton)).GetComponent<BulletSelectButton>();
            Button("BulletSelectButton", select.transform, select.Click);
            GameObject selectPanel = Obj("BulletSelectPanel", canvas);
            Set(select, "m_BulletSelectPanel", selectPanel);
            UnitSelect units = Obj("UnitSelect", selectPanel.transform, typeof(UnitSelect)).GetComponent<UnitSelect>();
            // m_UnitCount is one more than the bullet count: the loop below makes units with
            // indices -1 up to the count minus one, so a count of 4 would give units -1 to 3, five
            // in all.
            Set(units, "m_UnitCount", SoomlaMarketTools.BulletCount + 1);
            Set(units, "m_ScrollRect", Add<ScrollRect>("BulletScroll", selectPanel.transform));
            for (int i = -1; i < SoomlaMarketTools.BulletCount; i++)
                Set(Set(Add<ScrollUnit>("Unit" + i, units.transform), "m_MyIndex", i), "m_UnitSelect", units);
            // The button is made unwired because the script it calls is added to its own object
            // afterwards.
            Button confirmButton = Button("ConfirmButton", selectPanel.transform, null);
            BulletConfirmButtom confirm = confirmButton.gameObject.AddComponent<BulletConfirmButtom>();
            confirmButton.onClick.AddListener(confirm.Click);
            Set(confirm, "m_BulletSelectPanel", selectPanel);
            Set(confirm, "m_BuyImage", Label("BuyWithCoinsPrice", confirmButton.transform).gameObject);
            Set(confirm, "m_BulletNameText", Label("BulletName", selectPanel.transform));
            Set(confirm, "m_BuyWithMoneyButton", Button("BuyWithMoneyButton", selectPanel.transform, confirm.BuyWithMoneyButtonClick).gameObject);
            Set(confirm, "m_BuyWithMoneyButtonText", Label("BuyWithMoneyPrice", ((GameObject)Get(confirm, "m_BuyWithMoneyButton")).transform));
            // The units object sits under the panel, on the canvas, so it has the RectTransform
            // this field takes.
            Set(Set(selectPanel.AddComponent<BulletSelectLanguageSet>(), "m_NameText", ((Text)Get(confirm, "m_BulletNameText")).gameObject), "m_UnitRectTrans", units.GetComponent<RectTransform>());
            BulletSelectTurnBack back = selectPanel.AddComponent<BulletSelectTurnBack>();
            Set(back, "m_BulletSelect", selectPanel);
            Button("BulletSelectTurnBackButton", selectPanel.transform, back.Click);

            // Coin shop and purchases
            BuyPanelButton buy = Obj("BuyPanelButton", canvas, typeof(BuyPanelButton)).GetComponent<BuyPanelButton>();
            Set(buy, "m_BuyButton", Button("BuyCoinButton", buy.transform, buy.BuyCoinPanelClick).gameObject);
            GameObject buyPanel = Obj("BuyPanel", canvas);
            Set(buy, "m_BuyPanel", buyPanel);
            Button("CloseBuyPanelButton", buyPanel.transform, buy.CloseBuyPanelButtonClick);
            // The continue panel's shop button calls the same method as the shop's own coin
            // button.
            Set(coinReborn, "m_ToIapButton", Button("ToIapButton", contPanel, buy.BuyCoinPanelClick).gameObject);
            BuyUI shop = Obj("BuyUI", buyPanel.transform, typeof(BuyUI)).GetComponent<BuyUI>();
            Button("Buy1Button", buyPanel.transform, shop.Button_1_Click);
            Button("Buy2Button", buyPanel.transform, shop.Button_2_Click);
            Button("Buy4Button", buyPanel.transform, shop.Button_4_Click);
            Button("Buy8Button", buyPanel.transform, shop.Button_8_Click);
            Image removeAds = Button("RemoveAdsButton", buyPanel.transform, shop.RemoveIntersitialAdsButtonClick).GetComponent<Image>();
            Set(shop, "m_InterstitialBottom", removeAds);
            GameObject adCoins = Button("ADCoinsButton", buyPanel.transform, shop.ShowADClick).gameObject;
            // Price1, Price2, Price4, Price8 and Price100 each get index i and share the
            // remove-ads button's image.
            foreach (int i in new[] { 1, 2, 4, 8, 100 })
                Set(Set(Obj("Price" + i, buyPanel.transform, typeof(Text), typeof(BuyPanelPriceShow)).GetComponent<BuyPanelPriceShow>(), "m_Index", i), "m_InterstitialBottom", removeAds);
            // Find searches only the buy panel's direct children, so Price100 must stay directly
            // under it.
            Set(shop, "m_RemoveInterstitial", buyPanel.transform.Find("Price100").GetComponent<Text>());
            Obj("CoinCount", canvas, typeof(Text), typeof(CoinShow));
            GameScenePurchasesRestore restore = Obj("GameScenePurchasesRestore", canvas, typeof(GameScenePurchasesRestore)).GetComponent<GameScenePurchasesRestore>();
            Button restoreButton = Button("GameRestoreButton", buyPanel.transform, restore.RestorePurchasesClick);
            // The game's restore script gets its own panel, GameRestoredPanel, filled into the
            // same three fields.
            GameObject restored = RestoredPanel(restore, canvas, "GameRestored", restore.ClosePurchasesRestoredPanel);
            // The gift button is handed the ad coins button made above.
            Obj("EntryGiftButton", canvas, typeof(EntryGiftButton)).GetComponent<EntryGiftButton>().m_ADCoins = adCoins;

            // After a round
            RandomToyPanel toy = Obj("RandomToyPanel", canvas, typeof(RandomToyPanel)).GetComponent<RandomToyPanel>();
            Transform offer = Obj("ToyOffer", toy.transform).transform;
            // The toy offer is the panel's m_Root and starts hidden.
            Set(toy, "m_Root", offer.gameObject);
            Button buyToy = Button("BuyToyButton", offer, toy.BuyTheToyClick);
            Button("CloseToyButton", offer, toy.CloseButtonClick);
            GameLanguageSet captions = Add<GameLanguageSet>("GameLanguageSet", canvas);
            // The shop captions sit under the buttons they label; the store caption goes on the
            // object read back from m_BuyButton.
            Set(captions, "m_Store", Label("Store", ((GameObject)Get(buy, "m_BuyButton")).transform));
            Set(captions, "m_GetANewToy", Label("GetANewToy", buyToy.transform));
            Set(captions, "m_RestorePurchases", Label("RestorePurchases", restoreButton.transform));
            TimeGiftUI gift = Obj("TimeGiftUI", canvas, typeof(TimeGiftUI)).GetComponent<TimeGiftUI>();
            Set(gift, "m_LeftTimeShowAnim", Obj("LeftTime", gift.transform, typeof(LeftToRightShow)).GetComponent<LeftToRightShow>());
            // The left-time text goes under the animated left-time object, reached through the
            // field just set.
            Set(gift, "m_LeftTimeText", Label("LeftTimeText", ((Component)Get(gift, "m_LeftTimeShowAnim")).transform));
            Set(gift, "m_FreeGiftAnim", Obj("FreeGiftBanner", gift.transform, typeof(LeftToRightShow)).GetComponent<LeftToRightShow>());
            Transform banner = ((Component)Get(gift, "m_FreeGiftAnim")).transform;
            Set(gift, "m_FreeGift", Label("FreeGift", banner));
            // The free gift button is made inside the banner, and its caption goes under the
            // button.
            Set(gift, "m_FreeGiftButtonText", Label("FreeGiftButtonText", Button("FreeGiftButton", banner, gift.FreeGiftButtonClick).transform));
            DoubleCoins doubleCoins = Obj("DoubleCoins", canvas, typeof(DoubleCoins)).GetComponent<DoubleCoins>();
            Set(doubleCoins, "m_Root", Obj("DoubleCoinsPanel", doubleCoins.transform));
            // Both double-coins buttons go under the panel stored in m_Root.
            Button("DoubleCoinsADButton", ((GameObject)Get(doubleCoins, "m_Root")).transform, doubleCoins.ShowADClick);
            Button("CloseDoubleCoinsButton", ((GameObject)Get(doubleCoins, "m_Root")).transform, doubleCoins.CloseButtonClick);
            ToyPanelUI toyPanel = Obj("ToyPanelUI", canvas, typeof(ToyPanelUI)).GetComponent<ToyPanelUI>();
            Obj("ToyPanelContent", toyPanel.transform);
            Set(toyPanel, "m_ToyClickButton", Button("ToyButton", toyPanel.transform, toyPanel.ToyClick));
            Set(toyPanel, "m_GoButton", Button("ChangeCardButton", toyPanel.transform, toyPanel.ChangeCardClick).gameObject);
            Obj("ToyTutorialUI", canvas, typeof(ToyTutorialUI));

            // Rules, recording, leaderboard
            TutorialPanelButton rules = Obj("TutorialPanelButton", canvas, typeof(TutorialPanelButton)).GetComponent<TutorialPanelButton>();
            Set(rules, "m_Root", Obj("TutorialButtonRoot", rules.transform));
            Button("TutorialButton", ((GameObject)Get(rules, "m_Root")).transform, rules.Click);
            TutorialCanvas rulesCanvas = Obj("TutorialCanvas", canvas, typeof(TutorialCanvas)).GetComponent<TutorialCanvas>();
            Set(rulesCanvas, "m_TutorialRoot", Obj("TutorialRoot", rulesCanvas.transform));
            // Six rule texts, Rule0 to Rule5, all go under the tutorial root.
            Set(rulesCanvas, "m_TextArray", Enumerable.Range(0, 6).Select(i => Label("Rule" + i, ((GameObject)Get(rulesCanvas, "m_TutorialRoot")).transform)).ToArray());
            Button("CloseTutorialButton", ((GameObject)Get(rulesCanvas, "m_TutorialRoot")).transform, rulesCanvas.CloseButtonClick);
            EverplayUI rec = Obj("EverplayUI", canvas, typeof(EverplayUI)).GetComponent<EverplayUI>();
            Toggle toggle = Add<Toggle>("RecordToggle", rec.transform);
            // The toggle reports its value changes to the recording script, which also keeps the
            // toggle.
            toggle.onValueChanged.AddListener(rec.OnToggleValueChanged);
            Set(rec, "m_Toggle", toggle);
            RECTutorial recHint = Obj("RECTutorial", canvas, typeof(RECTutorial)).GetComponent<RECTutorial>();
            Set(recHint, "m_RecTutorialObject", Obj("RecTutorialObject", recHint.transform));
            Set(recHint, "m_TutorialText", Label("RecTutorialText", ((GameObject)Get(recHint, "m_RecTutorialObject")).transform));
            Obj("MyEveryplayHudCamera", null, typeof(Camera), typeof(MyEveryplayHudCamera));
            // The button is made unwired so that the script it calls can be added to its object
            // first.
            Button boardButton = Button("LeaderboardButton", canvas, null);
            GameCenterScoreButton board = boardButton.gameObject.AddComponent<GameCenterScoreButton>();
            boardButton.onClick.AddListener(board.Click);

            Fill(Engine.AllObjects.ToArray());
            // The panels that start closed are hidden only after Fill has run over them.
            foreach (GameObject g in new[] { selectPanel, buyPanel, restored, resetRoot.gameObject, (GameObject)Get(rules, "m_Root"), (GameObject)Get(recHint, "m_RecTutorialObject"), (GameObject)Get(unlock, "m_MaskRoot"), (GameObject)Get(rulesCanvas, "m_TutorialRoot"), offer.gameObject }) g.SetActive(false);
        }

        static void Teach()
        {
            Transform canvas = Common();
            // Playfield creates the process from the type given, so the cast holds; 3.3 sets where
            // the tutorial's line end lies.
            TeachGameProcess process = (TeachGameProcess)Playfield(typeof(TeachGameProcess), typeof(TeachMonsterRoutineManager), 3.3f);
            Slides(Obj("TeachInputCenter", canvas, typeof(TeachInputCenter)).GetComponent<TeachInputCenter>());
            Obj("TeachKeyboardInput", null, typeof(TeachKeyboardInput));
            Fingers(canvas);
            Set(Obj("TeachText", canvas, typeof(TeachText)).GetComponent<TeachText>(), "m_Text", Label("TeachCaption", canvas));
            TeachLessonChange lessons = Obj("TeachLessonChange", canvas, typeof(TeachLessonChange)).GetComponent<TeachLessonChange>();
            Set(lessons, "m_Magier", Obj("Magier", canvas, typeof(Image), typeof(MagierManager)).GetComponent<MagierManager>());
            // The lesson arrows are buttons stored as objects and wired to the lesson script.
            Set(lessons, "m_RightArrow", Button("NextLessonButton", canvas, lessons.NextLesson).gameObject);
            Set(lessons, "m_LeftArrow", Button("PreLessonButton", canvas, lessons.PreLesson).gameObject);
            RoundScreens(process, canvas);
            ResetButton reset = Obj("ResetButtons", canvas, typeof(ResetButton)).GetComponent<ResetButton>();
            // Only NativeShare is set here, and Fill makes the rest; m_ChildRoot, a GameObject
            // field ending in Root, would then be made first, hidden, and hold what is made after
            // it, if it is serialized.
            Set(reset, "m_NativeShare", Add<NativeShare>("NativeShare"));
            // Nothing is hidden after this Fill; the pause menu and the finger hints were hidden
            // as they were made.
            Fill(Engine.AllObjects.ToArray());
        }

        /// <summary>The pause button and menu (hidden), the score, the top score, the score level, the combo number and the
        /// game-over panel.</summary>
        static void RoundScreens(GameProcess process, Transform canvas)
        {
            // The pause button goes into the process's m_PauseButton and calls its GamePause.
            Set(process, "m_PauseButton", Button("PauseButton", canvas, process.GamePause).gameObject);
            GameObject pause = Obj("PauseMenu", canvas, typeof(PauseMenu));
            Set(process, "m_PauseMenu", pause);
            Button("ResumeButton", pause.transform, pause.GetComponent<PauseMenu>().Resume);
            Button("PauseToMenuButton", pause.transform, pause.GetComponent<PauseMenu>().ToMenu);
            // The pause menu is hidden at once rather than at the scene's end.
            pause.SetActive(false);
            Set(Obj("ScoreShow", canvas, typeof(ScoreShow)).GetComponent<ScoreShow>(), "m_Text", Label("Score", canvas));
            Set(Obj("TopScore", canvas, typeof(TopScore)).GetComponent<TopScore>(), "m_Text", Label("TopScoreText", canvas));
            Obj("GameOverPanelBotton", canvas, typeof(GameOverPanelBotton));
            PowerDataShow level = Add<PowerDataShow>("PowerDataShow", canvas);
            Set(level, "m_Text", Label("ScoreLevel", level.transform));
            ComboTimesUI combo = Set(Add<ComboTimesUI>("ComboTimesUI", canvas), "m_CanvasTrans", canvas);
            // Set returns the ComboText, which now carries six colours.
            ComboText comboText = Set(Add<ComboText>("ComboText", combo.transform), "colorArray", new[] { Color.white, Color.yellow, Color.green, Color.blue, Color.red, Color.gray });
            // Substring(6) cuts m_Text, so the labels are Combo, ComboShadow and ComboMask.
            foreach (string f in new[] { "m_Text", "m_TextShadow", "m_TextMask" }) Set(comboText, f, Label("Combo" + f.Substring(6), comboText.transform));
            Set(combo, "m_ComboText", comboText);
        }

        /// <summary>The panel that answers a restore of purchases: a wait text, then the answer.</summary>
        static GameObject RestoredPanel(Component owner, Transform parent, string name, UnityEngine.Events.UnityAction close)
        {
            GameObject panel = Obj(name + "Panel", parent);
            // The owner must declare all three fields, or Set throws MissingFieldException.
            Set(owner, "m_PurchasesRestoredPanelRoot", panel);
            // With the name PurchasesRestored the objects are PurchasesRestoredPanel,
            // PurchasesRestoredText and ClosePurchasesRestoredButton.
            Set(owner, "m_PurchasesRestoredPanelText", Label(name + "Text", panel.transform).gameObject);
            Set(owner, "m_PurchasesRestoredPanelWait", Obj("Wait", panel.transform, typeof(Text), typeof(WaitText)));
            Button("Close" + name + "Button", panel.transform, close);
            return panel;
        }

        /// <summary>The two marks a slide step apart: 100 screen points.</summary>
        static void Slides(Component input)
        {
            // Both marks are children of the input, so moving it moves the step too.
            Set(input, "m_IntervalBottom", Obj("SlideStepBottom", input.transform, Vector3.zero, typeof(RectTransform)).transform);
            Set(input, "m_IntervalTop", Obj("SlideStepTop", input.transform, new Vector3(0, 100, 0), typeof(RectTransform)).transform);
        }

        /// <summary>The finger hint: a tapping and a sliding finger over each lane.</summary>
        static void Fingers(Transform canvas)
        {
            YourFinger finger = Add<YourFinger>("YourFinger", canvas);
            // Four tap hints and four slide hints, one per lane, each a label stored as its
            // GameObject.
            Set(finger, "m_TouchFingers", Enumerable.Range(0, 4).Select(i => Label("TapFinger" + i, finger.transform, "tap here")).Select(t => t.gameObject).ToArray());
            Set(finger, "m_SlideFingers", Enumerable.Range(0, 4).Select(i => Label("SlideFinger" + i, finger.transform, "slide up here")).Select(t => t.gameObject).ToArray());
            // Enumerating a Transform gives its direct children, so all eight hints start hidden.
            foreach (Transform t in finger.transform) t.gameObject.SetActive(false);
        }

        /// <summary>
        /// The play field's row count; the process's start offset and the first spawn index are one
        /// more.
        /// </summary>
        const int LINES = 20;

        /// <summary>
        /// The play field, seen from above: guns at z 0 fire along +z into four lanes; the rows of
        /// four boxes ride on the bottom, which the speed manager drives towards the top wall; the
        /// wall moves between z 4 and z 2.2; the death line lies across the lanes at z 1.2, and the
        /// line end (where passed rows are recycled) at lineEndZ: just behind the death line in the
        /// game, just behind the wall in the tutorial, which has no death line. The scene's rows start
        /// empty, with indices 1 to 20, and get their boxes as they pass the line end.
        /// </summary>
        static GameProcess Playfield(Type processType, Type routineType, float lineEndZ)
        {
            // The process is created from processType, which must derive from GameProcess for the
            // cast to hold.
            GameProcess process = (GameProcess)Obj("GameProcess", null, processType).GetComponent(processType);
            // The offset is 21, one past the highest row index.
            Set(process, "m_StartYOffset", LINES + 1);
            Obj("MonsterRoutineManager", null, routineType);
            foreach (Type t in new[] { typeof(ComboData), typeof(PowerData), typeof(MaterialCenter), typeof(CameraShakeBridge),
                typeof(CameraDistortion), typeof(LightColor), typeof(PowerReleaseCoinRage), typeof(PowerfulAttackLinePool), typeof(PowerNodePool),
                typeof(PowerNodeBoomPool), typeof(PowerReleaseCoinRagePool), typeof(BGMManager), typeof(GroundManager), typeof(PowerUp) })
                Obj(t.Name, null, t);
            GameObject camera = GameObject.FindWithTag("MainCamera");
            camera.AddComponent<RenderTextureX>();
            camera.AddComponent<CameraShake>();
            // The camera Common made and tagged receives the three camera effect scripts.
            camera.AddComponent<CameraEffectMagicMirror>();

            BottomSpeedManager speed = Add<BottomSpeedManager>("BottomSpeedManager");
            Set(speed, "m_MinSpeed", -0.15f); Set(speed, "m_MaxSpeed", -0.5f);
            Set(speed, "m_NewModeMinSpeed", -0.3f); Set(speed, "m_NewModeMaxSpeed", -0.8f);
            Set(speed, "m_GrowTime", 60f); Set(speed, "m_SlowGrowTime", 120f); Set(speed, "m_ScrollSpeed", -1.5f);

            // The wall object carries the wall, its position manager and its ray check, and starts
            // at z 4, its top mark.
            GameObject wall = Obj("TopWall", null, new Vector3(0, 0, 4), typeof(TopWall), typeof(TopPosManager), typeof(TopPosRayCheck));
            TopPosManager top = wall.GetComponent<TopPosManager>();
            Set(top, "m_Top", Obj("WallTop", null, new Vector3(0, 0, 4)).transform);
            Set(top, "m_Bottom", Obj("WallBottom", null, new Vector3(0, 0, 2.2f)).transform);
            TopPosRayCheck check = wall.GetComponent<TopPosRayCheck>();
            // Two rays cross the lanes from x -1 to 1, at local z 0.02 and -0.1 relative to the
            // wall, so they move with it.
            Set(check, "m_RayFrom", new[] { Obj("RayFrom0", wall.transform, new Vector3(-1, 0, 0.02f)).transform, Obj("RayFrom1", wall.transform, new Vector3(-1, 0, -0.1f)).transform });
            Set(check, "m_RayTo", new[] { Obj("RayTo0", wall.transform, new Vector3(1, 0, 0.02f)).transform, Obj("RayTo1", wall.transform, new Vector3(1, 0, -0.1f)).transform });
            DeathLine death = Add<DeathLine>("DeathLine");
            Set(death, "m_From", Obj("DeathFrom", null, new Vector3(-1, 0, 1.2f)).transform);
            Set(death, "m_To", Obj("DeathTo", null, new Vector3(1, 0, 1.2f)).transform);
            // The line end is a trigger 4 wide and 0.1 deep across all lanes, on the LineEnd
            // layer.
            GameObject lineEnd = Obj("LineEnd", null, new Vector3(0, 0, lineEndZ), typeof(BoxCollider));
            lineEnd.layer = LayerMask.NameToLayer("LineEnd");
            lineEnd.GetComponent<BoxCollider>().isTrigger = true;
            lineEnd.GetComponent<BoxCollider>().size = new Vector3(4, 1, 0.1f);

            // The bottom starts 0.05 beyond the line end with gravity off, and the rows are its
            // children.
            GameObject bottom = Obj("Bottom", null, new Vector3(0, 0, lineEndZ + 0.05f), typeof(Rigidbody), typeof(ConstantForce), typeof(MonsterBottom), typeof(LineSpwan));
            bottom.GetComponent<Rigidbody>().useGravity = false;
            LineSpwan spawn = bottom.GetComponent<LineSpwan>();
            Set(spawn, "m_Bottom", bottom.GetComponent<MonsterBottom>());
            // The next row index to hand out, 21, follows the scene's rows 1 to 20.
            Set(spawn, "m_CurntLineIndex", LINES + 1);
            Line[] lines = new Line[LINES];
            for (int l = 0; l < lines.Length; l++)
            {
                // Rows are 0.2 apart along the bottom: in the game, with the bottom at 1.15, Line0
                // sits at z 1.15 and Line19 at 4.95.
                GameObject line = Obj("Line" + l, bottom.transform, new Vector3(0, 0, l * 0.2f), typeof(Line), typeof(BoxCollider), typeof(AudioSource));
                line.GetComponent<BoxCollider>().size = new Vector3(1.2f, 0.1f, 0.02f);
                lines[l] = line.GetComponent<Line>();
                Box[] boxes = new Box[4];
                for (int i = 0; i < 4; i++)
                {
                    // Lane(i) puts the four boxes at x -0.3, -0.1, 0.1 and 0.3, the same x as the
                    // guns.
                    GameObject box = Obj("Box" + i, line.transform, new Vector3(Lane(i), 0, 0), typeof(Box), typeof(BoxCollider), typeof(MeshRenderer), typeof(MeshFilter));
                    box.layer = LayerMask.NameToLayer("Box");
                    box.transform.localScale = Vector3.one * 0.16f;
                    box.GetComponent<BoxCollider>().enabled = false;
                    box.GetComponent<MeshRenderer>().enabled = false;
                    boxes[i] = Set(Set(box.GetComponent<Box>(), "m_Index", i), "m_Line", lines[l]);
                }
                // The indices run from 1 to 20, one above the array position.
                Set(Set(lines[l], "m_BoxArray", boxes), "m_Index", l + 1);
            }
            // Each row links to the one before it, and Line0 wraps round to Line19, since (0 + 20
            // - 1) % 20 = 19, so the rows form a ring.
            for (int l = 0; l < lines.Length; l++) lines[l].SetPreviousLine(lines[(l + lines.Length - 1) % lines.Length]);
            // The spawner starts with Line19, the row farthest along the bottom, as its last line.
            Set(spawn, "m_LastLine", lines[lines.Length - 1]);
            GameObject particle = Engine.MakePrefab(Obj("BoxParticle", null, typeof(ParticleSystem), typeof(ParticleSystemRenderer)));
            spawn.m_BoxParticlePrefab = particle;
            spawn.m_CoinPrefab = Engine.MakePrefab(Obj("Coin", null, typeof(Coin)));
            spawn.m_BmobPrefab = Engine.MakePrefab(Obj("Bomb", null, typeof(Bomb)));
            spawn.m_FireworksPrefab = Engine.MakePrefab(Obj("Fireworks", null, typeof(Fireworks)));
            // The prefabs are filled here by naming them as roots.
            Fill(particle, spawn.m_CoinPrefab, spawn.m_BmobPrefab, spawn.m_FireworksPrefab);

            TopBoxPos topBox = Add<TopBoxPos>("TopBoxPos");
            GunRoot guns = Guns(null);
            // The ray starts are the four guns' transforms, so they share the lane positions.
            Set(topBox, "m_RayStartPos", guns.GetComponentsInChildren<Gun>().Select(g => g.transform).ToArray());
            return process;
        }

        /// <summary>The four lanes' guns (x -0.3 to 0.3, z 0) and the bullet pool.</summary>
        static GunRoot Guns(Transform parent)
        {
            // With a null parent the gun root and the bullet pool go to the scene root.
            GunRoot root = Add<GunRoot>("GunRoot", parent);
            Gun[] guns = new Gun[4];
            for (int i = 0; i < 4; i++)
            {
                guns[i] = Obj("Gun" + i, root.transform, new Vector3(Lane(i), 0, 0), typeof(Gun)).GetComponent<Gun>();
                // Each gun knows its lane index, 0 to 3.
                Set(guns[i], "m_Index", i);
            }
            Set(root, "m_GunArray", guns);
            BulletPool pool = Add<BulletPool>("BulletPool", parent);
            GameObject bullet = Engine.MakePrefab(Obj("Bullet", null, typeof(Bullet), typeof(Rigidbody), typeof(AudioSource)));
            bullet.GetComponent<Rigidbody>().useGravity = false;
            // The bullet's sound field points at its own AudioSource.
            Set(bullet.GetComponent<Bullet>(), "m_Sound", bullet.GetComponent<AudioSource>());
            // One array, with as many references to the same bullet prefab as the bullet count, is
            // shared by all five pool fields, so every field holds the same prefab.
            GameObject[] all = Enumerable.Repeat(bullet, SoomlaMarketTools.BulletCount).ToArray();
            foreach (string f in new[] { "m_BullletPrefab", "m_GhostsPrefab", "m_AliensPrefab", "m_IncantationPrefab", "m_PokerPrefab" }) Set(pool, f, all);
            return root;
        }

        /// <summary>
        /// Lanes 0 to 3 give x -0.3, -0.1, 0.1 and 0.3: four lanes 0.2 apart, centred on x 0.
        /// </summary>
        public static float Lane(int i) { return -0.3f + 0.2f * i; }
    }
}
