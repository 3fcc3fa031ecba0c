// scene_garage: the six upgrade scalers, the wallet, the info drawer, the car's stat bars and the in-app panel.
using UnityEngine;

public static partial class Scenes
{
    static partial void Garage()
    {
        GameObject message = Message(), inapp = Inapp();
        InappScreens(inapp);
        MenuMusic();
        Add<money_back_s>(Obj("money_back"));
        string[] infos = { "armor", "engine", "hydraulics", "nitro", "tires", "weapon" };
        Add<info_drawer_s>(Obj("info_drawer"), d => { d.info = new Texture2D[6]; d.info_rus = new Texture2D[6];
            for (int i = 0; i < 6; i++) { d.info[i] = Tex("info_drawer." + infos[i]); d.info_rus[i] = Tex("info_drawer." + infos[i] + "_rus"); } });

        // Placeholder prices per car (0..10), the same for every upgrade.
        int[] prices = { 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500 };
        GameObject round = Obj("round_scalers");
        void Scaler<T>(string name) where T : Component
        {
            Add<T>(Obj(name, round), c => { dynamic s = c; s.scales = Texs(name + ".scales", 17); s.prices = Texs(name + ".prices", 11); s.prices_int = prices; s.message = message; s.inapp = inapp; });
        }
        Scaler<scaler_engine_s>("scaler_engine");
        Scaler<scaler_armor_s>("scaler_armor");
        Scaler<scaler_hydra_s>("scaler_hydra");
        Scaler<scaler_tire_s>("scaler_tire");
        Scaler<scaler_nitro_s>("scaler_nitro");
        Scaler<scaler_weapon_s>("scaler_weapon");

        // The stat bars; their maxima are placeholders a little over a car 10 at level 10.
        GameObject flat = Obj("flat_scalers");
        Add<shop_speed_s>(Obj("scaler_speed", flat), b => b.max_value = 0.5f);
        Add<shop_defense_s>(Obj("scaler_defense", flat), b => { b.max_value = 12; b.armor = 1; });
        Add<shop_hydraulics_s>(Obj("scaler_hydraulics", flat), b => b.max_value = 3);
        Add<shop_friction_s>(Obj("scaler_friction", flat), b => b.max_value = 0.25f);

        GameObject decor = Obj("car_decor");
        Add<car_decor_s>(decor, c => { c.cars = new GameObject[11]; for (int i = 0; i < 11; i++) c.cars[i] = Obj("car" + i, decor); });
        Add<button_to_missions_s>(Obj("button_to_missions"));
    }
}
