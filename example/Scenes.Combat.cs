// The race's combat: bullets, flashes, explosions and wrecks of the cars, the barrels and the ramp on the track.
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    // Placeholder Inspector values (README): the bullets' damage (the player's, the opponents') and speed, how long
    // flashes and explosions last.
    const float PlayerDamage = 0.15f, EnemyDamage = 0.03f, BulletSpeed = 3;
    const int FlashFrames = 10, ExplosionFrames = 100;

    static GameObject Bullet(string name, float damage, bool shocker)
    {
        return Prefab(name, go => Add<bullet_s>(go, b => { b.damage = damage; b.speed = BulletSpeed; b.shocker = shocker ? 1 : 0; }));
    }

    static GameObject Effect(string name, int frames) { return Prefab(name, go => Add<particle_resizer_s>(go, p => p.destroy_time = frames)); }

    /// <summary>A wreck prefab with the burnt mesh of every car; the wreck keeps the one of the car that blew up.</summary>
    static GameObject Wreck<T>(string name, int meshes) where T : player_car_end_s
    {
        return Prefab(name, go => Add<T>(go, w => w.meshes = Enumerable.Range(0, meshes).Select(i => Add<MeshRenderer>(Obj("mesh" + i, go)).gameObject).ToArray()));
    }

    /// <summary>Arms the race's cars and puts the barrels and the ramp on the track.</summary>
    static void Combat()
    {
        GameObject bigExp = Effect("big_exp", ExplosionFrames);
        var player = GameObject.Find("player_car").GetComponent<player_car_s>();
        player.bullets = Enumerable.Range(0, 11).Select(i => Bullet("player_car.bullets" + i, PlayerDamage, i == 4)).ToArray();
        player.bullets_flash = Enumerable.Range(0, 11).Select(i => Effect("player_car.bullets_flash" + i, FlashFrames)).ToArray();
        player.big_exp = bigExp;
        player.end = Wreck<player_car_end_s>("player_car_end", 11);
        GameObject[] bullets = Enumerable.Range(1, 8).Select(i => Bullet("enemy_car.bullet" + i, EnemyDamage, i == 5)).ToArray();
        GameObject[] flashes = Enumerable.Range(0, 8).Select(i => Effect("enemy_car.bullets_flash" + i, FlashFrames)).ToArray();
        GameObject end = Wreck<enemy_car_end_s>("enemy_car_end", 8);
        foreach (GameObject car in GameObject.FindGameObjectsWithTag("tag_enemy"))
        {
            var s = car.GetComponent<enemy_s>();
            (s.bullet1, s.bullet2, s.bullet3, s.bullet4, s.bullet5, s.bullet6, s.bullet7, s.bullet8) = (bullets[0], bullets[1], bullets[2], bullets[3], bullets[4], bullets[5], bullets[6], bullets[7]);
            s.bullets_flash = flashes; s.big_exp = bigExp; s.end = end;
        }

        // Three barrels across the road after the finish, between the cars' starting lines, and a ramp across the far straight.
        GameObject set = Obj("barrels_set", null, "tag_barrel_set"), exp = Effect("barrel.exp", ExplosionFrames);
        Vector3 at = Along(45, out float yaw);
        for (int lane = -1; lane <= 1; lane++)
        {
            GameObject barrel = Obj("barrel", set, "tag_barrel");
            barrel.transform.position = at + Quaternion.Euler(0, yaw, 0) * Vector3.right * (lane * 5 + 2.5f) + Vector3.up * 0.6f;
            Add<BoxCollider>(barrel, c => c.size = new Vector3(1.2f, 1.2f, 1.2f));
            Add<barrel_s>(barrel, b => b.exp = exp);
        }
        GameObject ramp = Obj("ramp", null, "tag_tramplin");
        ramp.transform.position = Along(Lap / 2, out yaw);
        ramp.transform.rotation = Quaternion.Euler(0, yaw, 0);
        Add<tramplin_s>(ramp);
        GameObject jump = Obj("tramplin", ramp);
        jump.transform.localPosition = Vector3.up * 0.2f;
        Add<BoxCollider>(jump, c => c.size = new Vector3(30, 0.4f, 4));
    }
}
