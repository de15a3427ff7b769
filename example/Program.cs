// The start. Unity cannot run here, so this plays the engine's part and no more: it builds the scene in code as the
// inspector would, ticks frames, and turns typed commands into button taps and swipes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using EVTETOR;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();

	public static void Main(string[] args) {
		int seed = Array.IndexOf(args, "--seed");
		if (seed >= 0) UnityEngine.Random.InitState(int.Parse(args[seed + 1]));
		BuildScene();
		Wait(Engine.Step);
		PrintTexts();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				switch (words.FirstOrDefault()) {
					case null: continue;
					case "tap": Tap(words[1], words.Length > 2 ? int.Parse(words[2]) : 1); break;
					case "swipe": Swipe(words[1]); break;
					case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
					case "look": Look(); break;
					default: Console.WriteLine("commands: tap Type.Method [n], swipe left|right|up|down, wait S, look, quit"); break;
				}
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
			PrintTexts();
		}
	}

	/// A button: calls the public method on the n-th active component of that type.
	public static void Tap(string button, int n = 1) {
		string[] name = button.Split('.');
		Component target = Engine.Active<Component>().Where(c => c.GetType().Name == name[0]).Skip(n - 1).FirstOrDefault()
			?? throw new ArgumentException("no active " + name[0] + " number " + n);
		MethodInfo method = target.GetType().GetMethod(name[1]) ?? throw new ArgumentException("no public method " + button);
		method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
	}

	/// A touch that begins, moves 200 pixels and ends within 0.1 s.
	public static void Swipe(string direction) {
		Vector2 start = new Vector2(540, 960), move = direction switch {
			"left" => new Vector2(-200, 0),
			"right" => new Vector2(200, 0),
			"up" => new Vector2(0, 200),
			"down" => new Vector2(0, -200),
			_ => throw new ArgumentException("swipe left|right|up|down")
		};
		Finger(TouchPhase.Began, start);
		Finger(TouchPhase.Moved, start + move * 0.5f);
		Finger(TouchPhase.Ended, start + move);
		Input.touches = new Touch[0];
	}

	static void Finger(TouchPhase phase, Vector2 position) {
		Input.touches = new[] { new Touch { phase = phase, position = position } };
		Engine.Frame();
	}

	public static void Wait(float seconds) {
		for (int i = 0; i < Math.Round(seconds / Engine.Step); i++) Engine.Frame();
	}

	static void Look() {
		foreach (Collider c in Engine.Active<Collider>()) {
			Console.WriteLine(FormattableString.Invariant($"{c.gameObject.name}: x {c.transform.position.x:0.##}, z {c.transform.position.z:0.##}"));
		}
	}

	/// Each active Text that has appeared or changed since the last call.
	static void PrintTexts() {
		List<Text> texts = Engine.Active<Text>();
		foreach (Text gone in shown.Keys.Except(texts).ToList()) shown.Remove(gone);
		foreach (Text t in texts.Where(t => t.text != "" && (!shown.TryGetValue(t, out string old) || old != t.text))) {
			Console.WriteLine(t.gameObject.name + ": " + t.text);
			shown[t] = t.text;
		}
	}

	/// Builds the scene under an inactive root, sets every field as the inspector would, then activates the root.
	public static void BuildScene() {
		Engine.Reset();
		Application.bundleIdentifier = "com.example.footballrunner";
		Application.productName = "Football Runner";
		var scene = new GameObject("Scene");
		scene.SetActive(false);
		Transform s = scene.transform;

		DataGame data = Add<DataGame>("DataGame", s);
		data.lstDataInit = JsonUtility.FromJson<DataJson>(ReadData("DataInit.json"));
		SoundControl sound = Add<SoundControl>("SoundControl", s);
		sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
		sound.musicSource.clip = new AudioClip { name = "Music" };
		sound.fxSource = sound.gameObject.AddComponent<AudioSource>();
		sound.lstSoundFX = Enum.GetNames<CATEGORYSOUND>().Select(n => new AudioClip { name = n }).ToArray();
		Add<FacebookControl>("FacebookControl", s);
		GameServiceController services = Add<GameServiceController>("GameServiceController", s);
		services.googlePlayService = services.gameObject.AddComponent<GooglePlayServices>();
		services.googlePlayService.lstLeaderboardID = new[] { "leaderboard_best_score" };
		services.gameCenter = services.gameObject.AddComponent<GameCenter>();

		PlayerControl player = Add<PlayerControl>("Player", s);
		player.myAnim = player.gameObject.AddComponent<Animator>();
		player.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		player.posFootBall = Node("posFootBall", player.transform, new Vector3(0, 0.5f, 1)).transform;
		player.objFootball = Node("FootballModel", player.transform, new Vector3(0, 0.5f, 0.5f), false);
		GamePlayManager manager = Add<GamePlayManager>("GamePlayManager", s);
		manager.playerSelected = player;
		manager.moreGameJson = new TextAsset(ReadData("MoreGame.json"));

		FootBallControl balls = Add<FootBallControl>("FootBallControl", s);
		balls.directFlick = new Vector3(0, 0, 1500);
		balls.NumBall = 3;
		balls.footballobj = Add<FootBallObject>("Football", balls.transform, false);
		balls.footballobj.myRigibody = balls.footballobj.gameObject.AddComponent<Rigidbody>();
		balls.footballobj.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);

		GroundControl ground = Add<GroundControl>("GroundControl", s);
		ground.lstGroundObject = Enumerable.Range(0, 4)
			.Select(i => Node("Ground" + (i + 1), ground.transform, new Vector3(0, 0, i * 20)).AddComponent<GroundObject>()).ToArray();
		ground.posMinPool = Node("posMinPool", ground.transform, new Vector3(0, 0, -20)).transform;
		ground.posMaxPool = Node("posMaxPool", ground.transform, new Vector3(0, 0, 60)).transform;

		MapItemControl items = Add<MapItemControl>("MapItemControl", s);
		items.lstXPosItem = new float[] { -4, -2, 0, 2, 4 };
		items.lstMapItemObject = new MapItemParent[] {
			MapItem<MapItemObstacleBarrel>(MapItemCategory.ObstacleBarrel, items.transform),
			MapItem<MapItemObstacleWall>(MapItemCategory.ObstacleWall, items.transform),
			MapItem<MapItemChest>(MapItemCategory.ItemChest, items.transform),
			MapItem<MapItemKhungThanh>(MapItemCategory.ItemKhungThanh, items.transform),
			MapItem<MapItemQuaBong>(MapItemCategory.ItemQuaBong, items.transform)
		};

		EffectController effects = Add<EffectController>("EffectController", s);
		foreach (EffectCategory category in Enum.GetValues<EffectCategory>()) {
			EffectObject effect = Add<EffectObject>(category.ToString(), effects.transform, false);
			effect.effectCategory = category;
			effects.lstEffect.Add(effect);
		}

		CameraControl cam = Add<CameraControl>("Camera", s);
		cam.transform.position = new Vector3(0, 4, -8);
		cam.rotate = new Vector3(20, 0, 0);
		cam.posCamLeft = Node("posCamLeft", s, new Vector3(-2, 5, -9)).transform;
		cam.posCamRight = Node("posCamRight", s, new Vector3(2, 5, -9)).transform;

		BuildUI(Node("Canvas", s).transform, data.lstDataInit);
		scene.SetActive(true);
	}

	static void BuildUI(Transform canvas, DataJson dataInit) {
		UIGame uiGame = Add<UIGame>("UIGame", canvas);
		uiGame.animFootball = uiGame.gameObject.AddComponent<Animator>();
		uiGame.txtFootball = Label("txtFootball", uiGame.transform);
		uiGame.txtTextEffect = Label("txtTextEffect", uiGame.transform);
		uiGame.animTextEffect = uiGame.txtTextEffect.gameObject.AddComponent<Animator>();

		UI_GamePlay ui = Add<UI_GamePlay>("UI_GamePlay", canvas);
		ui.txtScore = Label("txtScore", ui.transform);
		ui.txtGold = Label("txtGold", ui.transform);
		PanelStartGame start = Add<PanelStartGame>("PanelStartGame", ui.transform);
		ui.panelPause = Node("PanelPause", ui.transform, active: false);
		Label("txtPause", ui.panelPause.transform, "Paused");
		start.toggleSound = new[] { Add<Toggle>("toggleSound", start.transform), Add<Toggle>("toggleSound", ui.panelPause.transform) };
		start.toggleMusic = new[] { Add<Toggle>("toggleMusic", start.transform), Add<Toggle>("toggleMusic", ui.panelPause.transform) };
		ui.panelStartTutorial = Add<PanelStartTutorial>("PanelStartTutorial", ui.transform, false);
		Label("txtTutorial", ui.panelStartTutorial.transform, "Swipe left or right to change lane, swipe up to kick");
		ui.panelPopup = Add<PanelPopup>("PanelPopup", ui.transform, false);
		ui.panelPopup.txtMsg = Label("txtMsg", ui.panelPopup.transform);
		ui.panelYesNo = Add<PanelConfigYesNo>("PanelConfigYesNo", ui.transform, false);
		ui.panelYesNo.myAnim = ui.panelYesNo.gameObject.AddComponent<Animator>();
		ui.panelYesNo.txtMsg = Label("txtMsg", ui.panelYesNo.transform);

		ui.panelShop = Add<PanelShop>("PanelShop", ui.transform, false);
		ui.panelShop.lstSpriteIcon = dataInit.DataProduct.Select(p => new Sprite { name = p.SpriteIconName }).ToArray();
		ShopProduct shop = ui.panelShop.shopProduct = Add<ShopProduct>("ShopProduct", ui.panelShop.transform);
		shop.parent = shop.transform;
		ShopProductItem row = Add<ShopProductItem>("ShopProductItem", shop.parent, false);
		shop.objShopItem = row.gameObject;
		row.txtName = Label("txtName", row.transform);
		row.imgIcon = Add<Image>("imgIcon", row.transform);
		row.btnBuy = Node("btnBuy", row.transform);
		row.txtPrice = Label("txtPrice", row.btnBuy.transform);
		row.toggleSelectGroup = Node("toggleSelectGroup", row.transform);
		Label("txtOwned", row.toggleSelectGroup.transform, "Owned");
		row.toggleSelectCheck = Node("toggleSelectCheck", row.toggleSelectGroup.transform);
		Label("txtSelected", row.toggleSelectCheck.transform, "Selected");
		ShopProductInfo info = ui.panelShop.shopProductInfo = Add<ShopProductInfo>("ShopProductInfo", ui.panelShop.transform);
		info.txtNameTitle = Label("txtNameTitle", info.transform);
		info.txtDesception = Label("txtDesception", info.transform);
		info.imgIconSprite = Add<Image>("imgIconSprite", info.transform);

		ui.panelGameOver = Node("PanelGameOver", ui.transform, active: false);
		ui.panelGameOver.AddComponent<GameoverObjectScale>();
		Transform board = ui.panelGameOver.transform;
		ui.txtScoreGameOver = Label("txtScoreGameOver", board);
		ui.txtBestScore = Label("txtBestScore", board);
		ui.lstLeaderBoardGroup = Enumerable.Range(1, 10).Select(i => {
			LeaderBoardGroup group = Add<LeaderBoardGroup>("Row" + i, board);
			group.txtRanking = Label("txtRanking", group.transform);
			group.txtName = Label("txtName", group.transform);
			group.txtScore = Label("txtScore", group.transform);
			return group;
		}).ToArray();
		ui.txtMyRanking = Label("txtMyRanking", board);
		ui.txtRankingGlobal = Label("txtRankingGlobal", board);
	}

	static string ReadData(string file) => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", file));

	static GameObject Node(string name, Transform parent, Vector3 position = default, bool active = true) {
		var go = new GameObject(name);
		go.transform.SetParent(parent);
		go.transform.position = position;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new() =>
		Node(name, parent, parent.position, active).AddComponent<T>();

	static Text Label(string name, Transform parent, string text = "") {
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	static T MapItem<T>(MapItemCategory category, Transform parent) where T : MapItemParent, new() {
		T item = Add<T>(category.ToString(), parent, false);
		item.gameObject.tag = "MapItem";
		item.mapItemCategory = category;
		item.myRigibody = item.gameObject.AddComponent<Rigidbody>();
		item.gameObject.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1.5f);
		return item;
	}
}
