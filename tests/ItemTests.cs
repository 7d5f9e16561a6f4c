/*
 * These tests spawn item, coin and cloud prefabs a little ahead of the player, step frames, and
 * check what the game changes on pickup: player fields, score, fever gauge, effect objects and
 * sounds. PickUp is the shared helper, and it also asserts that the item has been consumed. The
 * last test fills the gauge to start fever, then follows its timer to the end, when speeds, the
 * magnet and the gauge are restored.
 */
using UnityEngine;
using Xunit;

// Items, coins and fever.
public class ItemTests
{
	// An item comes at the player from just ahead; it is picked up and goes.
	static void PickUp(GameObject goPrefab)
	{
		// Thirty units straight ahead is close enough for the item to reach the player within the
		// 15 frames below.
		GameObject goItem = Play.Spawn(goPrefab, new Vector3(0, 0, 30));
		Session.Frames(15);
		Assert.False(goItem);
	}

	static bool Shows(string name) => GameObject.Find(name) != null;

	[Fact]
	public void ItemsAndCoinsTakeEffectWithTheirEffectsAndSound()
	{
		Play.Game();
		ItemManager scptItems = Play.Get<ItemManager>("Obj_ItemManager");
		PlayerInfo scptPlayer = Play.Player;
		// Hp starts at 0.5 so that the heal's 0.1 gain is visible below the cap of 1.
		scptPlayer.iPlayer_Hp = 0.5f;

		PickUp(scptItems.speedUpItem);
		Assert.Equal(0.2f, scptPlayer.fPlayer_MovementSpeed);
		Assert.True(scptPlayer.speedUp_time > 4000f);
		Assert.True(Shows("SpeedEffect(Clone)") && Shows("SpeedAura(Clone)"));
		PickUp(scptItems.healUpItem);
		Assert.Equal(0.6f, scptPlayer.iPlayer_Hp, 2);
		PickUp(scptItems.bulletUpItem);
		Assert.Equal(2, scptPlayer.iPlayer_bullet);
		PickUp(scptItems.magneticItem);
		Assert.True(scptPlayer.magnetic_time > 4000f);
		Assert.True(Shows("MagneticEffect(Clone)") && Shows("MagneticAura(Clone)"));
		PickUp(Play.Get<CoinManager>("Obj_CoinManager").coin);
		Assert.Equal(10, Play.Score);
		Assert.Equal(0.01f, Play.Fever.gage, 3);
		Assert.True(Shows("CoinEffect(Clone)"));
		// One se_pickup sound is expected for each of the five pickups above.
		Assert.Equal(5, Play.Played().FindAll(s => s == "se_pickup").Count);
	}

	[Fact]
	public void BulletUpStopsAtFourAndHealStopsAtOne()
	{
		Play.Game();
		ItemManager scptItems = Play.Get<ItemManager>("Obj_ItemManager");
		Play.Player.iPlayer_bullet = 4;
		PickUp(scptItems.bulletUpItem);
		Assert.Equal(4, Play.Player.iPlayer_bullet);
		Play.Player.iPlayer_Hp = 0.95f;
		PickUp(scptItems.healUpItem);
		// 0.95 plus a heal would pass 1, so the value must stay between 0.99 and 1.
		Assert.InRange(Play.Player.iPlayer_Hp, 0.99f, 1f);
	}

	[Fact]
	public void MagnetPullsItemsTowardThePlayer()
	{
		Play.Game();
		PickUp(Play.Get<ItemManager>("Obj_ItemManager").magneticItem);
		// The coin starts 60 units to the side; after 10 frames, a side gap of less than 55 shows
		// that the magnet has pulled it in.
		GameObject goCoin = Play.Spawn(Play.Get<CoinManager>("Obj_CoinManager").coin, new Vector3(60, 0, 400));
		Session.Frames(10);
		Assert.True(goCoin.transform.position.x - Play.PlayerObj.position.x < 55f);
	}

	[Fact]
	public void FullGaugeStartsFeverThatBlowsUpNearRocksAndThenEnds()
	{
		Play.Game();
		Play.HoldFly();
		Session.Frames(100);
		Ultimate scptFever = Play.Fever;
		// 0.995 plus the coin's 0.01 gauge crosses 1, and that starts fever.
		scptFever.gage = 0.995f;
		PickUp(Play.Get<CoinManager>("Obj_CoinManager").coin);
		RockInfo rock = Play.Get<RockInfo>("rock_Hard");
		// The rock is put off to the side and below the player, away from the shots' line, so it
		// is the fever that destroys it, not the bullets.
		Play.Place(rock.gameObject, new Vector3(50, -50, 100));
		GameObject goCloud = Play.Spawn(Play.Get<CloudManager>("Obj_CloudManager").c1, new Vector3(0, 0, 500));
		Session.Frames(3);
		Assert.Equal(-500f, rock.transform.position.z);
		Assert.Equal(20, Play.Score);
		Assert.True(scptFever.PI.superPower && scptFever.PI.magnetic_time > 0f);
		Assert.Equal(500f, scptFever.BM.fSpeed);
		Assert.Equal(2000f, goCloud.GetComponent<CloudMove>().fSpeed);
		Assert.True(scptFever.goFever.activeSelf);

		while (scptFever.timer <= 500f) Session.Frames(1);
		Session.Frames(1);
		// One frame after the timer passes 500, fever is over: bullet speed goes back to 50,
		// launches are pushed far apart, and the magnet is switched off.
		Assert.Equal(50f, scptFever.BM.fSpeed);
		Assert.Equal(10000f, scptFever.RJ.fIntervalTime);
		Assert.Equal(0f, scptFever.PI.magnetic_time);
		Session.Frames(40);
		Assert.False(scptFever.goFever.activeSelf);
		while (scptFever.timer > 0f) Session.Frames(1);
		// The gauge is only emptied once the timer has run down to 0, and its Image fill is
		// emptied with it.
		Assert.Equal(0f, scptFever.gage);
		Assert.Equal(0f, scptFever.goGauge.GetComponent<UnityEngine.UI.Image>().fillAmount);
	}
}
