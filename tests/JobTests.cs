using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// One test a job of ../shared/JOBS.md, played as the example plays it, then the rules they rest on.
/// One class, so that the tests run one at a time on the engine's static state.
/// </summary>
public class JobTests
{
	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		Debug.log.Clear();
		// FinalObj leaves next raised once its button has come in.
		FinalObj.next = false;
	}

	static bool Shown(string parent, int child) => GameObject.Find(parent).transform.GetChild(child).gameObject.activeSelf;

	static int Played(string name) => GameObject.Find(name).GetComponent<AudioSource>().plays;

	static void AssertAt(float x, float y, string name)
	{
		var position = GameObject.Find(name).transform.localPosition;
		Assert.Equal((x, y), (position.x, position.y));
	}

	[Fact]
	public void Menu_resets_the_game_keeps_stored_unlocks_locks_the_rest_and_picks_a_flavour()
	{
		PlayerPrefs.SetInt("Blue", 2);
		GameManager.Instance.fruitCount = 4;
		GameManager.Instance.FinalGame = 1;
		var menu = Play.Menu();
		Assert.Equal((1, 0, 0), (GameManager.Instance.PlayGame, GameManager.Instance.fruitCount, GameManager.Instance.FinalGame));
		Assert.Equal((1, 2, 1), (PlayerPrefs.GetInt("Straw"), PlayerPrefs.GetInt("Blue"), PlayerPrefs.GetInt("Rasp")));
		Assert.Equal((true, false, true), (menu.Lock1.activeSelf, menu.Lock2.activeSelf, menu.Lock3.activeSelf));
		Assert.True(GameObject.Find("Blueberry").GetComponent<tk2dButton>().enabled);
		Assert.True(GameObject.Find("Blueberry").GetComponent<ScaleBtnEffect>().enabled);
		Assert.False(GameObject.Find("Strawberry").GetComponent<tk2dButton>().enabled);
		Assert.Equal(1, GameManager.Instance.fruitSelect);
		Assert.True(menu.loading.activeSelf);
		Assert.Equal(1, Played("TouchSound"));
	}

	[Fact]
	public void A_rewarded_ad_watched_to_the_end_unlocks_its_flavour_at_once()
	{
		var menu = Scenes.Selection();
		Frames.Run(0.1f);
		Advertisement.SetNextResult(ShowResult.Finished);
		menu.ShowRewardedAd(3);
		Assert.Equal(2, PlayerPrefs.GetInt("Rasp"));
		Assert.False(menu.Lock3.activeSelf);
		Assert.True(GameObject.Find("Raspberry").GetComponent<tk2dButton>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("Straw"));
		Assert.False(menu.popup.activeSelf);
	}

	[Fact]
	public void With_no_ad_ready_the_popup_shows_for_0_8_s_and_a_skipped_ad_changes_nothing()
	{
		var menu = Scenes.Selection();
		Frames.Run(0.1f);
		menu.ShowRewardedAd(1);
		Assert.True(menu.popup.activeSelf);
		Frames.Run(0.7f);
		Assert.True(menu.popup.activeSelf);
		Frames.Run(0.2f);
		Assert.False(menu.popup.activeSelf);
		Advertisement.SetNextResult(ShowResult.Skipped);
		menu.ShowRewardedAd(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Straw"));
		Assert.True(menu.Lock1.activeSelf);
		Assert.False(GameObject.Find("Strawberry").GetComponent<tk2dButton>().enabled);
		Assert.False(menu.popup.activeSelf);
	}

	[Fact]
	public void Pouring_pours_the_milk_fills_the_bowl_and_asks_for_the_fruit_scene()
	{
		Play.Pouring();
		var milk = Play.Item(0).transform;
		Assert.False(milk.GetChild(0).gameObject.activeSelf);
		Assert.Equal(1, Played("PourSound"));
		var scale = GameObject.Find("PMilk").transform.localScale;
		Assert.Equal((1f, 1f), (scale.x, scale.y));
		Assert.True(Shown("ToPlaced", 4));
		AssertAt(2.3698f, 0.1123f, "NextBtn");
		Assert.Contains("Application.LoadLevel 5FruitMis", Debug.log);
	}

	[Fact]
	public void Fruit_tips_the_chosen_flavour_into_place_and_asks_for_rolling()
	{
		GameManager.Instance.fruitSelect = 2;
		Play.Fruit();
		Assert.Equal(new[] { 2 }, Enumerable.Range(0, Scenes.Flavours).Where(i => Shown("ToPlaced", i)));
		Assert.False(Shown("Bowl", 2));
		AssertAt(2.3698f, 0.1123f, "NextBtn");
		Assert.Contains("Application.LoadLevel 6Rolling", Debug.log);
	}

	[Fact]
	public void Rolling_shows_the_flavour_tips_it_into_place_and_asks_for_the_jigsaw_and_an_ad()
	{
		GameManager.Instance.fruitSelect = 3;
		var roll = Play.Rolling();
		Assert.True(Shown("Flavoured", 3));
		Assert.True(roll.Shovelii.activeSelf);
		Assert.True(Shown("ToPlaced", 3));
		Assert.False(Shown("ToPlaced", 1));
		AssertAt(2.3698f, -1.27f, "NextBtn");
		Assert.Equal(new[] { "Application.LoadLevel 7Jigsaw", "TsAdsManager: a Unity ad" }, Debug.log);
	}

	[Fact]
	public void Jigsaw_shows_the_flavour_and_after_the_shovel_asks_for_decor()
	{
		GameManager.Instance.fruitSelect = 0;
		Play.Jigsaw();
		Assert.True(Shown("Flavoured", 0));
		AssertAt(2.3698f, -1.27f, "NextBtn");
		Assert.Contains("Application.LoadLevel 8Decor", Debug.log);
	}

	[Fact]
	public void Packing_machine_takes_two_items_through_stops_after_the_third_trip_and_asks_for_the_finish()
	{
		var machine = Play.Packing();
		Assert.Equal(1, machine.c);
		Assert.Equal(1f, GameObject.Find("PBar1").GetComponent<tk2dSprite>().color.a);
		Assert.Equal(1f, GameObject.Find("PBar2").GetComponent<tk2dSprite>().color.a);
		Assert.False(PackBatObj.OnStatus);
		Assert.False(GameObject.Find("MachineSound").GetComponent<AudioSource>().isPlaying);
		Assert.NotEqual(0f, machine.fan.transform.localEulerAngles.z);
		AssertAt(0, 0, "tk2dCamera");
		AssertAt(2.3698f, 0.1123f, "NextBtn");
		Assert.Contains("Application.LoadLevel FinalScene", Debug.log);
	}

	[Fact]
	public void Finish_screen_brings_the_next_button_once_and_its_buttons_ask_for_their_pages()
	{
		GameManager.Instance.fruitSelect = 1;
		Play.Finish();
		Assert.True(Shown("Flavoured", 1));
		AssertAt(0, 0, "Flavoured");
		Assert.False(GameObject.Find("Belt").GetComponent<tk2dSpriteAnimator>().isPlaying);
		AssertAt(0, 0, "Dessert");
		AssertAt(6.75f, -2.24f, "NextBtn");
		Assert.Equal(new[] { "TsAdsManager: a Chartboost ad", "TsAdsManager: the rate-us page", "Application.LoadLevel 2Selection", "Application.LoadLevel 0" }, Debug.log);
	}

	[Fact]
	public void Hint_hand_bobs_0_1_down_and_back_for_ever()
	{
		Frames.Clear();
		var hand = Scenes.Obj("Hand", null, 0, -1).transform;
		hand.gameObject.AddComponent<HandMove>();
		var heights = Enumerable.Range(0, 120).Select(i => { Frames.Run(1 / 30f); return hand.localPosition.y; }).ToList();
		Assert.Equal((-1.1f, -1f), (heights.Min(), heights.Max()));
		Assert.True(heights.Count(y => y == -1.1f) >= 2 && heights.Count(y => y == -1f) >= 2);
	}

	[Fact]
	public void Drop_rocks_then_after_a_second_falls_with_its_push()
	{
		Frames.Clear();
		var drop = Scenes.Obj("Drop");
		var body = drop.AddComponent<Rigidbody>();
		body.isKinematic = true;
		drop.AddComponent<ReadyGo>();
		int Angles() => Enumerable.Range(0, 4).Select(i => { Frames.Run(1 / 30f); return drop.transform.localEulerAngles.z; }).Distinct().Count();
		Frames.Run(0.5f);
		Assert.True(Angles() > 1);
		Assert.True(body.isKinematic);
		Frames.Run(0.5f);
		Assert.False(body.isKinematic);
		Assert.Equal(100 * Time.deltaTime, body.velocity.x);
		Assert.Equal(1, Angles());
		Frames.Run(2);
		Assert.True(body.velocity.y < 0);
		Assert.True(drop.transform.position.x > 5);
	}

	[Fact]
	public void An_item_dropped_away_goes_back_and_does_nothing_and_on_its_target_does_its_step_once()
	{
		var jigsaw = Scenes.Jigsaw();
		Frames.Run(0.1f);
		jigsaw.Adding();
		Frames.Run(2);
		var shovel = Play.Item(0);
		var start = shovel.transform.position;
		Frames.Drag(shovel, new Vector3(-4, -3, 0));
		Assert.Equal(start, shovel.transform.position);
		Frames.Run(3);
		AssertAt(2.3698f, 5, "NextBtn");
		var target = GameObject.Find("ToPlaced").transform.position;
		Frames.Drag(shovel, target);
		Assert.True(JigsawObj.next);
		Frames.Run(0.1f);
		Frames.Drag(shovel, target);
		Assert.False(JigsawObj.next);
	}
}
