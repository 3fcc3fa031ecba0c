// The in-app panel (inapp prefab) and its purchase listener, shared by scene_shop and scene_garage.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The inapp prefab: back, title, money (opening 10k/50k), video button, cancel (bringing a donate button back).</summary>
    public static GameObject Inapp()
    {
        inapp_cancel_s cancel = null;
        GameObject inapp = Prefab("inapp", go =>
        {
            Add<inapp_back_s>(Obj("inapp_back", go));
            Add<inapp_text1_s>(Obj("inapp_text1", go));
            Add<inapp_money_s>(Obj("inapp_money", go), m =>
            {
                m.inapp_10k = Prefab("inapp_10k", b => Add<inapp_10k_s>(b));
                m.inapp_50k = Prefab("inapp_50k", b => Add<inapp_50k_s>(b));
            });
            Add<Image>(Obj("inapp_video_button", go));
            cancel = Add<inapp_cancel_s>(Obj("inapp_cancel", go));
        });
        cancel.donate_button = Prefab("donate_button", go => Add<donate_button_s>(go, d => d.inapp = inapp));
        return inapp;
    }

    /// <summary>The scene's side of the panel: the inapp_listen object that the 10k/50k buttons send their purchases to, and
    /// the IAPScreenController of the video button's OnClick with its MainScreen (holding the donate button that opens
    /// the panel) and its AdvScreen (the wait for a video, hidden).</summary>
    public static void InappScreens(GameObject inapp)
    {
        Add<inapp_listen_s>(Obj("inapp_listen"));
        GameObject iap = Obj("IAPScreenController"), main = Obj("MainScreen", iap), adv = Obj("AdvScreen", iap);
        Add<Image>(adv);
        adv.SetActive(false);
        Add<IAPScreenController>(iap, c => { c.MainScreen = main; c.AdvScreen = adv; });
        Add<donate_button_s>(Obj("donate_button", main), d => d.inapp = inapp);
    }
}
