// The example's part of what Unity does: the scenes Splash (0), Menu (1) and Game (2) and the
// prefabs, built in code from the project's components with their fields set as a scene would.
// Art is a blank placeholder: sprites, textures and clips are empty named objects.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each entry is a team name, a space and a three-letter code. For "Costa Rica CRC", the last
	/// three characters give "CRC" and all but the last four give "Costa Rica". The list holds 32
	/// teams, which is eight groups of four for Championship to draw.
	/// </summary>
	public const string teamList = "Argentina ARG,Australia AUS,Belgium BEL,Brazil BRA,Cameroon CMR,Canada CAN,Chile CHI,Colombia COL,Costa Rica CRC,Croatia CRO,Denmark DEN,Ecuador ECU,Egypt EGY,England ENG,France FRA,Germany GER,Ghana GHA,Iran IRN,Italy ITA,Japan JPN,Korea KOR,Mexico MEX,Morocco MAR,Netherlands NED,Nigeria NGA,Poland POL,Portugal POR,Senegal SEN,Spain ESP,Sweden SWE,Uruguay URU,USA USA";

	/// <summary>
	/// SetKit gives these same four materials to the menu's and the game's TeamSelection by index 0
	/// to 3, so their order here fixes each slot. Host.Report prints each one's texture name.
	/// </summary>
	public static Material[] kit = new[] { "tShirt", "shorts", "opponentTShirt", "opponentShorts" }.Select(n => new Material { name = n }).ToArray();
	public static Mission[] missions;
	public static Mission training, championshipMatch;
	static ShopItem noAds, infinityEnergy;
	static bool registered;

	public static void Register()
	{
		// Later calls return at once, so the teams, shop items and missions below are made only
		// once, however often Boot runs.
		if (registered) return;
		registered = true;
		Engine.Build(() =>
		{
			foreach (string t in teamList.Split(','))
			{
				string code = t.Substring(t.Length - 3);
				Team team = new GameObject(t).AddComponent<Team>();
				team.teamName = t.Substring(0, t.Length - 4);
				team.shortName = code;
				team.flag = new Sprite { name = code + " flag" };
				team.tShirt = new Texture { name = code + " shirt" };
				team.shorts = new Texture { name = code + " shorts" };
				// Championship.SelectGroup loads teams registered under "Teams" with
				// Resources.LoadAll<Team>("Teams").
				Engine.RegisterResource("Teams", team.gameObject);
			}
			noAds = Shop("noAds", "noads");
			infinityEnergy = Shop("infinityEnergy", "infinity_energy");
			// Time is in seconds, and 0 means no limit, because GameManager only counts down when
			// Mission.current.time > 0. Mission 1 gives 5 balls and 60 s for 100 scores, mission 2
			// asks for exactly 100 with no clock, and mission 5 gives 99 balls and 30 s.
			missions = new[]
			{
				Mission(1, 5, 60, scores: 100), Mission(2, 5, 0, scores: 100, exactly: true),
				Mission(3, 5, 0, goals: 3), Mission(4, 8, 0, targets: 6), Mission(5, 99, 30)
			};
			// These two are kept out of missions, so the loop in Menu makes no missionN button for
			// them; their own buttons reach them instead.
			training = Mission(100, 10, 0, targets: 5);
			championshipMatch = Mission(200, 5, 0, goals: 2);
		});
		// The order matters: Host.Report names levels 0, 1 and 2 as Splash, Menu and Game, and
		// Boot loads level 0.
		Engine.RegisterScene("Splash", () =>
		{
			new GameObject("UnityIAP").AddComponent<UnityIAP>();
			new GameObject("Splash").AddComponent<Splash>();
		});
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Game", Game);
	}

	/// <summary>
	/// The GameObject name becomes part of the menu's button names, as in "buynoAds", while id is
	/// what each purchase result logs.
	/// </summary>
	static ShopItem Shop(string name, string id)
	{
		ShopItem item = new GameObject(name).AddComponent<ShopItem>();
		item.id = id;
		item.type = UnityEngine.Purchasing.ProductType.NonConsumable;
		Engine.RegisterResource("IAP", item.gameObject);
		return item;
	}

	static Mission Mission(int id, int balls, float time, int scores = 0, bool exactly = false, int goals = 0, int targets = 0)
	{
		Mission m = new GameObject("Mission" + id).AddComponent<Mission>();
		m.id = id; m.balls = balls; m.time = time; m.scores = scores; m.scoresEqualsOnly = exactly; m.goals = goals; m.targets = targets;
		Engine.RegisterResource("Missions", m.gameObject);
		return m;
	}

	static void Menu()
	{
		new GameObject("SoundManager").AddComponent<SoundManager>();
		AudioClipPlayer music = Clip("menuMusic", null, true);
		music.playOnAwake = music.loop = true;
		AdMob adMob = new GameObject("AdMob").AddComponent<AdMob>();
		adMob.showOnAwake = true;
		adMob.noAds = noAds;
		LevelLoader loader = new GameObject("LevelLoader").AddComponent<LevelLoader>();

		// Fill runs before the numbers are set and only touches empty Text, Image and GameObject
		// fields. The energy counter is a child of the Energy object.
		Energy energy = Fill(Ui<Energy>("Energy", null));
		energy.firstStartValue = energy.maxValue = 5;
		energy.cooldown = 60;
		energy.infinityEnergy = infinityEnergy;
		Fill(Ui<EnergyCounter>("energyCounter", energy.transform));

		TeamSelection selection = Fill(Ui<TeamSelection>("TeamSelection", null));
		SetKit(selection);
		Button("nextTeam", selection.transform, selection.NextTeam);
		Button("prevTeam", selection.transform, selection.PrevTeam);

		MissionManager manager = new GameObject("MissionManager").AddComponent<MissionManager>();
		// A play button spends energy, picks the mode and the mission, and loads the game.
		UnityAction<UnityAction> play = pick => { energy.Consume(1); pick(); loader.LoadGame(); };
		// Each mission gets a button named "mission" plus its id. C# makes the foreach variable m
		// fresh on each pass, so every lambda keeps its own mission.
		foreach (Mission m in missions)
		{
			Button("mission" + m.id, manager.transform, () => play(() => manager.PlayMission(m)));
			// Whether "missionNDone" exists is decided once, when Menu is built, from what
			// GameManager.EndGame stored through PrefsManager.MissionComplete.
			if (PrefsManager.IsMissionComplete(m.id)) Text("mission" + m.id + "Done", manager.transform, "MISSION " + m.id + " COMPLETE");
		}
		Button("training", manager.transform, () => play(() => manager.PlayTraining(training)));
		// The group view's "play" button and the next-match view's "playMatch" button both share
		// this action.
		UnityAction playMatch = () => play(() => manager.PlayChampionship(championshipMatch));

		GameObject shop = new GameObject("Shop");
		foreach (ShopItem item in new[] { noAds, infinityEnergy })
		{
			ShopItem i = item;
			Button("buy" + i.name, shop.transform, () => i.Buy(ok => Debug.Log("purchase " + i.id + (ok ? " succeeded" : " failed"))));
			Ui<ShopItemPrice>(i.name + "Price", shop.transform).item = i;
		}
		RestoreButton restore = Ui<RestoreButton>("restore", shop.transform);
		// Ui only adds RestoreButton, so this Button lets Host.Find and Host.Report treat the
		// object as a button. No listener is added here.
		restore.gameObject.AddComponent<Button>();
		// onRestored holds both the success text and the failure text, and it starts hidden.
		restore.onRestored = new GameObject("restored", typeof(RectTransform));
		restore.onRestored.transform.SetParent(shop.transform);
		restore.onSuccess = Text("restoreSucceeded", restore.onRestored.transform, "RESTORED").gameObject;
		restore.onFail = Text("restoreFailed", restore.onRestored.transform, "NOTHING TO RESTORE").gameObject;
		restore.onRestored.SetActive(false);
		UnityAds ads = new GameObject("UnityAds").AddComponent<UnityAds>();
		Button("video", ads.transform, () => ads.ShowRewarded(() => Debug.Log("video finished: reward given"), () => Debug.Log("video not finished")));

		GameObject stats = Panel("StatisticsPanel", "statistics", "closeStatistics");
		StatisticsTable table = stats.AddComponent<StatisticsTable>();
		table.teamColumnParent = stats.transform;
		// The column gets its children from Fill before Engine.Prefab takes it.
		table.teamColumn = Engine.Prefab(Fill(Ui<TeamStatistics>("column", null)).gameObject);

		GameObject panel = Panel("ChampionshipPanel", "championship", "closeChampionship");
		Championship championship = panel.AddComponent<Championship>();
		// Fill creates ChampionshipTable's empty GameObject fields, such as group,
		// groupPlayButton, playersNextMatch and selectGroup, as children of the panel. The lines
		// below parent rows and buttons under them, so Fill must come first.
		ChampionshipTable view = Fill(panel.AddComponent<ChampionshipTable>());
		view.championship = championship;
		// There are four rows, one for each team of a group.
		view.teamsInGroup = Rows<TeamInGroup>(view.group.transform, "team", 4);
		Button("play", view.groupPlayButton.transform, playMatch);
		Button("next", view.groupNextMatchButton.transform, championship.NextMatch);
		// There is one hidden container per playoff round, for 16, 8, 4 and 2 teams, matching
		// Championship's stages 1 to 4.
		view.playoffs = new[] { 16, 8, 4, 2 }.Select(n => new GameObject("playoff" + n, typeof(RectTransform))).ToArray();
		Array.ForEach(view.playoffs, p => { p.transform.SetParent(panel.transform); p.SetActive(false); });
		view.teamsInPlayoff1 = Rows<TeamInPlayoff>(view.playoffs[0].transform, "team", 16);
		view.teamsInPlayoff2 = Rows<TeamInPlayoff>(view.playoffs[1].transform, "team", 8);
		view.teamsInPlayoff3 = Rows<TeamInPlayoff>(view.playoffs[2].transform, "team", 4);
		view.teamsInPlayoffFinal = Rows<TeamInPlayoff>(view.playoffs[3].transform, "team", 2);
		ShareButton share = panel.AddComponent<ShareButton>();
		// Index i goes with results[i]. The shown text is trimmed and upper-cased, so " took 2nd
		// place!" reads "TOOK 2ND PLACE!". The share button gets the untrimmed string with its
		// leading space.
		string[] places = { " won the championship!", " took 2nd place!", " took 3rd place!", " was knocked out." };
		view.results = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The copy is needed because a for loop has one i for all passes. A lambda reading
			// places[i] would see 4 when clicked and go past the array's end.
			string place = places[i];
			view.results[i] = Text("result" + (i + 1), panel.transform, place.Trim().ToUpper()).gameObject;
			// All four share buttons are named "shareResult". Host.Find takes the first one that
			// is active, and the results start hidden.
			Button("shareResult", view.results[i].transform, () => share.ShareChampionshipResult(place));
			view.results[i].SetActive(false);
		}
		Button("restartChampionship", panel.transform, championship.Restart);
		// Restarting the championship also calls the menu's TeamSelection.Restart.
		championship.onRestart.AddListener(selection.Restart);
		PlayersMatch match = Fill(Ui<PlayersMatch>("playersNextMatch", view.playersNextMatch.transform));
		Fill(Ui<PlayersTeam>("playersTeam", view.playersNextMatch.transform));
		match.win = new Sprite { name = "win" };
		match.lose = new Sprite { name = "lose" };
		Button("playMatch", view.playersNextMatch.transform, playMatch);
		Button("nextMatch", view.playersNextMatch.transform, championship.NextMatch);
		// Championship.Fire invokes this after SelectGroup and NextMatch, and in Start when an
		// opponent is already set.
		championship.onPlayersMatchChanged.AddListener(match.DisplayMatch);
		foreach (GameObject o in new[] { view.playersNextMatch, view.group, view.groupPlayButton, view.groupNextMatchButton }) o.SetActive(false);
		// The buttons move under TeamSelection, so group1 to group8 stay findable while the
		// ChampionshipPanel is closed; Host.Find skips objects that are inactive in the hierarchy.
		view.selectGroup.transform.SetParent(selection.transform);
		for (int g = 0; g < 8; g++)
		{
			// This is copied for the same reason as place above; without it every button would
			// call SelectGroup(8). SelectGroup puts the player's team at group*4 plus a random 0
			// to 3.
			int group = g;
			Button("group" + (g + 1), view.selectGroup.transform, () => championship.SelectGroup(group));
		}
	}

	static void Game()
	{
		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		Camera camera = new GameObject("Camera").AddComponent<Camera>();
		camera.tag = "MainCamera";
		// The screen is 1080 pixels high. At the goal's 10 m, 56.738° spans 2 × 10 × tan(28.369°)
		// ≈ 10.8 m, which is 1080 goal units of 0.01 m. So one pixel from the centre equals one
		// goal unit.
		camera.fieldOfView = 56.738f;
		// The eye height of 1.22 m is half the goal's 2.44 m, and a yaw of 90° turns the view to
		// +x. With the goal straight ahead at that height, the screen centre is the goal's centre.
		camera.transform.position = new Vector3(0, 1.22f, 0);
		camera.transform.rotation = Quaternion.Euler(0, 90, 0);
		camera.gameObject.AddComponent<Animator>();
		camera.gameObject.AddComponent<PlayerCamera>();

		GameObject ball = new GameObject("Ball");
		ball.layer = LayerMask.NameToLayer("Ball");
		// Raising the ball by its 0.11 radius rests it on y = 0, 1 m ahead of the camera.
		// GameManager keeps this spot and puts the ball back there each round.
		ball.transform.position = new Vector3(1, 0.11f, 0);
		ball.AddComponent<ShowRadius>().radius = 0.11f;
		ball.AddComponent<SoundOnCollision>().clips = new[] { Clip("post", ball.transform) };
		manager.ball = ball.transform;

		// The goal is 7.32 m by 2.44 m, 10 m ahead: one goal unit is one pixel from the screen's centre.
		GameObject goal = new GameObject("Goal", typeof(RectTransform));
		goal.tag = "GoalMask";
		RectTransform rect = (RectTransform)goal.transform;
		rect.position = new Vector3(10, 1.22f, 0);
		rect.rotation = camera.transform.rotation;
		// At 0.01 scale, 732 by 244 units is 7.32 m by 2.44 m. GameManager.Kick tests goal.rect
		// against the landing point in these local units.
		rect.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		rect.sizeDelta = new Vector2(732, 244);
		manager.goal = rect;
		GameObject targets = new GameObject("Targets", typeof(RectTransform));
		targets.transform.SetParent(rect, false);
		// Target positions are in goal units from the centre, within ±366 by ±122. A swipe ending
		// at pixel (1260, 610) lands at (300, 70), which is target100.
		Target(targets.transform, "target25", -250, -60).scores = 25;
		Target(targets.transform, "target50", -100, 60).scores = 50;
		Target(targets.transform, "target75", 100, -60).scores = 75;
		Target(targets.transform, "target100", 300, 70).scores = 100;
		Target(targets.transform, "targetBall", -300, 70).balls = 1;
		Target(targets.transform, "targetTime", 0, -80).time = 5;
		// This target is parented to the goal, not to Targets, so GameManager's CheckTarget
		// broadcast still reaches it when training switches Targets off.
		Target trainingTarget = Target(rect, "trainingTarget", 0, 0);
		trainingTarget.scores = 10;
		RandomPosition random = trainingTarget.gameObject.AddComponent<RandomPosition>();
		// This gives four spots: (-250, 50), (-80, -50), (80, 50) and (250, -50). The y value
		// alternates with the index.
		random.points = new[] { -250, -80, 80, 250 }.Select((x, i) =>
		{
			RectTransform point = Ui<RectTransform>("point" + i, rect);
			point.anchoredPosition = new Vector2(x, i % 2 == 0 ? 50 : -50);
			return point;
		}).ToArray();
		// It starts hidden. In training, GameManager.StartRound switches it off and calls
		// SetRandom each round.
		trainingTarget.gameObject.SetActive(false);
		manager.trainingTarget = random;

		GameObject hud = new GameObject("HUD", typeof(RectTransform));
		Ui<ScoresCounter>("scores", hud.transform);
		Ui<GoalsCounter>("goals", hud.transform);
		Ui<TimeCounter>("time", hud.transform);
		Ui<TargetsCounter>("hits", hud.transform);
		Ui<MissionTargetText>("mission", hud.transform);
		Ui<TimeBonusText>("timeBonus", hud.transform);
		Ui<BallsCounter>("balls", hud.transform).balls = Enumerable.Range(1, 10).Select(i => Ui<Image>("ball" + i, hud.transform).gameObject).ToArray();
		Phrases phrases = Fill(Ui<Phrases>("phrase", hud.transform));
		phrases.gameObject.AddComponent<Animator>();
		phrases.randomPhrases = new[] { "Great shot", "Nice one", "Goal machine" };
		ParticlesOnScore particles = hud.AddComponent<ParticlesOnScore>();
		particles.particles = new[] { Ui<ParticleSystem>("confetti", hud.transform) };
		particles.particles[0].gameObject.SetActive(false);
		new GameObject("Swipe").AddComponent<SwipeVisualizer>();
		hud.AddComponent<PlayerStatisticsCounter>();

		GameObject sound = new GameObject("Sounds");
		sound.AddComponent<SoundOnGoal>().clips = new[] { Clip("cheer", sound.transform) };
		sound.AddComponent<StrikeSound>().clips = new[] { Clip("kick", sound.transform) };
		AudioScenario scenario = sound.AddComponent<AudioScenario>();
		scenario.audioPlayers = new[] { Clip("whistle", sound.transform), Clip("crowd", sound.transform, true) };
		scenario.audioPlayers[1].loop = true;
		// These delays match audioPlayers by index: the whistle at 0 s and the looping crowd 1 s
		// later.
		scenario.delaysFromStart = new[] { 0, 1f };
		scenario.playOnAwake = true;

		TeamSelection kits = Fill(Ui<TeamSelection>("Kits", null));
		SetKit(kits);
		MatchPreview preview = kits.gameObject.AddComponent<MatchPreview>();
		(preview.onChampionship = new UnityEvent()).AddListener(kits.ChangeFormForChampionship);
		(preview.onOtherGameMode = new UnityEvent()).AddListener(kits.RandomOpponent);
		(preview.onTraining = new UnityEvent()).AddListener(() => { targets.SetActive(false); random.SetRandom(); });

		GameObject tutorialPanel = new GameObject("TutorialPanel", typeof(RectTransform));
		Timer timer = Fill(tutorialPanel.AddComponent<Timer>());
		timer.time = 5;
		Text("tip", tutorialPanel.transform, "SWIPE ACROSS THE SCREEN TO KICK THE BALL");
		Button("skip", tutorialPanel.transform, timer.Skip);
		(timer.onEndTimer = new UnityEvent()).AddListener(() => tutorialPanel.SetActive(false));
		// The panel starts hidden. Tutorial.onShow shows it, and the timer's onEndTimer hides it.
		tutorialPanel.SetActive(false);
		Tutorial tutorial = new GameObject("Tutorial").AddComponent<Tutorial>();
		(tutorial.onShow = new UnityEvent()).AddListener(() => tutorialPanel.SetActive(true));
		tutorial.onDontShow = new UnityEvent();

		Pause pause = new GameObject("Pause", typeof(RectTransform)).AddComponent<Pause>();
		GameObject pausePanel = new GameObject("PausePanel", typeof(RectTransform));
		LevelLoader loader = pausePanel.AddComponent<LevelLoader>();
		// Each way out of the pause panel calls PauseOff first. The panel's LevelLoader also
		// serves the game-over menu button.
		Button("pause", pause.transform, () => { pause.PauseOn(); pausePanel.SetActive(true); });
		Button("resume", pausePanel.transform, () => { pause.PauseOff(); pausePanel.SetActive(false); });
		Button("restartNow", pausePanel.transform, () => { pause.PauseOff(); loader.Restart(); });
		Button("quit", pausePanel.transform, () => { pause.PauseOff(); loader.LoadMenu(); });
		pausePanel.SetActive(false);

		// The panel stays hidden until GameManager.EndGame activates it through gameOverPanel.
		GameObject over = new GameObject("GameOver", typeof(RectTransform));
		Fill(over.AddComponent<GameOverStats>());
		Restart restart = over.AddComponent<Restart>();
		ShareButton share = over.AddComponent<ShareButton>();
		Button("restart", over.transform, () => restart.RestartLevel(0.5f));
		Button("menu", over.transform, loader.LoadMenu);
		Button("shareScore", over.transform, share.ShareBestScores);
		over.SetActive(false);
		manager.gameOverPanel = over;
		AdMob adMob = new GameObject("AdMob").AddComponent<AdMob>();
		adMob.autoGameOver = true;
		adMob.noAds = noAds;

		Stadium();
	}

	static void Stadium()
	{
		GameObject stadium = new GameObject("Stadium");
		// The tribunes use both fan prefabs, and the supporters use only fanRed.
		GameObject[] fans = { Engine.Prefab(new GameObject("fanRed")), Engine.Prefab(new GameObject("fanBlue")) };
		TribunesCreator tribunes = stadium.AddComponent<TribunesCreator>();
		tribunes.beginWidth = 10; tribunes.endWidth = 20; tribunes.length = 5; tribunes.rowsCount = 5; tribunes.oneManWidth = 1;
		tribunes.audience = fans;
		// The two stands sit at z = 20 and z = -20, and the second is turned 180°.
		tribunes.bottomPoints = new[] { Point(stadium, 5, 0, 20, 0), Point(stadium, 5, 0, -20, 180) };
		SupportersCreator supporters = stadium.AddComponent<SupportersCreator>();
		supporters.count = 10; supporters.length = 20;
		supporters.prefab = fans[0];
		supporters.downPoints = new[] { Point(stadium, 12, 0, -10, 0) };
		Photographer photographer = Point(stadium, 11, 0, 5, 0).gameObject.AddComponent<Photographer>();
		photographer.gameObject.AddComponent<Animator>().enabled = false;
		photographer.minPause = 1; photographer.maxPause = 3; photographer.width = 4;
		MoveFromTo flag = Point(stadium, 10, 3, -4, 0).gameObject.AddComponent<MoveFromTo>();
		flag.target = Point(stadium, 10, 3, 4, 0);
		Ui<ScaleByScreenAspect>("adBoard", stadium.transform).originalAspect = 1.5f;
	}

	static Transform Point(GameObject parent, float x, float y, float z, float yaw)
	{
		Transform t = new GameObject("point").transform;
		t.SetParent(parent.transform);
		t.position = new Vector3(x, y, z);
		t.rotation = Quaternion.Euler(0, yaw, 0);
		return t;
	}

	static Target Target(Transform parent, string name, float x, float y)
	{
		Target target = Ui<Target>(name, parent);
		target.gameObject.AddComponent<Image>();
		target.gameObject.AddComponent<Animator>();
		RectTransform rect = (RectTransform)target.transform;
		rect.anchoredPosition = new Vector2(x, y);
		rect.sizeDelta = new Vector2(60, 60);
		// Every target gets all six label texts, hidden. "Ball" and "Time" read "+1 BALL" and "+5
		// SEC", matching targetBall's 1 ball and targetTime's 5.
		foreach (string label in new[] { "25", "50", "75", "100", "Ball", "Time" })
		{
			Text text = Text(label, rect, label == "Ball" ? "+1 BALL" : label == "Time" ? "+5 SEC" : label);
			text.gameObject.AddComponent<TargetText>();
			text.gameObject.SetActive(false);
		}
		return target;
	}

	static void SetKit(TeamSelection selection)
	{
		selection.tShirt = kit[0]; selection.shorts = kit[1]; selection.opponentTShirt = kit[2]; selection.opponentShorts = kit[3];
	}

	static GameObject Panel(string name, string open, string close)
	{
		GameObject panel = new GameObject(name, typeof(RectTransform));
		// Only the open button sits outside the hidden panel, so only it can be tapped at first.
		Button(open, null, () => panel.SetActive(true));
		Button(close, panel.transform, () => panel.SetActive(false));
		panel.SetActive(false);
		return panel;
	}

	static T[] Rows<T>(Transform parent, string name, int count) where T : Component
	{
		// Names count from 1, so Rows(..., "team", 4) makes team1 to team4, each filled.
		return Enumerable.Range(1, count).Select(i => Fill(Ui<T>(name + i, parent))).ToArray();
	}

	static AudioClipPlayer Clip(string name, Transform parent, bool background = false)
	{
		AudioClipPlayer player = Ui<AudioClipPlayer>(name, parent);
		player.clip = new AudioClip { name = name };
		player.playInBackground = background;
		return player;
	}

	public static T Ui<T>(string name, Transform parent) where T : Component
	{
		// Every object gets a RectTransform. SetParent with false keeps local values, and a null
		// parent leaves the object at the root.
		GameObject go = new GameObject(name, typeof(RectTransform));
		go.transform.SetParent(parent, false);
		// A RectTransform already exists, so Ui<RectTransform> and Ui<Component> return it rather
		// than adding a component.
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	static Text Text(string name, Transform parent, string text)
	{
		Text t = Ui<Text>(name, parent);
		t.text = text;
		return t;
	}

	static Button Button(string name, Transform parent, UnityAction onClick)
	{
		Button button = Ui<Button>(name, parent);
		button.onClick.AddListener(onClick);
		return button;
	}

	/// <summary>Fills the component's empty Text, Image and GameObject fields with new children named after the fields.</summary>
	static T Fill<T>(T component) where T : Component
	{
		// Only public fields of the static type T are read, and only null ones change, so values
		// set beforehand are kept. A Text or Image field gets a child named after the field,
		// carrying that component. A GameObject field gets an empty RectTransform child, and other
		// field types are left as they are.
		foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.GetValue(component) == null))
			if (f.FieldType == typeof(Text) || f.FieldType == typeof(Image)) f.SetValue(component, Ui<Component>(f.Name, component.transform).gameObject.AddComponent(f.FieldType));
			else if (f.FieldType == typeof(GameObject)) f.SetValue(component, Ui<RectTransform>(f.Name, component.transform).gameObject);
		return component;
	}
}
