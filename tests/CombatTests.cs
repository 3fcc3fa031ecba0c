// Race combat on scene0: shooting, hits and kills, the opponents' fire, explosion and respawn, barrels and ramps.
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
    /// <summary>
    /// Looked up on every use, so after a second Race in the same test it reaches the new scene's
    /// car.
    /// </summary>
    static player_car_s Player { get { return GameObject.Find("player_car").GetComponent<player_car_s>(); } }
    static enemy_s Enemy(string name) { return GameObject.Find(name).GetComponent<enemy_s>(); }
    static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }

    // scene0 with the player's car 0 (weapon level 2), started at once without the countdown.
    static Play Race(int car = 0, bool opponents = false)
    {
        var play = new Play("scene0", "eng", ("language", "eng"), ("car_number", car), ("lvl_weapon" + car, 2), ("sound_value", 100f));
        // Thirty frames pass before start_race_now reaches the player; the opponents get it only
        // when asked.
        play.Run("frames 30", "tap player_car start_race_now");
        if (opponents) foreach (GameObject e in GameObject.FindGameObjectsWithTag("tag_enemy")) e.SendMessage("start_race_now");
        return play;
    }

    [Fact]
    public void SpaceOrTheAttackButtonFiresABurstAtTheOpponentInSightAndLapsRefillShots()
    {
        var play = Race();
        play.Run("frames 2");
        Assert.Equal("enemy_car 2", Player.closed_enemy.name);
        Assert.True(play.Drawn("texture player_car.aim_image"));
        // One space press spawns one flash and one bullet clone and leaves shot at 1.
        play.Run("key space 1", "frames 2");
        Assert.Equal(1, Player.shot);
        Assert.Equal(1, Count("player_car.bullets_flash0(Clone)"));
        Assert.Equal(1, Count("player_car.bullets0(Clone)"));
        play.Run("frames 18");
        // Three hits of 0.15 / 0.8 each leave 1 - 0.5625 = 0.4375 hp.
        Assert.Equal(1 - 3 * 0.15f / 0.8f, Enemy("enemy_car 2").hp, 3);
        // The touch at 86, 634 fires again, taking shot from 1 to 0 and hiding the aim image; a
        // completed lap refills shot to 2.
        play.Run("touch 86 634", "frames 3");
        Assert.Equal(0, Player.shot);
        Assert.False(play.Drawn("texture player_car.aim_image"));
        play.Run("tap player_car lap_completed_event");
        Assert.Equal(2, Player.shot);
    }

    [Fact]
    public void AKillGivesTheAttackBonusAndFiveKillsAndAWinSetDestructionMaster()
    {
        var play = Race();
        // By the trace above, one burst leaves the enemy at 0.4375 and a second takes 0.5625 more.
        // So only the second burst kills, which pays a bonus of 200 and sets first_blood and
        // gc_enemy_death.
        play.Run("key space 1", "frames 20");
        Assert.Equal(0, Player.enemys_kills);
        play.Run("key space 1", "frames 20");
        Assert.True(play.Drawn("label \"ATTACK BONUS!\""));
        Assert.Equal(200, Player.bonus);
        Assert.Equal(1, Player.enemys_kills);
        Assert.Equal(1, PlayerPrefs.GetInt("first_blood"));
        Assert.Equal(1, PlayerPrefs.GetInt("gc_enemy_death"));

        // Setting passed_point to 1000 with 4 kills opens level 1 but keeps destruction_master at
        // 0; a fresh race with 5 kills sets it to 1.
        Player.enemys_kills = 4;
        Player.passed_point = 1000;
        play.Run("frames 2");
        Assert.Equal(1, PlayerPrefs.GetInt("1LevelOpened"));
        Assert.Equal(0, PlayerPrefs.GetInt("destruction_master"));
        play = Race();
        Player.enemys_kills = 5;
        Player.passed_point = 1000;
        play.Run("frames 2");
        Assert.Equal(1, PlayerPrefs.GetInt("destruction_master"));
    }

    [Fact]
    public void OpponentsShootAndTheElectroshockMakesThePlayerSwerve()
    {
        // With a police car (7) the opponents are car 4, whose cannon 5 is the electroshock.
        var play = Race(7, true);
        // With attack_only_player set on every opponent and the player's yaw starting at 0, after
        // 100 frames hp is below 1, the mesh_for_b5 renderer is on and the yaw has changed.
        foreach (GameObject e in GameObject.FindGameObjectsWithTag("tag_enemy")) e.GetComponent<enemy_s>().attack_only_player = true;
        Assert.Equal(0, Player.transform.rotation.eulerAngles.y);
        play.Run("frames 100");
        Assert.True(Player.hp < 1);
        Assert.True(Player.transform.Cast<Transform>().First(t => t.name == "mesh_for_b5").GetComponent<Renderer>().enabled);
        Assert.NotEqual(0, Player.transform.rotation.eulerAngles.y);
    }

    [Fact]
    public void AtNoHpTheCarExplodesLeavesItsWreckAndComesBackWithFullHp()
    {
        var play = Race(3, true);
        // Both hp values are zeroed directly. Car 3's wreck holds only mesh3, and the opponent's
        // holds mesh0 and a big explosion. Both cars are moved below -500, and the opponent is
        // back to full hp at once.
        Player.hp = 0;
        Enemy("enemy_car").hp = 0;
        play.Run("frames 2");
        Assert.Equal(1, PlayerPrefs.GetInt("gc_death"));
        Assert.Equal(new[] { "mesh3" }, GameObject.Find("player_car_end(Clone)").transform.Cast<Transform>().Select(t => t.name));
        Assert.Equal(new[] { "mesh0", "big_exp(Clone)" }, GameObject.Find("enemy_car_end(Clone)").transform.Cast<Transform>().Select(t => t.name));
        Assert.True(Player.transform.position.y < -500 && Enemy("enemy_car").transform.position.y <= -500);
        Assert.Equal(1, Enemy("enemy_car").hp);
        play.Run("frames 100");
        // After 100 frames the camera points within 5 degrees of the player's wreck. After 120
        // more frames the player has hp 1 and both cars are above 0 again, while the wreck stays.
        Transform camera = GameObject.Find("camera").transform, wreck = GameObject.Find("player_car_end(Clone)").transform;
        Assert.True(Vector3.Angle(camera.forward, wreck.position - camera.position) < 5);
        play.Run("frames 120");
        Assert.Equal(1, Player.hp);
        Assert.True(Player.transform.position.y > 0 && Enemy("enemy_car").transform.position.y > 0);
        Assert.NotNull(GameObject.Find("player_car_end(Clone)"));
    }

    [Fact]
    public void ABarrelCostsHpAndBlowsUpAndARampMultipliesSpeedOncePerLap()
    {
        var play = Race();
        GameObject barrel = GameObject.FindGameObjectWithTag("tag_barrel");
        // Placing the car on a barrel costs 0.15 / 1.3 hp and leaves about 0.885, checked to two
        // places. Two barrels and one barrel explosion are left.
        Player.transform.position = barrel.transform.position;
        play.Run("frames 2");
        Assert.Equal(1 - 0.15f / 1.3f, Player.hp, 2);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("tag_barrel").Length);
        Assert.Equal(1, Count("barrel.exp(Clone)"));

        // On the ramp, speed stays 0.4 until lap_completed_event. Three frames after it, speed is
        // 0.4 × 1.5 = 0.6, and later frames do not multiply it again.
        Player.transform.position = GameObject.Find("tramplin").transform.position;
        Player.speed = 0.4f;
        play.Run("frames 1");
        Assert.Equal(0.4f, Player.speed, 2);
        play.Run("tap player_car lap_completed_event", "frames 3");
        Assert.Equal(0.6f, Player.speed, 2);
        play.Run("frames 3");
        Assert.Equal(0.6f, Player.speed, 1);
    }
}
