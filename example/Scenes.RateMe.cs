// scene_rateme: the thank-you text, the rate button (the game's store page) and the back button.
// scene_final: the closing background and the player's statistics.
using UnityEngine;

public static partial class Scenes
{
    static partial void RateMe()
    {
        Add<rateme_text_s>(Obj("rateme_text"));
        Add<rateme_ok_s>(Obj("rateme_ok"), b => b.my_url = "https://play.google.com/store/apps/details?id=com.galmetro.crime.vs.police");
        Add<button_to_missions_s>(Obj("button_to_missions"));
    }

    static partial void Final()
    {
        Add<final_back_s>(Obj("final_back"));
        Add<staistic_s>(Obj("staistic"));
    }
}
