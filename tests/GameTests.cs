/*
 * Checks the game's scripts end to end on the stub engine. Each test builds the scene objects the
 * scripts read, with Scenes or by hand, and steps frames. It then calls what the player's buttons
 * and triggers would call and asserts on fields, texts, positions and PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using uCPf;
using Xunit;

public class GameTests : SceneTest
{
	const string Walk = "Horse_Armature|horse_walk";

	/// <summary>
	/// Starts mission id and records the reward in misCount before any progress is made. It fills
	/// both the object and kill counters, so either kind of mission counts as done, then steps two
	/// frames. The caller adds the returned reward to its expected XP.
	/// </summary>
	static int Finish(MissionManager missions, int id)
	{
		missions.GetMission(id, "boars");
		Frames(1);
		int pay = missions.misCount;
		missions.objectCurrent = missions.objectMax;
		missions.killCurrent = missions.killMax;
		Frames(2);
		return pay;
	}

	/// <summary>
	/// Mission 1 offers 100 per object and mission 2 offers 125 per kill. A finished mission shows
	/// "No task", and once SetMission has run a frame, XP and currency both equal the reward. The
	/// last check needs the three rewards to reach at least 1000 XP, so that 1 + XP / 1000 is above
	/// 1.
	/// </summary>
	[Fact]
	public void MissionsPayOnceAndTheirXpRaisesTheLevel()
	{
		GameManager gm = Scenes.Game();
		MissionManager missions = gm.GetComponent<MissionManager>();
		Frames(1);
		missions.GetMission(1, "");
		Assert.True(GameObject.Find("soundMissionActive").GetComponent<AudioSource>().isPlaying);
		Frames(1);
		Assert.Equal("0/" + missions.objectMax, missions.misProgress.text);
		Assert.Equal(missions.objectMax * 100, missions.misCount);
		missions.objectCurrent = missions.objectMax;
		Frames(1);
		int paid = missions.misCount;
		Assert.Equal("No task", missions.misText.text);
		missions.SetMission();
		Frames(1);
		Assert.Equal(paid, gm.playerInfo.XP);
		Assert.Equal(paid, gm.playerInfo.xpCurrency);

		missions.GetMission(2, "boars");
		Assert.Equal("Defent " + missions.killMax + " boars", missions.misText.text);
		Assert.Equal(missions.killMax * 125, missions.misCount);
		paid += Finish(missions, 2) + Finish(missions, 1);
		Assert.Equal(paid, gm.playerInfo.XP);
		Assert.Equal(1 + paid / 1000, gm.playerInfo.PLEVEL);
		Assert.True(gm.playerInfo.PLEVEL > 1);
	}

	/// <summary>
	/// Traced through GameManager.Update: XP 3500 gives 1 + 3500 / 1000 = 4. The loop runs for
	/// levels 2, 3 and 4, adding three herd points, and one child point for level 3 only.
	/// </summary>
	[Fact]
	public void LevelsGiveHerdPointsAndEveryThirdAChildPoint()
	{
		GameManager gm = Scenes.Game();
		Frames(1);
		Assert.Equal(1, gm.playerInfo.PLEVEL);
		Assert.Equal(0, gm.playerInfo.allyAmount);
		gm.playerInfo.XP = 3500;
		Frames(1);
		Assert.Equal(4, gm.playerInfo.PLEVEL);
		Assert.Equal(3, gm.playerInfo.allyAmount);
		Assert.Equal(1, gm.playerInfo.childAmount);
	}

	/// <summary>
	/// Together the four upgrades cost exactly the 200 given, and each one raises its maximum and
	/// current value from 100 to 200. With nothing left, a second health upgrade is refused. At
	/// level 10 it is refused even with 5000, and the text reads "bought". The water level read in
	/// a fresh scene after Application.LoadLevel shows that the upgrade outlives the scene's
	/// objects.
	/// </summary>
	[Fact]
	public void StatUpgradesRaiseTheMaximumAndStopAtTenOrWithoutThePrice()
	{
		GameManager gm = Scenes.Game();
		UpgradeManager up = gm.GetComponent<UpgradeManager>();
		PlayerController pc = gm.GetComponent<PlayerController>();
		Frames(1);
		gm.playerInfo.xpCurrency = 200;
		foreach (string stat in new[] { "hp", "wt", "ag", "fd" }) {
			up.UpgradeButton(stat);
		}
		Assert.Equal(0, gm.playerInfo.xpCurrency);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { up.healthLvl, up.waterLvl, up.agilityLvl, up.foodLvl });
		Assert.Equal(new[] { 200f, 200f, 200f, 200f }, new[] { pc.healthMax, pc.waterMax, pc.energyMax, pc.foodMax });
		Assert.Equal(new[] { 200f, 200f, 200f, 200f }, new[] { pc.healthCurrent, pc.waterCurrent, pc.energyCurrent, pc.foodCurrent });
		Frames(1);
		Assert.Equal("100", up.healthCountText.text);
		up.UpgradeButton("hp");
		Assert.Equal(1, up.healthLvl);

		up.healthLvl = 10;
		gm.playerInfo.xpCurrency = 5000;
		Frames(1);
		up.UpgradeButton("hp");
		Assert.Equal(10, up.healthLvl);
		Assert.Equal("bought", up.healthCountText.text);

		Application.LoadLevel("game");
		UpgradeManager next = Scenes.Game().GetComponent<UpgradeManager>();
		Frames(1);
		Assert.Equal(1, next.waterLvl);
	}

	/// <summary>
	/// Below level 5 the first skill stays locked even with currency. At level 5 the three skills
	/// take 11000 of 11200, and a second s1 takes nothing, which leaves 200. The horn then spends
	/// that 200, doubles dmg_multiplier and shows HornObject.
	/// </summary>
	[Fact]
	public void SkillsNeedLevelFiveAndAreBoughtOnceAndTheHornDoublesDamage()
	{
		GameManager gm = Scenes.Game();
		UpgradeManager up = gm.GetComponent<UpgradeManager>();
		Frames(1);
		gm.playerInfo.xpCurrency = 11200;
		up.UpgradeButton("s1");
		Assert.False(up.btnHeal.activeSelf);
		gm.playerInfo.PLEVEL = 5;
		foreach (string skill in new[] { "s1", "s2", "s3", "s1" }) {
			up.UpgradeButton(skill);
		}
		Assert.Equal(200, gm.playerInfo.xpCurrency);
		Assert.True(up.btnHeal.activeSelf && up.btnSwipe.activeSelf && up.btnSearch.activeSelf);
		Assert.False(up.SkillsCostTexts[1].activeSelf);

		up.UpgradeButton("Horn");
		Assert.Equal(2f, gm.GetComponent<PlayerController>().dmg_multiplier);
		Assert.True(up.HornObject.activeSelf);
		Assert.Equal(0, gm.playerInfo.xpCurrency);
	}

	/// <summary>
	/// Builds a neutralToAlly trigger with its buttons hidden and a FadeRed on an Image that starts
	/// disabled. Its hChild is a neutral horse at (-20, 0, 0), which the breeding test expects to
	/// be copied into a foal.
	/// </summary>
	static neutralToAlly Herd(GameManager gm)
	{
		neutralToAlly herd = new GameObject("herd").AddComponent<neutralToAlly>();
		herd.gameObject.AddComponent<SphereCollider>();
		herd.plGm = gm.gameObject;
		herd.btnGetAlly = new GameObject("btnGetAlly");
		herd.btnGetChild = new GameObject("btnGetChild");
		herd.btnGetAlly.SetActive(false);
		herd.btnGetChild.SetActive(false);
		herd.textLvl = new GameObject("textLvl");
		herd.textLvl.AddComponent<Text>();
		herd.allyConvas = new GameObject("allyConvas");
		herd.fadeToSex = new GameObject("fade").AddComponent<FadeRed>();
		herd.fadeToSex.gameObject.AddComponent<Image>().enabled = false;
		herd.hChild = Scenes.Horse("neutral", new Vector3(-20f, 0f, 0f)).gameObject;
		new GameObject("flurry").AddComponent<LANRIDORFlurry>();
		return herd;
	}

	/// <summary>
	/// With no herd point the horse is not offered, yet a copy of allyConvas appears. XP 1000
	/// reaches level 2 and gives one herd point, and leaving the trigger before GetOverHere cancels
	/// the offer. Recruiting spends the point, retags the horse "ally" and counts it in MyAlly and
	/// currentHorse. The herd's SphereCollider is then off for a while and on again.
	/// </summary>
	[Fact]
	public void RecruitingTakesAHerdPointAndMakesTheHorseAnAlly()
	{
		GameManager gm = Scenes.Game();
		neutralToAlly herd = Herd(gm);
		allyScript horse = Scenes.Horse("neutral", new Vector3(3f, 0f, 3f));
		Collider body = horse.GetComponent<CapsuleCollider>();
		Frames(1);
		herd.gameObject.SendMessage("OnTriggerEnter", body);
		Assert.False(herd.btnGetAlly.activeSelf);
		Assert.Equal("Increase your herd points to recruit new horse", herd.textLvl.GetComponent<Text>().text);
		Assert.NotNull(GameObject.Find("allyConvas(Clone)"));

		gm.playerInfo.XP = 1000;
		Frames(1);
		herd.gameObject.SendMessage("OnTriggerEnter", body);
		Assert.True(herd.btnGetAlly.activeSelf);
		herd.gameObject.SendMessage("OnTriggerExit", body);
		herd.GetOverHere();
		Assert.False(herd.btnGetAlly.activeSelf || horse.isAlly);

		herd.gameObject.SendMessage("OnTriggerEnter", body);
		Assert.Contains("Player and another horse are good friends now", Logged(herd.GetOverHere));
		Assert.True(horse.isAlly && horse.CompareTag("ally"));
		Assert.Equal(0, gm.playerInfo.allyAmount);
		Assert.Equal(1, gm.playerInfo.MyAlly);
		Assert.Equal(1, gm.GetComponent<PlayerController>().currentHorse);
		Frames(2, 0.2f);
		Assert.False(herd.GetComponent<SphereCollider>().enabled);
		Frames(1, 0.2f);
		Assert.True(herd.GetComponent<SphereCollider>().enabled);
	}

	/// <summary>
	/// XP 2000 reaches level 3, the first level that gives a child point. Breeding places a copy of
	/// hChild (2, 0, 2) from the partner as an ally with radius 1.4, while hChild itself stays
	/// neutral. The foal is shrunk to 0.6 on the next frame, and the red fade ends transparent and
	/// disabled.
	/// </summary>
	[Fact]
	public void BreedingTakesAChildPointAndMakesAFoalBesideThePartner()
	{
		GameManager gm = Scenes.Game();
		neutralToAlly herd = Herd(gm);
		allyScript partner = Scenes.Horse("ally", new Vector3(4f, 0f, 0f));
		partner.isAlly = true;
		Collider body = partner.GetComponent<CapsuleCollider>();
		Frames(1);
		herd.gameObject.SendMessage("OnTriggerEnter", body);
		Assert.Equal("Get higher level to breed", herd.textLvl.GetComponent<Text>().text);

		gm.playerInfo.XP = 2000;
		Frames(1);
		herd.gameObject.SendMessage("OnTriggerEnter", body);
		Assert.True(herd.btnGetChild.activeSelf);
		Assert.Contains("Player get a new child", Logged(herd.GetOverHere));
		GameObject foal = GameObject.Find("horse(Clone)");
		Assert.Equal(partner.transform.position + new Vector3(2f, 0f, 2f), foal.transform.position);
		Assert.True(foal.CompareTag("ally") && foal.GetComponent<allyScript>().isAlly);
		Assert.Equal(1.4f, foal.GetComponent<CapsuleCollider>().radius);
		Assert.True(herd.hChild.CompareTag("neutral"));
		Assert.False(herd.hChild.GetComponent<allyScript>().isAlly);
		Assert.True(partner.iFuckedWithYou);
		Assert.Equal(0, gm.playerInfo.childAmount);
		Assert.Equal(1, gm.playerInfo.MyChildren);
		Image fade = herd.fadeToSex.GetComponent<Image>();
		Assert.True(fade.enabled && fade.color.a == 1f);
		Frames(1);
		Assert.Equal(0.6f, foal.transform.localScale.x);
		Assert.False(foal.GetComponent<allyScript>().plane.activeSelf);
		Assert.True(herd.hChild.GetComponent<allyScript>().plane.activeSelf);
		Frames(100);
		Assert.False(fade.enabled || fade.color.a > 0f);
	}

	[Fact]
	public void NeutralHorseWalksAndKeepsTurningFarFromItsSpawn()
	{
		new GameObject("Player");
		allyScript horse = Scenes.Horse("neutral", new Vector3(0f, 0f, 0f));
		// Runs one frame at the origin first, so the horse's Awake and Start run before it is
		// moved away.
		Host.RunFrame(0.05f);
		// Beyond 10 units from its spawn every step turns the horse.
		horse.transform.position = new Vector3(0f, 0f, 30f);
		int steps = 0;
		for (int i = 0; i < 2000; i++) {
			Vector3 before = horse.transform.position;
			float heading = horse.transform.eulerAngles.y;
			Host.RunFrame(0.05f);
			if (Vector3.Distance(before, horse.transform.position) > 0f) {
				steps++;
				Assert.True(horse.anim.IsPlaying(Walk));
				Assert.NotEqual(heading, horse.transform.eulerAngles.y);
			}
		}
		Assert.True(steps > 0);
	}

	/// <summary>
	/// Starting at z 30, the ally closes on the Player at the origin: near z 20 after 50 frames and
	/// just under 8 after 150, where it stops without running. A non-aggressive boar in its trigger
	/// is left alone for 300 frames. The loop ends at the wolf's first hit, so the wolf has lost
	/// exactly one damage of 10, with the ally 2.5 to 3 units away.
	/// </summary>
	[Fact]
	public void AllyFollowsThePlayerAndFightsOnlyAnAggressiveAnimal()
	{
		new GameObject("Player");
		allyScript ally = Scenes.Horse("ally", new Vector3(0f, 0f, 30f));
		ally.isAlly = true;
		Frames(50);
		Assert.InRange(ally.transform.position.z, 19.5f, 20.1f);
		Assert.False(ally.plane.activeSelf);
		Frames(100);
		Assert.InRange(ally.transform.position.z, 7.7f, 8f);
		Assert.False(ally.anim.IsPlaying("Horse_Armature|horse_run"));

		BotController boar = new GameObject("boar") { tag = "Animal" }.AddComponent<BotController>();
		boar.transform.position = new Vector3(10f, 0f, 8f);
		boar.healthCurrent = 100f;
		Collider boarBody = boar.gameObject.AddComponent<SphereCollider>();
		ally.gameObject.SendMessage("OnTriggerStay", boarBody);
		Frames(300);
		Assert.Equal(100f, boar.healthCurrent);
		Assert.InRange(ally.transform.position.z, 7.7f, 8f);

		BotController wolf = new GameObject("wolf") { tag = "Animal" }.AddComponent<BotController>();
		wolf.transform.position = new Vector3(10f, 0f, 8f);
		wolf.healthCurrent = 100f;
		wolf.agressive = true;
		Collider wolfBody = wolf.gameObject.AddComponent<SphereCollider>();
		for (int i = 0; i < 3000 && wolf.healthCurrent == 100f; i++) {
			ally.gameObject.SendMessage("OnTriggerStay", boarBody);
			ally.gameObject.SendMessage("OnTriggerStay", wolfBody);
			Host.RunFrame(0.02f);
		}
		Assert.Equal(100f - ally.damage, wolf.healthCurrent);
		Assert.InRange(Vector3.Distance(ally.transform.position, wolf.transform.position), 2.5f, 3f);
	}

	/// <summary>
	/// Each item is paid for only once: the second buyTexture and buyColor take nothing. So 500
	/// falls by 300 for the skin and by 100 for the colour. The skin purchase is kept in
	/// PlayerPrefs under CustomSkinCoin0, and after blue is chosen, resetColor sets both pickers
	/// back to the red that was bought.
	/// </summary>
	[Fact]
	public void ShopSellsSkinsAndColours()
	{
		GameManager gm = Scenes.Game();
		viewBuy shop = new GameObject("shop").AddComponent<viewBuy>();
		shop.gameObject.AddComponent<Image>();
		shop.spArray = new[] { new Sprite() };
		shop.textureArray = new[] { new Texture() };
		shop.textureCount = new[] { 300 };
		shop.bought = new bool[1];
		shop.horseView = new Material();
		shop.gm = gm;
		shop.MyCoin = new GameObject("coin");
		shop.colorPicker = new GameObject("picker").AddComponent<Image>();
		shop.colorCount = 100;
		shop.cP = new GameObject("colorPicker").AddComponent<ColorPicker>();
		Frames(1);
		gm.playerInfo.xpCurrency = 500;
		shop.buyTexture();
		shop.buyTexture();
		Assert.Same(shop.textureArray[0], shop.horseView.mainTexture);
		Assert.Equal(200, gm.playerInfo.xpCurrency);
		Assert.False(shop.MyCoin.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("CustomSkinCoin0"));

		Color red = new Color(1f, 0f, 0f);
		shop.colorPicker.color = red;
		shop.buyColor();
		shop.buyColor();
		Assert.Equal(red, shop.horseView.color);
		Assert.Equal(100, gm.playerInfo.xpCurrency);
		Assert.Equal(1, gm.GetComponent<PlayerController>().currentColor);

		shop.colorPicker.color = new Color(0f, 0f, 1f);
		shop.resetColor();
		Assert.Equal(red, shop.colorPicker.color);
		Assert.Equal(red, shop.cP.color);
	}
}
