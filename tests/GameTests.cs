using System;
using System.IO;
using System.Linq;
using EVTETOR;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test builds the start's scene on a fresh save, with Random seeded, and drives it as a player would.
public class GameTests : IDisposable {
	/// <summary>
	/// Console.SetOut is process-wide, so this writer gets every stub print, such as "[sound]
	/// pauses Music", until the next test replaces it.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	/// <summary>
	/// A new GUID per test gives a new path, and the PlayerPrefs stub reloads only when the path
	/// differs from the one it last loaded.
	/// </summary>
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

	public GameTests() {
		Console.SetOut(output);
		// The PlayerPrefs stub reads this variable on each access, so it must be set before
		// NewScene first touches a pref.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		// The Social stub's Authenticate takes userName from this variable, so "Tester" becomes
		// the player's name on the boards.
		Environment.SetEnvironmentVariable("PLAYGAMES_USER", "Tester");
		NewScene();
	}

	public void Dispose() => File.Delete(prefs);

	/// As when the app starts again: the game's statics as at launch, then the start's scene.
	static void NewScene() {
		// These statics outlive a scene, so without this reset a run or pause left by an earlier
		// test or scene would carry over.
		Utils.isRunGame = Utils.isPauseGame = false;
		Utils.MyScore = Utils.ScoreDistance = 0;
		// The stub's Random gets a fresh seeded System.Random, so the same numbers come in the
		// same order on every run.
		UnityEngine.Random.InitState(7);
		Program.BuildScene();
		Program.Wait(Engine.Step);
	}

	static DataGame Data => SingletonParent<DataGame>.instance;

	static void StartRun() {
		Program.Tap("PanelStartGame.ButtonPlay");
		Program.Tap("PanelStartTutorial.ButtonStartGame");
	}

	/// An item of that category from MapItemControl's own pool, alone on the road, in the player's lane at z.
	static MapItemParent Place(MapItemCategory category, float z) {
		MapItemControl control = MapItemControl.instance;
		MapItemParent item;
		// Calls CreateItem until the pool holds an item of the category for which getAction() is
		// true; A_reused_item_or_ball_starts_clean relies on this handing back an earlier pooled
		// chest.
		while ((item = control.lstMapItemPool.FirstOrDefault(i => i.getAction() && i.mapItemCategory == category)) == null) {
			control.CreateItem();
		}
		// Every other pooled item is hidden, so only this one can meet the ball or the player.
		control.lstMapItemPool.Where(i => i != item).ToList().ForEach(i => i.Hide());
		item.CreateItem(new Vector3(0, 0, z));
		return item;
	}

	[Fact]
	public void Play_shows_the_tutorial_and_its_start_runs_the_game() {
		Program.Tap("PanelStartGame.ButtonPlay");
		Assert.True(UI_GamePlay.instance.panelStartTutorial.gameObject.activeSelf);
		Assert.False(Utils.isRunGame);

		Program.Tap("PanelStartTutorial.ButtonStartGame");
		Program.Wait(2.5f);
		Assert.False(UI_GamePlay.instance.panelStartTutorial.gameObject.activeSelf);
		Assert.True(GroundControl.instance.lstGroundObject[1].transform.position.z < 0);
		Assert.Single(MapItemControl.instance.lstMapItemPool, i => i.getAction());
		Assert.Equal("2", UI_GamePlay.instance.txtScore.text);
		Assert.True(CameraControl.instance.transform.position.x > 1);
	}

	[Fact]
	public void Swipes_change_lane_only_while_running() {
		// The player starts in lane 2, and a swipe before the run leaves it there.
		Program.Swipe("right");
		Assert.Equal(2, GamePlayManager.instance.playerSelected.indexLand);

		StartRun();
		Program.Swipe("right");
		Program.Wait(0.5f);
		Assert.Equal(3, GamePlayManager.instance.playerSelected.indexLand);
		Assert.True(GamePlayManager.instance.playerSelected.transform.position.x > 1.8f);
	}

	[Fact]
	public void Lanes_stop_at_0_and_4() {
		StartRun();
		// With the road stopped no item arrives, so lane changes are the only thing tested; from
		// lane 2, five left swipes need only two, and five right swipes from 0 need only four, so
		// the extra swipes must be stopped at the edges.
		GroundControl.instance.isRun = false; // the road stands still, the player still swipes
		PlayerControl player = GamePlayManager.instance.playerSelected;
		foreach (var (direction, lane) in new[] { ("left", 0), ("right", 4) }) {
			for (int i = 0; i < 5; i++) {
				Program.Swipe(direction);
				Program.Wait(0.9f);
			}
			Assert.Equal(lane, player.indexLand);
		}
	}

