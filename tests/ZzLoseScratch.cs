using System;
using System.IO;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ZzLoseScratch
{
	readonly ITestOutputHelper o;
	public ZzLoseScratch(ITestOutputHelper o) { this.o = o; }
	const string Keys = "unlockedScene\ti6\ngunPurchased2\ti1\ncurUsingGun\ti2\ngun2damage\ti3\ngun2range\ti3\ngun2stability\ti3\ngun2zoom\ti3\n";
	static Session Mission(int maps, string mission, int next)
	{
		MenuUI.curMapIndex = 0;
		Session s = MenuTests.Played(Keys);
		s.Do("click Play", "click Missions");
		for (int i = 0; i < maps; i++) s.Do("click NextMap");
		s.Do("click " + mission);
		for (int i = 0; i < next; i++) s.Do("click NextScene");
		s.Do("click Start");
		return s;
	}
	static GameObject G(string n) => GameObject.Find(n);
	[Fact]
	public void Explore()
	{
		UnityEngine.Random.InitState(3);
		var s = Mission(0, "Mission1", 2);
		var a = G("Gunman1/Enemy(Clone)").GetComponent<EnemyA>();
		var b = G("Gunman2/Enemy(Clone)").GetComponent<EnemyA>();
		var pd = PlayerDamage.instance;
		o.WriteLine($"{Time.time} {a.actionState} {b.actionState} {EnemyA.numberEnemiesFiring} {pd.hitPoints} {GSet.settings.eAttack_damage} {GSet.settings.eAttack_minWaitBetweenDamTime} {GSet.settings.eAttack_maxWaitBetweenDamTime}");
		float hp = pd.hitPoints;
		for (int i = 0; i < 200; i++) { s.Do("wait 0.1"); if (pd.hitPoints != hp || i % 10 == 0) o.WriteLine($"{Time.time} {a.actionState} {b.actionState} {EnemyA.numberEnemiesFiring} {pd.hitPoints}"); hp = pd.hitPoints; }
		o.WriteLine(s.Do("aim Gunman1/Enemy(Clone)/Neck/Head", "click Fire"));
		o.WriteLine($"{Time.time} {a.isDead} {b.actionState} {EnemyA.numberEnemiesFiring} {pd.hitPoints}");
		s.Do("wait 6");
		o.WriteLine($"{Time.time} {b.actionState} {EnemyA.numberEnemiesFiring} {pd.hitPoints}");
		o.WriteLine(s.Do("aim Gunman2/Enemy(Clone)/LegR", "click Fire"));
		o.WriteLine($"{Time.time} {b.hitPoints} {b.actionState} {EnemyA.numberEnemiesFiring} {pd.hitPoints}");
		for (int i = 0; i < 100; i++) { s.Do("wait 1"); o.WriteLine($"{Time.time} {b.actionState} {EnemyA.numberEnemiesFiring} {pd.hitPoints} {pd.alreadyDead}"); if (GameController.gc.missionStatus != 0) break; }
		o.WriteLine(s.Do("drag 30 0"));
	}
}
