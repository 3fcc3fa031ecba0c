// scene_shop: the cars on sale, their stat bars, the shop's buttons, the donate button and the in-app panel.
using UnityEngine;

public static partial class Scenes
{
    static partial void Shop()
    {
        GameObject inapp = Inapp();
        // Placeholder prices of cars 0..10 (the Inspector values are not in the scripts).
        Add<shop_camera_s>(Obj("Camera"), c =>
        {
            c.message = Message(); c.inapp = inapp;
            c.prices_int = new[] { 0, 5000, 10000, 15000, 20000, 30000, 40000, 8000, 12000, 25000, 50000 };
        });
        GameObject buttons = Obj("android_buttons");
        Add<button_shop_left_s>(Obj("button_shop_left", buttons));
        Add<button_shop_right_s>(Obj("button_shop_right", buttons));
        Add<button_shop_buy_s>(Obj("button_shop_buy", buttons));
        Add<shop_speed_s>(Obj("shop_speed"), s => s.max_value = 0.4f);
        Add<shop_hydraulics_s>(Obj("shop_hydraulics"), s => s.max_value = 1.2f);
        Add<button_to_missions_s>(Obj("button_to_missions"));
        InappScreens(inapp);
    }
}