	[Fact]
	public void A_kick_spends_a_ball_and_scores_on_a_chest_and_without_a_ball_shows_Zero_Ball() {
		StartRun();
		MapItemParent chest = Place(MapItemCategory.ItemChest, 15);
		Program.Swipe("up");
		Program.Wait(1.5f);
		// The run starts with 3 balls: the kick spends one, leaving 2, which is shown as "x02",
		// and the chest scores 5.
		Assert.Equal(5, Utils.MyScore);
		Assert.Equal("CHEST +5", UIGame.instance.txtTextEffect.text);
		Assert.Equal("x02", UIGame.instance.txtFootball.text);
		Assert.True(chest.isActionCheckDeath);
		Assert.False(chest.getAction()); // the knocked chest reached the player and killed no one
		Assert.Equal(PlayerStatus.Run, GamePlayManager.instance.playerSelected.playerStatus);

		// With no balls left, the next kick only shows the message.
		FootBallControl.instance.NumBall = 0;
		Program.Swipe("up");
		Assert.Equal("Zero Ball", UIGame.instance.txtTextEffect.text);
	}

	[Theory]
	[InlineData(MapItemCategory.ItemKhungThanh, "GOAL +10", 10, 2)]
	[InlineData(MapItemCategory.ObstacleBarrel, "BARREL +5", 5, 2)]
	[InlineData(MapItemCategory.ObstacleWall, "WALL +5", 5, 2)]
	[InlineData(MapItemCategory.ItemQuaBong, "FOOTBALL +5", 5, 3)]
	public void Each_item_a_ball_hits_scores_its_points(MapItemCategory category, string text, int score, int balls) {
		StartRun();
		MapItemParent item = Place(category, 15);
		Program.Swipe("up");
		Program.Wait(0.9f);
		Assert.Equal(score, Utils.MyScore);
		Assert.Equal(text, UIGame.instance.txtTextEffect.text);
		Assert.Equal(balls, FootBallControl.instance.NumBall);
		Assert.True(item.isActionCheckDeath || !item.getAction()); // knocked away, or collected
	}

	[Fact]
	public void A_pickup_adds_a_ball_an_obstacle_ends_the_game_and_the_best_is_saved() {
		StartRun();
		// A ball pickup 3 ahead meets the player within 0.5 s: 3 + 1 gives 4 balls.
		Place(MapItemCategory.ItemQuaBong, 3);
		Program.Wait(0.5f);
		Assert.Equal(4, FootBallControl.instance.NumBall);

		Place(MapItemCategory.ObstacleBarrel, 3);
		Program.Wait(0.5f);
		Assert.Equal(PlayerStatus.Dealth, GamePlayManager.instance.playerSelected.playerStatus);
		// The game-over panel comes later than the death, so it is still hidden here and is
		// checked only after another 1.1 s.
		Assert.False(UI_GamePlay.instance.panelGameOver.activeSelf);
		Program.Wait(1.1f);

		UI_GamePlay ui = UI_GamePlay.instance;
		// The final score adds kick points and distance.
		string score = (Utils.MyScore + Utils.ScoreDistance).ToString();
		Assert.True(ui.panelGameOver.activeSelf);
		Assert.False(Utils.isRunGame);
		Assert.NotEqual("0", score);
		Assert.Equal(score, ui.txtScoreGameOver.text);
		Assert.Equal(score, ui.txtBestScore.text);
		// The nine other rows start at 150 (Lucas), and the short run ranks tenth below them; the
		// global rank is 1 because the Social stub's board holds only the local player's score.
		Assert.Equal("10", ui.txtMyRanking.text);
		Assert.Equal("1", ui.txtRankingGlobal.text);
		LeaderBoardGroup first = ui.lstLeaderBoardGroup[0], mine = ui.lstLeaderBoardGroup[9];
		Assert.Equal(new[] { "1", "Lucas", "150" }, new[] { first.txtRanking.text, first.txtName.text, first.txtScore.text });
		Assert.Equal(new[] { "10", "Tester", score }, new[] { mine.txtRanking.text, mine.txtName.text, mine.txtScore.text });
		// The player's row has its own name colour, and the other rows stay white.
		Assert.Equal(new Color(0x79 / 255f, 1, 0x3A / 255f, 1), mine.txtName.color);
		Assert.Equal(Color.white, first.txtName.color);

		// A board that holds no score of the player's leaves the rank as it was.
		GameServiceController service = SingletonParent<GameServiceController>.instance;
		// On a board with no score, the stub's LoadScores gives a null PlayerScore through
		// FirstOrDefault.
		service.googlePlayService.lstLeaderboardID[0] = "leaderboard_without_the_player";
		service.GetRanking();
		Assert.Equal("1", ui.txtRankingGlobal.text);

		// The rebuilt scene reads the same prefs path, so the best score must come back both as
		// MyHighScore and in the player's row, HighScore10.
		NewScene();
		Assert.Equal(score, Data.MyHighScore.ToString());
		Assert.Equal(score, Data.GetListHighScore.Single(h => h.KeyData == "HighScore10").Value.ToString());
	}

