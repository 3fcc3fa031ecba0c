// Stand-in for the ads service (rewarded video), not the real one: no video is ever loaded here.
public class ad_controller
{
    public static readonly ad_controller Instance = new ad_controller();
    public bool rewardedVideoLoaded { get { return false; } }
}
