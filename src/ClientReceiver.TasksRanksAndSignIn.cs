using Dragon;

/// <summary>
/// Answers for tasks, the lords' and alliances' rankings and the seven-day sign-in.
/// </summary>
public partial class ClientReceiver
{
    /// <summary>
    /// The whole task board: main task, daily tasks, achievements and the daily chests.
    /// </summary>
    [Packet(2101)]
    public void TaskListRes(short messageId, byte[] data)
    {
        TaskListRes result = UnitySocket.Deserialize<TaskListRes>(data);
        if (result != null)
        {
            DatabaseManager.TaskDataBase.TaskListRes(result);
        }
    }

    /// <summary>
    /// A claimed task reward (main, daily chest or achievement).
    /// </summary>
    [Packet(2102)]
    public void TaskDrawRes(short messageId, byte[] data)
    {
        TaskDrawRes result = UnitySocket.Deserialize<TaskDrawRes>(data);
        if (result != null)
        {
            DatabaseManager.TaskDataBase.TaskDrawRes(result);
        }
    }

    /// <summary>
    /// The tasks the server changed (QUEST_STATUS): the score, and any main, daily or achievement task given.
    /// </summary>
    [Packet(2103)]
    public void TaskStatus(short messageId, byte[] data)
    {
        TaskStatus result = UnitySocket.Deserialize<TaskStatus>(data);
        if (result != null)
        {
            DatabaseManager.TaskDataBase.TaskStatus(result);
        }
    }

    /// <summary>
    /// The lords' leaderboard and the player's own place, for RankboardView.
    /// </summary>
    [Packet(2901)]
    public void UserRankRes(short messageId, byte[] data)
    {
        UserRankRes result = UnitySocket.Deserialize<UserRankRes>(data);
        if (result != null)
        {
            if (result.result.no == 0)
            {
                UIManager.Instance.SendNotification(RankboardViewCommand.RECIEVE_PERSON_RANKLIST, result.users, result.rank, result.last, result.prase_num);
            }
            else
            {
                ErrorCode(result.result.no);
            }
        }
    }

    /// <summary>
    /// The alliances' leaderboard, the player's alliance and the seconds left in the season.
    /// </summary>
    [Packet(2903)]
    public void AllianceRankRes(short messageId, byte[] data)
    {
        AllianceRankRes result = UnitySocket.Deserialize<AllianceRankRes>(data);
        if (result != null)
        {
            if (result.result.no == 0)
            {
                UIManager.Instance.SendNotification(RankboardViewCommand.RECIEVE_ALLIANCE_RANKLIST, result.rank, result.user, result.time);
            }
            else
            {
                ErrorCode(result.result.no);
            }
        }
    }

    /// <summary>
    /// The seven-day sign-in rewards, whether today is signed and the days so far (asked at login).
    /// </summary>
    [Packet(7001)]
    public void SignListRes(short messageId, byte[] data)
    {
        SignListRes result = UnitySocket.Deserialize<SignListRes>(data);
        if (result != null)
        {
            if (result.result.no == 0)
            {
                DatabaseManager.ActivityDatabase.InitContinueSignIn(result);
            }
            else
            {
                ErrorCode(result.result.no);
            }
        }
    }

    /// <summary>
    /// Today's sign-in reward.
    /// </summary>
    [Packet(7002)]
    public void SignRewardRes(short messageId, byte[] data)
    {
        SignRewardRes result = UnitySocket.Deserialize<SignRewardRes>(data);
        if (result != null)
        {
            if (result.result.no == 0)
            {
                DatabaseManager.ActivityDatabase.SignRewardRes(result);
            }
            else
            {
                ErrorCode(result.result.no);
            }
        }
    }
}