	[Fact]
	public void Toggles_flip_the_saved_settings_redraw_every_copy_and_mute() {
		PanelStartGame start = UnityEngine.Object.FindObjectOfType<PanelStartGame>();
		// Sound goes off first, so the Music tap plays no click, and clearing the buffer in
		// between leaves only the music line.
		Program.Tap("PanelStartGame.ClickToggleSound");
		output.GetStringBuilder().Clear();
		Program.Tap("PanelStartGame.ClickToggleMusic");
		Assert.Equal(0, Data.SoundFX);
		Assert.Equal(0, Data.MusicFX);
		// A toggle that is on stands for a setting that is off: both settings are 0 here while
		// every copy of the toggles is on.
		Assert.All(start.toggleSound.Concat(start.toggleMusic), t => Assert.True(t.isOn));
		Assert.Equal("[sound] pauses Music", output.ToString().Trim()); // and no click: the sound is off

		Program.Tap("PanelStartGame.ClickToggleSound");
		Assert.Equal(1, Data.SoundFX);
		Assert.All(start.toggleSound, t => Assert.False(t.isOn));
		Assert.EndsWith("[sound] plays FX_ButtonClick", output.ToString().Trim());

		output.GetStringBuilder().Clear();
		// Restarting with music saved as off pauses the music again during start-up.
		NewScene();
		Assert.Contains("[sound] pauses Music", output.ToString());
	}

	[Fact]
	public void Pause_stops_the_run_and_the_music_and_resume_restarts_them() {
		StartRun();
		Program.Wait(0.5f);
		Program.Tap("GamePlayManager.PauseGame");
		// The ground's z, taken just after the pause, must stay the same for 0.5 s and then fall
		// once the game resumes.
		float z = GroundControl.instance.lstGroundObject[0].transform.position.z;
		Program.Wait(0.5f);
		Assert.True(Utils.isPauseGame);
		Assert.True(UI_GamePlay.instance.panelPause.activeSelf);
		Assert.Equal(z, GroundControl.instance.lstGroundObject[0].transform.position.z);
		Assert.Contains("pauses Music", output.ToString());

		Program.Tap("GamePlayManager.ResumeGame");
		Program.Wait(0.5f);
		Assert.False(Utils.isPauseGame);
		Assert.True(GroundControl.instance.lstGroundObject[0].transform.position.z < z);
		Assert.Contains("resumes Music", output.ToString());
	}

	[Fact]
	public void The_shop_buys_with_enough_gold_refuses_without_and_selects() {
		Program.Tap("PanelStartGame.ButtonShop");
		ShopProductItem[] rows = Engine.Active<ShopProductItem>().ToArray();
		Assert.Equal(3, rows.Length);

		// The row number counts from 1: tapping 2 changes rows[1].
		Program.Tap("ShopProductItem.ButtonBuy", 3);
		Program.Tap("PanelConfigYesNo.ButtonYes");
		Assert.Equal("Not enough gold!", UI_GamePlay.instance.panelPopup.txtMsg.text);
		// The third product costs more than 300 gold; the second costs 200, since 300 falls to
		// 100.
		Assert.Equal(300, Data.MyGold);

		Program.Tap("ShopProductItem.ButtonBuy", 2);
		Program.Tap("PanelConfigYesNo.ButtonYes");
		Assert.Equal(100, Data.MyGold);
		Assert.Equal("100", UI_GamePlay.instance.txtGold.text);
		Assert.False(rows[1].btnBuy.activeSelf);
		Assert.True(rows[1].toggleSelectGroup.activeSelf);
		Assert.False(rows[1].toggleSelectCheck.activeSelf);

		Program.Tap("ShopProductItem.ButtonToggle", 2);
		Assert.Equal("Fire Ball", UI_GamePlay.instance.panelShop.shopProductInfo.txtNameTitle.text);
		Assert.True(rows[1].toggleSelectCheck.activeSelf);
		Assert.False(rows[0].toggleSelectCheck.activeSelf);
		// The second row's product has ID 1.
		Assert.Equal(1, Data.getProductSelect().ProductID);
	}

