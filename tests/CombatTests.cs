/*
 * These tests run the game scene through Play and Session, stepping whole frames and checking
 * bullets, rocks, rewards and crash damage through positions, hp, score and the fever gauge. Each
 * test begins with Play.Game, which starts at the title and clicks into the game. NextVolley is
 * the shared helper: it compares the live Bullet-tagged objects before and after each step to pick
 * out one fresh volley among shots still in flight. Tests that change the bullet level throw away
 * the first volley, because it may have been fired before the change.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Auto-fire, rocks, shooting rocks and crashing into them.
public class CombatTests
{
	/// <summary>
	/// The twenty rock objects looked up by name, five of each kind; a rock's kind is read from its
	/// tag (Nomal, Hard, Speed or Poison), as dicHp below does.
	/// </summary>
	static readonly string[] astrRocks = { "rock_Nomal", "rock_Nomal1", "rock_Nomal2", "rock_Nomal3", "rock_Nomal4", "rock_Hard", "rock_Hard1", "rock_Hard2", "rock_Hard3", "rock_Hard4",
		"rock_Speed", "rock_Speed1", "rock_Speed2", "rock_Speed3", "rock_Speed4", "rock_Poison", "rock_Poison1", "rock_Poison2", "rock_Poison3", "rock_Poison4" };

	// Steps until shots appear that were not out before, and returns the newest volley.
	static List<GameObject> NextVolley()
	{
		List<GameObject> lstOld = Play.Live("Bullet");
		// It gives up after 13 frames with an empty list, so a bullet level that fires nothing (0
		// or 5 in the theory below) yields no shots instead of looping forever.
		for (int i = 0; i < 13; i++)
		{
			Session.Frames(1);
			// Except compares by reference here, because Object.Equals is ReferenceEquals, so
			// shots from earlier volleys still in flight are left out.
			List<GameObject> lstNew = Play.Live("Bullet").Except(lstOld).ToList();
			if (lstNew.Count > 0) return lstNew;
		}
		return new List<GameObject>();
	}

	[Fact]
	public void ShotsFlyForwardFromThePlayerAndExpire()
	{
		Play.Game();
		GameObject goShot = NextVolley().Single();
		// A precision of 0 rounds both values to whole units before comparing, so the shot leaves
		// from the player's own x.
		Assert.Equal(Play.PlayerObj.position.x, goShot.transform.position.x, 0);
		float fZ = goShot.transform.position.z;
		Assert.True(fZ > Play.PlayerObj.position.z);
		Session.Frames(10);
		Assert.True(goShot.transform.position.z > fZ + 50f);
		Session.Frames(120);
		// The implicit bool of Object turns false once the shot is destroyed, so this checks that
		// it has expired after 130 frames in all.
		Assert.False(goShot);
	}

	[Theory]
	[InlineData(1, new float[] { 0 })]
	[InlineData(2, new float[] { -2, 2 })]
	[InlineData(3, new float[] { -4, 0, 4 })]
	[InlineData(4, new float[] { -6, -2, 2, 6 })]
	[InlineData(0, new float[0])]
	[InlineData(5, new float[0])]
	public void VolleySizeAndSpacingFollowTheBulletLevel(int iLevel, float[] afOffsets)
	{
		Play.Game();
		Play.Player.iPlayer_bullet = iLevel;
		// This first volley is thrown away, since it may have been fired before the new level was
		// read; only the next one is measured.
		NextVolley();
		List<GameObject> lstVolley = NextVolley();
		Assert.Equal(afOffsets.Length, lstVolley.Count);
		// The shots' x offsets from the player, sorted. For level 3 they must be -4, 0 and 4:
		// shots 4 apart, centred on the player.
		float[] afX = lstVolley.Select(go => go.transform.position.x - Play.PlayerObj.position.x).OrderBy(x => x).ToArray();
		for (int i = 0; i < afX.Length; i++) Assert.Equal(afOffsets[i], afX[i], 0);
		// All shots of one volley leave at the same z; an empty volley gives a count of 0, which
		// also passes.
		Assert.True(lstVolley.Select(go => go.transform.position.z).Distinct().Count() <= 1);
	}

	[Fact]
	public void RocksLaunchFarAheadWithHpByKindAndSpeedFlyInAndComeBack()
	{
		Play.Game();
		// Fly is held so that the player stays up and does not fall below the bound, which would
		// cost hp and end the run.
		Play.HoldFly();
		Session.Frames(620);
		GameSpeed scptSpeed = Play.Get<GameSpeed>("Obj_GameSpeed");
		RockJen scptJen = Play.Get<RockJen>("Obj_RockJen");
		Dictionary<string, int> dicHp = new Dictionary<string, int> { { "Nomal", 3 }, { "Hard", 6 }, { "Speed", 3 }, { "Poison", 100 } };
		List<RockInfo> lstRocks = astrRocks.Select(Play.Get<RockInfo>).ToList();
		// Rocks that are already marked as flying at this point are not treated as new launches in
		// the loop below.
		HashSet<RockInfo> setFlying = new HashSet<RockInfo>(lstRocks.Where(r => r.getMark()));
		HashSet<RockInfo> setLaunched = new HashSet<RockInfo>();
		// A short launch interval makes launches frequent enough that all four kinds appear within
		// the next 120 frames.
		scptJen.fIntervalTime = 1;
		for (int i = 0; i < 120; i++)
		{
			Session.Frames(1);
			foreach (RockInfo r in lstRocks.Where(r => r.getMark() && !setFlying.Contains(r)))
			{
				Vector3 v3 = r.transform.position;
				// A fresh rock's hp is its kind's base times the game speed truncated to an int;
				// for example, a Hard rock at speed 2.4 gives 6 * 2 = 12.
				Assert.Equal(dicHp[r.tag] * (int)scptSpeed.getGameSpeed(), r.getHp());
				Assert.True(v3.z > 950f && v3.x >= -100f && v3.x < 100f && v3.y >= -100f && v3.y < 100f);
				setLaunched.Add(r);
			}
			setFlying = new HashSet<RockInfo>(lstRocks.Where(r => r.getMark()));
		}
		Assert.True(scptSpeed.getGameSpeed() >= 2f);
		Assert.Equal(4, setLaunched.Select(r => r.tag).Distinct().Count());

		// A very large interval stops new launches, so the rocks checked below are only the ones
		// already in flight.
		scptJen.fIntervalTime = 1e9f;
		RockInfo[] aInFlight = setLaunched.Where(r => r.transform.position.z > 100f).ToArray();
		float[] afZ = aInFlight.Select(r => r.transform.position.z).ToArray();
		Session.Frames(10);
		// Every rock still beyond z 100 must come more than 10 units closer to the player within
		// 10 frames.
		for (int i = 0; i < aInFlight.Length; i++) Assert.True(aInFlight[i].transform.position.z < afZ[i] - 10f);

		RockInfo rock = aInFlight[0];
		// This puts the rock behind the player; within two frames it is parked at z -500 with its
		// mark cleared.
		rock.transform.position = new Vector3(10, 10, -549);
		Session.Frames(2);
		Assert.Equal(-500f, rock.transform.position.z);
		Assert.False(rock.getMark());
	}

	[Fact]
	public void ShotTakesOneHpAndTheLastHitExplodesTheRockForItsReward()
	{
		Play.Game();
		RockInfo rock = Play.Get<RockInfo>("rock_Nomal");
		// With 2 hp, the first hit leaves the rock alive, so hp loss and the reward can be checked
		// apart.
		rock.setHp(2);
		GameObject goShot = NextVolley().Single();
		// Place adds the player's position, so this offset puts the rock exactly 20 units ahead of
		// the shot on the shot's line.
		Play.Place(rock.gameObject, goShot.transform.position + new Vector3(0, 0, 20) - Play.PlayerObj.position);
		for (int i = 0; i < 20 && rock.getHp() == 2; i++) Session.Frames(1);
		Assert.Equal(1, rock.getHp());
		Assert.False(goShot);
		// A hit that does not finish the rock earns no score.
		Assert.Equal(0, Play.Score);

		// The next shots, fired along the same line, finish the rock: it explodes once, the Nomal
		// reward of 10 points and 0.05 gauge is paid, and the rock is parked at z -500.
		Session.Frames(20);
		Assert.Contains("se_explosion", Play.Played());
		Assert.Single(Host.LiveObjects().FindAll(go => go.name == "RockExplosion(Clone)"));
		Assert.Equal(-500f, rock.transform.position.z);
		Assert.Equal(10, Play.Score);
		Assert.Equal(0.05f, Play.Fever.gage, 3);
	}

	// Both shots of a volley reach a rock with 1 hp in the same step; its reward is paid once.
	[Theory]
	[InlineData("rock_Nomal", 10, 0.05f)]
	[InlineData("rock_Hard", 40, 0.1f)]
	[InlineData("rock_Speed", 30, 0.1f)]
	[InlineData("rock_Poison", 1000, 0.5f)]
	public void EachKindPaysItsRewardOnce(string strRock, int iScore, float fGauge)
	{
		Play.Game();
		Play.Player.iPlayer_bullet = 2;
		NextVolley();
		List<GameObject> lstVolley = NextVolley();
		RockInfo rock = Play.Get<RockInfo>(strRock);
		rock.setHp(1);
		Vector3 v3Shot = lstVolley[0].transform.position;
		// The two level-2 shots fly at x -2 and +2 from the player; centring the rock on the
		// player's x puts it between them, so both reach it in the same step, while score and
		// gauge must still equal a single reward.
		rock.transform.position = new Vector3(Play.PlayerObj.position.x, v3Shot.y, v3Shot.z + 20f);
		Session.Frames(10);
		Assert.Equal(iScore, Play.Score);
		Assert.Equal(fGauge, Play.Fever.gage, 3);
	}

	[Fact]
	public void CrashCostsHpAndABulletLevelThenGivesThreeSecondsOfSafety()
	{
		Play.Game();
		Play.Player.iPlayer_bullet = 3;
		float fHp = Play.Player.iPlayer_Hp;
		// An offset of zero puts the rock right on the player, so they collide at the next step.
		Play.Place(GameObject.Find("rock_Nomal"), new Vector3());
		Session.Frames(2);
		Assert.Equal(fHp - 0.2f, Play.Player.iPlayer_Hp, 2);
		Assert.Equal(2, Play.Player.iPlayer_bullet);
		Assert.Contains("se_crash", Play.Played());
		Assert.True(GameObject.Find("Shield") != null);

		// A second crash during the safety window costs neither hp nor a bullet level.
		Play.Place(GameObject.Find("rock_Hard"), new Vector3());
		Session.Frames(2);
		Assert.Equal(fHp - 0.2f, Play.Player.iPlayer_Hp, 2);
		Assert.Equal(2, Play.Player.iPlayer_bullet);
	}

	[Fact]
	public void PoisonCostsTwoStepsBulletsStayAtOneAndHitsCostAgainAfterTheWindow()
	{
		Play.Game();
		// Holding Fly keeps the player from falling, since a fall would also drain hp and upset
		// the hp arithmetic below.
		Play.HoldFly();
		float fHp = Play.Player.iPlayer_Hp;
		Play.Place(GameObject.Find("rock_Poison"), new Vector3());
		Session.Frames(2);
		Assert.Equal(fHp - 0.4f, Play.Player.iPlayer_Hp, 2);
		Assert.Equal(1, Play.Player.iPlayer_bullet);

		// After these frames the Shield has gone, and the window is over, so the Speed rock costs
		// the normal 0.2 again.
		Session.Frames(185);
		Assert.Null(GameObject.Find("Shield"));
		fHp = Play.Player.iPlayer_Hp;
		Play.Place(GameObject.Find("rock_Speed"), new Vector3());
		Session.Frames(2);
		Assert.Equal(fHp - 0.2f, Play.Player.iPlayer_Hp, 2);
	}
}
