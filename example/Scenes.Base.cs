// scene_base: the main menu, its OnGUI buttons and the uGUI canvas of 001_Assets.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Builds scene_base's objects in order: the OnGUI menu first, then the Canvas and its
    /// children, then the 3D objects behind the menu.
    /// </summary>
    static void Base()
    {
        // One message object, handed to the play button only.
        GameObject message = Message();
        Add<base_menu_back_s>(Obj("base_menu_back"));
        // The three OnGUI buttons get line_number 0, 1 and 2, in the order play, options, exit.
        Add<button_play_s>(Obj("button_play"), b => { b.message = message; b.line_number = 0; });
        // Options() is called here, and the set it returns goes to this button alone.
        Add<button_options_s>(Obj("button_options"), b => { b.options_set = Options(); b.line_number = 1; });
        Add<button_exit_s>(Obj("button_exit"), b => b.line_number = 2);
        Add<language_text_s>(Obj("language_text"));
        Add<button_rus_s>(Obj("button_rus"));
        Add<button_eng_s>(Obj("button_eng"));
        Add<button_leaderboard_s>(Obj("button_leaderboard"));
        Add<button_cheat_s>(Obj("button_cheat"));
        MusicController(true);
        MenuMusic();
        Add<leaderboard_plugin>(Obj("plugin_controller"));
        Add<progress_plugin>(Obj("id_plugin"));

        GameObject canvas = Obj("Canvas");
        Add<LangDeffault>(canvas);
        GameObject logo = Obj("logo", canvas);
        Add<Image>(logo);
        Add<LogoLanguageCorrection>(canvas, l => l.logo = logo);
        Add<AutoResolutionController>(canvas);
        GameObject hint = Obj("SettingsHintText", canvas);
        // The hint starts fully transparent.
        Add<CanvasGroup>(hint, g => g.alpha = 0);
        Add<CanvasGroupAlphaFader>(hint);

        // The loading overlay fades out as the menu opens.
        GameObject loading = Obj("LoadingScreen", canvas);
        // Unlike the hint, this group keeps its default alpha, so the overlay covers the menu when
        // the scene opens.
        Add<CanvasGroup>(loading);
        Add<CanvasGroupAlphaFader>(loading);
        GameObject loadingText = Obj("LoadingText", loading);
        Add<Text>(loadingText);
        Add<LoadingTextTranslate>(loadingText, t => { t.eng_text = "Loading..."; t.rus_text = "Загрузка..."; });

        // The menu's buttons (their OnClick sends press to the OnGUI buttons), language and share buttons.
        GameObject menu = Obj("BaseObjects", canvas);
        // Each of the three buttons gets the same five components, and its ButtonsOnPress gets the
        // loading overlay.
        foreach (string name in new[] { "PlayButton", "OptionsButton", "ExitButton" })
        {
            GameObject button = Obj(name, menu);
            Add<Image>(button);
            Add<Button>(button);
            Add<BaseMenuSpritesLocalization>(button);
            Add<ButtonSpriteLocalization>(button);
            Add<ButtonsOnPress>(button, b => b.loadingScreen = loading);
        }
        Add<ChangeLanguageButton>(Obj("ChangeLanguageButton", menu));
        GameObject[] share = new GameObject[3];
        string[] networks = { "vk", "fb", "tw" };
        for (int i = 0; i < 3; i++)
        {
            // share[0..2] are vk, fb and tw in this order, and RewardController's three share
            // fields below rely on it.
            share[i] = Obj(networks[i], menu);
            Add<Image>(share[i]);
            Add<ShareButtonsParameters>(share[i], s => s.network = networks[i]);
        }

        // The reward panel, hidden until a reward is shown.
        GameObject panel = Obj("RewardPanel", canvas);
        GameObject rewardText = Obj("RewardText", panel);
        panel.SetActive(false);
        Add<RewardController>(Obj("RewardController", canvas), r =>
        {
            // The Text of RewardText is added inside this lambda, and Add's return goes straight
            // into rewardText.
            r.rewardText = Add<Text>(rewardText); r.rewardPanel = panel; r.baseObjects = menu;
            r.vkShareButton = share[0]; r.fbShareButton = share[1]; r.twShareButton = share[2];
        });

        // The 3D scene behind the menu: the police radio, the cop car and the decor shown at high graphics quality.
        GameObject radio = Obj("Radio");
        Add<AudioSource>(radio);
        Add<RadioSetContoller>(radio);
        GameObject cop = Obj("Cop");
        Add<Animator>(cop);
        // The Animator is added to Cop before the trigger is given that object.
        Add<CopAnimationTrigger>(Obj("CopAnimationTrigger"), c => c.copObject = cop);
        Add<HighResolutionObjects>(Obj("HighResolutionObjects"));
        Obj("decor", null, "HighResolution");
    }
}
