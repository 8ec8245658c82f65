/*
 * Holds one activity row: scalar ids and text keys, plus goal and reward lists that the views read
 * as index-matched pairs (allianceTarget with allianceAward, individualTarget with indivAward,
 * rankingTarget with rankingReward).
 */
using System.Collections.Generic;

/// <summary>
/// Six-day and ranking activity row (SixdayDatabase).
/// </summary>
public class ActivityNewConfig : Config
{
    public int id;
    public int name;
    public int detail;
    public int icon;
    public int order;
    public int activityType;
    public int interfaceType;
    public int openCondition;
    public int isAlliance;
    public int rankingType;
    /// <summary>
    /// The views loop over individualTarget and allianceTarget but over rankingReward, so each
    /// partner list needs at least as many entries as the list that drives its loop.
    /// </summary>
    public List<int> individualTarget;
    public List<int> allianceTarget;
    public List<int> indivAward;
    public List<int> allianceAward;
    public List<int> rankingReward;
    public List<int> rankingTarget;
    /// <summary>
    /// Language keys, kept as text.
    /// </summary>
    public string targetDetail;
    public string allianceTargetDetail;
    public string activityHelp;

    public ActivityNewConfig()
    {
        tableName = "ActivityNewConfig";
    }
}
