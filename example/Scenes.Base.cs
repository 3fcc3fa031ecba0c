// scene_base: the main menu, its OnGUI buttons and the uGUI canvas of 001_Assets.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Base()
    {
        GameObject message = Message();
        Add<base_menu_back_s>(Obj("base_menu_back"));
        Add<button_play_s>(Obj("button_play"), b => { b.message = message; b.line_number = 0; });
        Add<button_options_s>(Obj("button_options"), b => { b.options_set = Options(); b.line_number = 1; });
        Add<button_exit_s>(Obj("button_exit"), b => b.line_number = 2);
        Add<language_text_s>(Obj("language_text"));
        Add<button_rus_s>(Obj("button_rus"));
        Add<button_eng_s>(Obj("button_eng"));
        Add<button_leaderboard_s>(Obj("button_leaderboard"));
        Add<button_cheat_s>(Obj("button_cheat"));
        Add<music_controller_s>(Obj("music_controller"), m => { m.in_menu = true; m.music = new[] { new AudioClip { name = "music_controller.music0" } }; });
        Add<AudioSource>(GameObject.Find("music_controller"));
        MenuMusic();

        GameObject canvas = Obj("Canvas");
        Add<LangDeffault>(canvas);
        GameObject logo = Obj("logo", canvas);
        Add<Image>(logo);
        Add<LogoLanguageCorrection>(canvas, l => l.logo = logo);
    }
}