	[Fact]
	public void The_online_buttons_share_show_the_board_and_open_links_or_ask_for_a_connection() {
		// Each expectation follows the machine's network, because the stub's reachability asks
		// NetworkInterface; offline, no button prints and the popup stays shown.
		bool online = Application.internetReachability != NetworkReachability.NotReachable;
		foreach (string button in new[] { "ButtonShareFacebook", "ButtonLeaderBoard", "ButtonRatingLike", "ButtonMoreGame" }) {
			Program.Tap("PanelStartGame." + button);
		}
		string printed = output.ToString();
		Assert.Equal(online, printed.Contains("posts Football Runner - Download and play hot game https://play.google.com/store/apps/details?id=com.example.footballrunner"));
		Assert.Equal(online, printed.Contains("[play games] leaderboard leaderboard_best_score"));
		Assert.Equal(online, printed.Contains("opens market://details?id=com.example.footballrunner"));
		Assert.Equal(online, printed.Contains("opens https://play.google.com/store/search?q=football%20runner&c=apps"));
		Assert.Equal(online, !UI_GamePlay.instance.panelPopup.gameObject.activeSelf);
	}

	[Fact]
	public void Signing_in_at_start_names_the_players_row() {
		// Sign-in happens while the scene is built, so no tap is needed.
		Assert.True(SingletonParent<GameServiceController>.instance.isLogin);
		Assert.Equal("Tester", Data.GetListHighScore.Single(h => h.KeyData == "HighScore10").NamePeople);
	}

	[Fact]
	public void High_scores_sort_rank_and_the_players_row_only_rises() {
		// 55 enters the table, and the later 10 does not lower the player's row; 55 sits sixth
		// among the values, and getMyRaking gives 5 for it.
		Data.UpdateListHighScoreByMySelf(55);
		Data.UpdateListHighScoreByMySelf(10);
		var rows = Data.GetListHighScore;
		Assert.Equal(new float[] { 150, 120, 100, 80, 60, 55, 50, 40, 30, 20 }, rows.Select(r => r.Value));
		Assert.Equal(Enumerable.Range(1, 10), rows.Select(r => r.Rank));
		Assert.Equal(5, Data.getMyRaking());
	}

	[Fact]
	public void Selecting_an_unknown_product_clears_every_selection() {
		// An ID that matches no product leaves no product selected.
		Data.SetSelectProduct(99);
		Assert.Null(Data.getProductSelect());
	}

	[Fact]
	public void The_spawn_interval_stays_within_half_a_second_and_two() {
		MapItemControl control = MapItemControl.instance;
		StartRun();
		// A large differentItem pushes the interval down to its floor of 0.5 s; a negative one
		// pushes it up to its cap of 2 s.
		control.differentItem = 5;
		Program.Wait(2.02f);
		Assert.Equal(0.5f, control.timeMaxCreateItem);
		control.differentItem = -5;
		Program.Wait(0.52f);
		Assert.Equal(2f, control.timeMaxCreateItem);
	}

	[Fact]
	public void A_reused_item_or_ball_starts_clean() {
		StartRun();
		MapItemParent chest = Place(MapItemCategory.ItemChest, 15);
		Program.Swipe("up");
		Program.Wait(0.55f);
		FootBallObject ball = Engine.Active<FootBallObject>().Single();
		Program.Wait(1.5f);
		Assert.False(chest.getAction() || ball.getAction());

		Program.Swipe("up");
		Program.Wait(0.55f);
		// The second kick reuses the same ball object, and its velocity must equal a fresh kick's,
		// directFlick times Engine.Step, not one carried over from the first kick.
		Assert.Same(ball, Engine.Active<FootBallObject>().Single());
		Assert.Equal(FootBallControl.instance.directFlick * Engine.Step, ball.myRigibody.velocity);
		Program.Wait(1.5f);

		// The pool hands back the knocked chest with its flag cleared and no speed; unlike the
		// knocked chest in the kick test, which passed the player harmlessly, this one kills.
		Assert.Same(chest, Place(MapItemCategory.ItemChest, 3));
		Assert.False(chest.isActionCheckDeath);
		Assert.Equal(Vector3.zero, chest.myRigibody.velocity);
		Program.Wait(0.5f);
		Assert.Equal(PlayerStatus.Dealth, GamePlayManager.instance.playerSelected.playerStatus);
	}
}
