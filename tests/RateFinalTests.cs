/*
 * Checks the rating scene and the final scene in English and Russian. Each test starts a new Play
 * on the scene with only the language and, for the final scene, the gc_ statistics preset, then
 * checks what is drawn and which scene a touch or key leads to.
 */
using UnityEngine;
using Xunit;

public class RateFinalTests
{
    [Fact]
    public void RateOpensStoreAndBackLeadsToMissions()
    {
        var play = new Play("scene_rateme", "eng", ("language", "eng"));
        play.Run("frames 10");
        Assert.True(play.Drawn("RATE OUR GAME!"));
        // Run returns only the lines these commands printed, so the store link is looked for in
        // the rate button's own output.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.galmetro.crime.vs.police", play.Run("touch 640 550", "frames 2"));
        Assert.Equal(1, PlayerPrefs.GetInt("open_rate"));
        // A touch in the top-left corner leaves for the missions scene.
        play.Run("touch 100 20", "frames 2");
        Assert.Equal("scene_missions", Application.loadedLevelName);
    }

    [Fact]
    public void RateInRussianAndEscapeLeadsToMissions()
    {
        var play = new Play("scene_rateme", "rus", ("language", "rus"));
        play.Run("frames 10");
        Assert.True(play.Drawn("ПОСТАВЬТЕ ОЦЕНКУ!"));
        Assert.True(play.Drawn("button_to_missions.button_image_rus"));
        play.Run("key escape 1", "frames 1");
        Assert.Equal("scene_missions", Application.loadedLevelName);
    }

    [Fact]
    public void FinalShowsStatisticsAndReturnLeadsToMissions()
    {
        var play = new Play("scene_final", "eng", ("language", "eng"), ("gc_death", 3), ("gc_enemy_death", 12),
            ("gc_money", 1234567), ("gc_lose", 2), ("gc_win", 25));
        play.Run("frames 105");
        // The trailing space keeps this match from also accepting the back_rus texture.
        Assert.True(play.Drawn("texture final_back.back "));
        // The statistics are one label whose breaks print as a backslash followed by n, and money
        // is grouped with commas, so 1234567 shows as $1,234,567.
        Assert.True(play.Drawn("destroyed: 3\\nEnemy car was destroyed: 12\\nMoney earned: $1,234,567\\nLose in a race: 2\\nWon in a race: 25"));
        play.Run("key return 1", "frames 1");
        Assert.Equal("scene_missions", Application.loadedLevelName);
    }

    [Fact]
    public void FinalInRussianIgnoresTouchForAMoment()
    {
        var play = new Play("scene_final", "rus", ("language", "rus"), ("gc_money", 500));
        // A touch after 10 frames does nothing; after 100 more frames the same touch leaves.
        play.Run("frames 10", "touch 640 360", "frames 2");
        Assert.Equal("scene_final", Application.loadedLevelName);
        Assert.True(play.Drawn("texture final_back.back_rus"));
        Assert.True(play.Drawn("Всего денег заработано: $500"));
        play.Run("frames 100", "touch 640 360", "frames 2");
        Assert.Equal("scene_missions", Application.loadedLevelName);
    }
}
