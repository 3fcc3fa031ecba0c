// scene0..scene24: one track for every race (a rounded rectangle of road driven clockwise), with each level's laps,
// prizes and rivals as event_line_controller_s states them; the player's car, the opponents, the HUD and the menus.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    // Each level's laps, winner's prize and rivals (event_line_controller_s's event_info).
    public static readonly int[] LevelLaps = { 3, 2, 1, 3, 2, 3, 1, 2, 3, 3, 4, 5, 3, 1, 3, 4, 4, 2, 2, 6, 4, 3, 5, 4, 6 };
    /// <summary>
    /// One entry per scene0..scene24 in all three tables; level 0 pays no prize.
    /// </summary>
    public static readonly int[] LevelPrize = { 0, 600, 600, 1000, 1500, 2000, 2000, 2000, 3000, 3000, 3500, 3500, 3500, 2500, 3500, 3500, 4000, 4500, 4500, 5000, 5000, 5000, 6000, 6000, 6000 };
    /// <summary>
    /// The slots hold at most the player plus four cars; every level here has 1 to 3 rivals.
    /// </summary>
    public static readonly int[] LevelRivals = { 3, 1, 2, 3, 3, 2, 3, 1, 3, 3, 1, 2, 3, 1, 2, 1, 3, 3, 1, 3, 1, 1, 3, 1, 3 };

    // The track: straights of TrackW by TrackL joined by quarter circles of TrackR; the finish is Finish along the
    // left straight, driven north (+z); a control point every Spacing or so.
    const float TrackW = 80, TrackL = 160, TrackR = 40, Finish = 20, Spacing = 30;

    /// <summary>
    /// Perimeter of the rounded rectangle: 2 * (80 + 160 - 160) + 2π * 40 ≈ 160 + 251.3 = 411.3.
    /// </summary>
    static float Lap { get { return 2 * (TrackW + TrackL - 4 * TrackR) + 2 * Mathf.PI * TrackR; } }

    /// <summary>The point and heading (degrees, 0 = north) at distance s along the track from the finish.</summary>
    static Vector3 Along(float s, out float yaw)
    {
        // Long straights run 160 - 80 = 80 along z; the short ones are 80 - 80 = 0, so each end is
        // a half circle.
        float[] straight = { TrackL - 2 * TrackR, TrackW - 2 * TrackR };
        float arc = Mathf.PI * TrackR / 2;
        // The walk starts at the south end of the left straight, heading north.
        Vector3 at = new Vector3(0, 0, TrackR);
        yaw = 0;
        // Adds the finish offset and wraps into [0, Lap); the second modulo also wraps negative s.
        // For example Along(-12) walks 8.
        s = ((s + Finish) % Lap + Lap) % Lap;
        for (int k = 0; ; k++)
        {
            // After the wrap s is below Lap, and the four straights plus four quarter arcs add up
            // to Lap, so the loop returns by k = 3.
            Vector3 forward = Quaternion.Euler(0, yaw, 0) * Vector3.forward, centre;
            if (s <= straight[k % 2]) return at + forward * s;
            s -= straight[k % 2];
            // The turn's centre lies TrackR to the right of the straight's end, so yaw grows and
            // the track runs clockwise.
            centre = at + forward * straight[k % 2] + Quaternion.Euler(0, yaw, 0) * Vector3.right * TrackR;
            // Turn in degrees for the distance covered on this arc, at most a quarter circle: 20
            // along radius 40 is 0.5 rad, about 28.6°.
            float turn = Math.Min(s, arc) / TrackR * Mathf.Rad2Deg;
            yaw += turn;
            at = centre - Quaternion.Euler(0, yaw, 0) * Vector3.right * TrackR;
            if (s <= arc) return at;
            s -= arc;
        }
    }

    static GameObject Trigger(string name, Vector3 position, float yaw, string tag)
    {
        GameObject go = Obj(name, null, tag);
        go.layer = 2; // Ignore Raycast
        go.transform.position = position + Vector3.up * 0.5f;
        go.transform.rotation = Quaternion.Euler(0, yaw, 0);
        // 30 wide across the road, 20 high, 6 deep along it; the rotation lines it up with the
        // heading.
        Add<BoxCollider>(go, c => { c.isTrigger = true; c.size = new Vector3(30, 20, 6); });
        return go;
    }

    static GameObject Emitter(string name, GameObject parent) { GameObject go = Obj(name, parent); Add<ParticleEmitter>(go); return go; }
    static GameObject[] Sounds(string name, int count) { return Enumerable.Range(0, count).Select(i => Sound(name + i)).ToArray(); }

    /// <summary>A car's body: the child parts player_car_s and enemy_s look up by name, and its meshes with colliders.</summary>
    static GameObject[] CarParts(GameObject car, int meshes)
    {
        Add<Rigidbody>(car);
        foreach (string part in new[] { "body", "wheel1_", "wheel2_" }) Obj(part, car);
        // Odd wheels sit at x = -1 and even at x = 1; wheels 1 and 2 are front (z = 1.5), 3 and 4
        // rear.
        for (int i = 1; i <= 4; i++) Obj("wheel" + i, car).transform.localPosition = new Vector3(i % 2 == 1 ? -1 : 1, 0, i <= 2 ? 1.5f : -1.5f);
        GameObject cannons = Obj("cannons", car);
        for (int i = 1; i <= 5; i++) Obj("cannon" + i, cannons);
        Obj("bullet_point", cannons);
        Add<MeshRenderer>(Obj("mesh_for_b5", car));
        for (int i = 1; i <= 3; i++) Emitter("damage_ef" + i, car);
        // ToArray forces the lazy Select, so the meshes exist before the method returns.
        return Enumerable.Range(0, meshes).Select(i =>
        {
            GameObject mesh = Obj("mesh" + i, car);
            Add<MeshRenderer>(mesh);
            Add<BoxCollider>(mesh, c => c.size = new Vector3(2, 1.2f, 4));
            return mesh;
        }).ToArray();
    }

    static partial void Race(int level)
    {
        // The ground is one road box under the whole track; control points and the finish are wide trigger boxes.
        GameObject road = Obj("road");
        // The box covers x 0..80 and z 0..160 with 100 of margin on every side.
        road.transform.position = new Vector3(TrackW / 2, -1, TrackL / 2);
        Add<BoxCollider>(road, c => c.size = new Vector3(TrackW + 200, 2, TrackL + 200));
        // 411.3 / 30 rounds to 14 points, spaced about 29.4 apart, with point 0 on the finish.
        int points = Mathf.RoundToInt(Lap / Spacing);
        var bases = new GameObject[points];
        for (int i = 0; i < points; i++)
        {
            Vector3 at = Along(i * Lap / points, out float yaw);
            bases[i] = Trigger("control_point", at, yaw, "tag_control_point");
            // These lambdas read i, so they must run inside Add, before the loop moves on.
            Add<control_point_s>(bases[i], p => p.index = i);
            for (int lane = 1; lane <= 5; lane++)
            {
                GameObject part = Obj("control_point_part", null, "tag_control_point" + lane);
                // Five parts cross the road 5 apart, at -10..10 from the centre line; lane 3 sits
                // on it, and each part's tag carries its lane.
                part.transform.position = at + Quaternion.Euler(0, yaw, 0) * Vector3.right * (lane - 3) * 5 + Vector3.up * 0.5f;
                Add<control_point_part_s>(part, p => { p.index = i; p.my_base = bases[i]; });
            }
        }
        // Along(0) is the finish itself, heading north (yaw 0).
        Trigger("finish", Along(0, out float north), north, "Untagged");

        // The player's car and the opponents in a row behind the finish, each opponent on its lane, the player beside them.
        Vector3 Slot(float x) { return Along(-12, out float _) + new Vector3(x, 0.5f, 0); }
        GameObject rot = Prefab("rot_obj", _ => { }), wheelSmoke = Prefab("wheel_smoke", go => Add<ParticleEmitter>(go));
        GameObject car = Obj("player_car");
        // Opponents take x = -10, -5, 0 in turn; the player takes the next slot, e.g. 5 with 3
        // rivals or -5 with 1.
        car.transform.position = Slot((LevelRivals[level] - 2) * 5);
        GameObject[] meshes = CarParts(car, 11);
        foreach (string part in new[] { "tire_smoke1", "tire_smoke2", "drive_smoke", "nitro_trail", "nitro_trail2" }) Emitter(part, car);
        Add<MeshRenderer>(Obj("lamp_light1", car));
        Add<MeshRenderer>(Obj("lamp_light2", car));
        Add<AudioSource>(car);
        Add<player_car_s>(car, p =>
        {
            p.meshes = meshes; p.rot_obj = rot; p.wheel_smoke = wheelSmoke; p.armor = 1; p.hydraulics = 1;
            p.skidmark_point = Prefab("skidmark_point", _ => { }); p.skid_trail = Prefab("skid_trail", _ => { });
            p.flare = Prefab("flare", _ => { }, "tag_clash_flare"); p.fallen_smoke = Prefab("fallen_smoke", _ => { });
            p.sound_weapon = Sounds("player_car.sound_weapon", 11);
        });
        for (int e = 0; e < LevelRivals[level]; e++)
        {
            // Names run "enemy_car", "enemy_car 1", "enemy_car 2".
            GameObject enemy = Obj(e == 0 ? "enemy_car" : "enemy_car " + e, null, "tag_enemy");
            enemy.transform.position = Slot((e - 2) * 5);
            GameObject[] enemyMeshes = CarParts(enemy, 8);
            Add<AudioSource>(enemy);
            Add<enemy_s>(enemy, s =>
            {
                // Body by level band: levels 0-4 use 0, 5-10 use 1, 11-18 use 2, 19-24 use 3.
                s.meshes = enemyMeshes; s.rot_obj = rot; s.car_mesh_number = level < 5 ? 0 : level < 11 ? 1 : level < 19 ? 2 : 3;
                s.shot_rel = 100; s.player_is_target_random = 0.5f; s.speed_correction = 0.1f;
                s.sound_weapon = Sounds("enemy_car.sound_weapon", 8);
            });
        }

        // The race's rules, the camera and the sounds.
        Add<controller_s>(Obj("controller"), c =>
        {
            c.need_laps = LevelLaps[level]; c.sceneNumber = level;
            // Six places: first takes the full prize, second half, third a quarter (integer
            // division), the rest nothing. 3500 pays 3500, 1750, 875.
            c.prizes = new[] { LevelPrize[level], LevelPrize[level] / 2, LevelPrize[level] / 4, 0, 0, 0 };
            c.finish_gui = Prefab("finish_gui", go => Add<finish_gui_s>(go, f => { f.medals = Texs("finish_gui.medals", 3); f.numbers = Texs("finish_gui.numbers", 6); }));
        });
        GameObject camera = Obj("camera");
        Add<Camera>(camera);
        GameObject realCamera = Obj("real_camera", camera);
        Add<Camera>(realCamera);
        Add<speed_blur_s>(realCamera);
        Add<AudioSource>(Obj("Siren"));
        Add<sound_engine_s>(Obj("sound_engine"));
        MusicController(false);

        // The race's OnGUI: standings, laps, countdown, messages and pause.
        GameObject gui = Obj("gui");
        Add<gui_s>(gui, g =>
        {
            g.countdown = Prefab("countdown", go => Add<countdown_s>(go, c => c.sounds = Sounds("countdown.sounds", 4)));
            g.black_border = Prefab("black_border", go => Add<black_border_s>(go));
            g.pause_button = Prefab("pause_button", go => Add<pause_button_s>(go));
        });
        Add<fast_message_s>(gui);
        Add<pause_s>(gui, p => p.options_set = Options());

        // The touch controls (uGUI buttons whose events call press/unpress) and the HUD.
        GameObject canvas = Obj("CanvasControll");
        Add<LeftRightControllChecker>(canvas);
        Add<android_right_s>(Obj("Button (1)", canvas));
        Add<android_left_s>(Obj("Button (4)", canvas));
        Add<android_acceleration_s>(Obj("android_acceleration", canvas));
        Add<android_break_s>(Obj("android_break", canvas));
        Add<button_attack_s>(Obj("button_attack", canvas), b => b.scales = Texs("button_attack.scales", 17));
        Add<button_nitro_s>(Obj("button_nitro", canvas), b => b.scales = Texs("button_nitro.scales", 17));
        Add<speedometer_s>(Obj("speedometer"));
        Add<hp_bar_s>(Obj("hp_bar"), h => { h.frames = Texs("hp_bar.frames", 10); h.hp_ef = Prefab("hp_ef", go => Add<hp_ef_s>(go)); });
        Add<mini_map_s>(Obj("mini_map"), m =>
        {
            // The map shows z across and x down, over the track and a margin of 20; mini_map_s draws it Screen.height * 0.25
            // wide at Screen.height * 0.0023 a unit.
            float across = Screen.height * 0.25f / (Screen.height * 0.0023f);
            m.global_size = 1; m.map_x = 0.02f; m.map_y = 0.3f; m.flip_x = 1; m.flip_y = 1;
            // The z span of 200 fits across at about 0.543, the x span of 120 down at about
            // -0.906; start_coords shifts the map by the margin of 20.
            m.scales = new Vector2(across / (TrackL + 40), -across / (TrackW + 40));
            m.start_coords = m.scales * 20;
        });
        Combat();
    }
}
