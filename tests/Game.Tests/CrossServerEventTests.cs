using Xunit;

/// <summary>The cross-server PVP event and the challenge event (J072), the player's way.</summary>
public class CrossServerEventTests
{
    private const string Pvp = "UIRoot/Secondary/PVPView/";

    /// <summary>
    /// J072: the PVP event (interfaceType 3) opens PVPView with the player's points and each rank's
    /// reward; "My rank" shows the cross-server ranking (8324, PVPSelfRankView), "Past rounds" the
    /// player's ranks in past rounds, newest first (8325, ServerRankView).
    /// </summary>
    [Fact]
    public void ThePvpEventShowsTheRankingAndThePastRounds()
    {
        EventSteps.OpenEvent(3, "Realm Clash");
        try
        {
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("PVPView")));
            string score = GameSession.Label(Pvp + "Top/Lab_Score");
            string rank1 = GameSession.Label(Pvp + "Center/ScrollView/Table/AllianceSundayRankItem(Clone)#1/Grid/RewardPropItem(Clone)#1/Lab_Num");
            GameSession.Click(Pvp + "Bottom/Btn_MyRank");
            Assert.True(GameSession.Frames(() => UIManager.Instance.IsShowView("PVPSelfRankView")));
            string self = GameSession.Label("UIRoot/Secondary/PVPSelfRankView/Bottom/Lab_Rank");
            string top = GameSession.Label("UIRoot/Secondary/PVPSelfRankView/Center/ScrollView/SundayPersonItem#1/LabName");
            GameSession.Click("UIRoot/Secondary/PVPSelfRankView/Top/Btn_Back");
            GameSession.Click(Pvp + "Bottom/Btn_History");
            string past = "UIRoot/Secondary/ServerRankView/Top/ScrollView/ServerRankItem#1/Sprite/RankLab";
            Assert.True(GameSession.Frames(() => Scene.Find(past) != null));
            string newest = GameSession.Label(past);
            GameSession.Click("UIRoot/Secondary/ServerRankView/Top/Btn_Back");
            GameSession.Click(Pvp + "Top/Btn_Back");

            Assert.Equal("My points: 2,400", score);
            Assert.Equal("5,000", rank1);
            Assert.Equal("Your rank: 2 (2,400 points)", self);
            Assert.Equal("Sir Blade", top);
            Assert.Equal("1", newest);
            Assert.False(UIManager.Instance.IsShowView("PVPView"));
            Assert.True(UIManager.Instance.IsShowView("ActivityListView"));
        }
        finally
        {
            GameSession.Click("UIRoot/Default/ActivityListView/Top/Btn_Back");
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }

    /// <summary>
    /// J072: the challenge event (interfaceType 4) opens ChallengeView on its ActivityInfoRes (7155):
    /// the points goals, the one reached marked, then the rank rewards.
    /// </summary>
    [Fact]
    public void TheChallengeShowsItsGoalsAndRankRewards()
    {
        const string Table = "UIRoot/Secondary/ChallengeView/Center/ScrollView/Table/AllianceSundayRankItem(Clone)";
        EventSteps.OpenEvent(4, "Lord's Challenge");
        try
        {
            Assert.True(GameSession.Frames(() => Scene.Find(Table + "#4") != null));
            string titles = GameSession.Label(Table + "#1/Lab_Title") + ", " + GameSession.Label(Table + "#2/Lab_Title") + ", "
                + GameSession.Label(Table + "#3/Lab_Title") + ", " + GameSession.Label(Table + "#4/Lab_Title");
            string score = GameSession.Label("UIRoot/Secondary/ChallengeView/Top/Lab_Score");
            GameSession.Click("UIRoot/Secondary/ChallengeView/Top/Btn_Back");

            Assert.Equal("100 points (reached), Points: 500, Rank 1, Rank 2", titles);
            Assert.Equal("My points: 150", score);
            Assert.False(UIManager.Instance.IsShowView("ChallengeView"));
        }
        finally
        {
            GameSession.Click("UIRoot/Default/ActivityListView/Top/Btn_Back");
        }
        Assert.True(GameSession.AtHome(), Scene.Screen());
    }
}
