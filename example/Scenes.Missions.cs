// scene_missions: the level chooser canvas of 001_Assets and the OnGUI event list and buttons of 002_Assets.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds scene_missions. Each Add call below runs its setter at once, so the local helpers and
    /// loop variables are read when that line runs.
    /// </summary>
    static partial void Missions()
    {
        // One message prefab is shared by the start and garage buttons.
        GameObject message = Message();
        GameObject Img(string name, GameObject parent = null) { GameObject go = Obj(name, parent); Add<Image>(go); return go; }
        GameObject blocker = Img("BackgroundBlocker"), loading = Obj("LoadingScreen");
        // The blocker and the loading screen start hidden. The buttons only hold references to
        // them.
        blocker.SetActive(false);
        loading.SetActive(false);
        MenuMusic();

        // The canvas: records, and the level chooser with each level's prize, laps and map (as event_line_controller_s states them).
        GameObject canvas = Obj("MissionVisualParameters");
        GameObject Txt(string name, GameObject parent) { GameObject go = Obj(name, parent); Add<Text>(go); return go; }
        GameObject map = Img("mapPicture", canvas);
        Add<MissionVisualParameters>(canvas, v =>
        {
            v.moneyTextGO = Txt("moneyText", canvas); v.scoreTextGO = Txt("scoreText", canvas);
            v.bestTimeTextGO = Txt("bestTimeValue", canvas); v.bestScoreTextGO = Txt("bestScoreValue", canvas);
            v.bestTimeText = Txt("bestTimeText", canvas); v.bestScoreText = Txt("bestScoreText", canvas);
            v.mapPicture = map;
            // The arrays are cloned so that the component gets its own copies. Changes there then
            // leave the LevelPrize and LevelLaps tables that the race scenes read untouched.
            v.prizeMoney = (int[])LevelPrize.Clone();
            v.lapsNumber = (int[])LevelLaps.Clone();
            v.lapsMap = new Sprite[LevelLaps.Length];
            // One blank sprite per level keeps lapsMap as long as lapsNumber, which is 25 here.
            for (int i = 0; i < LevelLaps.Length; i++) v.lapsMap[i] = new Sprite { name = "MissionVisualParameters.lapsMap" + i };
        });
        GameObject chooser = Obj("LevelNumberChooseController", canvas);
        Add<LevelNumberChooseController>(chooser, c =>
        {
            c.levelNumberText = Txt("levelNumberText", chooser); c.levelPrizeText = Txt("levelPrizeText", chooser); c.lapNumberText = Txt("lapNumberText", chooser);
            c.redLight = Img("redLight", chooser); c.blueLight = Img("blueLight", chooser);
            // Both lights start hidden.
            c.redLight.SetActive(false); c.blueLight.SetActive(false);
            c.leftButton = Img("leftButton", chooser); c.rightButton = Img("rightButton", chooser);
        });
        Add<MissionMenuButtons>(Obj("MissionMenuButtons", canvas));
        Add<BackToBaseMenuButton>(Obj("BackToBaseMenuButton", canvas), b => b.loadingScreen = loading);

        // The OnGUI buttons.
        Add<button_start_s>(Obj("button_start"), b => { b.message = message; b.screenBlocker = blocker; b.loadingScreen = loading; });
        Add<button_garage_s>(Obj("button_garage"), b => { b.message = message; b.screenBlocker = blocker; b.loadingScreen = loading; });
        Add<button_shop_s>(Obj("button_shop"), b => b.loadingScreen = loading);
        Add<button_to_menu_s>(Obj("button_to_menu"));

        // The event list: six lines over 25 events, its arrows, slidebar and zoom.
        GameObject lines = Obj("event_lines");
        Add<event_line_controller_s>(lines, c =>
        {
            // The 25 events match the 25 levels that Build accepts as scene0 to scene24.
            c.total_lines = 25; c.event_text = new string[25]; c.event_info = new string[25];
            c.all_lines = new GameObject[6];
            // Line i starts on event i, so the list opens at events 0 to 5. i is read while the
            // setter runs inside Add, before the loop moves on.
            for (int i = 0; i < 6; i++) Add<event_line_s>(c.all_lines[i] = Obj("event_line" + i, lines), l => l.line_number = l.curr_event = i);
        });
        Add<arrow_up_s>(Obj("arrow_up"));
        Add<arrow_down_s>(Obj("arrow_down"));
        // These are the slidebar's placement values. The koeff names stand as the script uses
        // them.
        Add<slidebar_s>(Obj("slidebar"), s => { s.x_koeff = 0.42f; s.y_koeff = 0.265f; s.width_koeff = 0.456f; s.height_koeff = 0.04f; });
        Add<info_zoom_s>(Obj("info_zoom"));
    }
}
