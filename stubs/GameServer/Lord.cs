// Part of the game server stand-in (not in the repository): the lord's level. Experience counts within
// a level: once "exp" reaches the PlayerExpConfig exp of the next level, the lord takes that level, the
// rest is kept, and 8920 (LordUpLevelRewardRes) tells the client. The state file's account "climber0001" is a lord
// of level 4 50 experience short of level 5; "pupil000001" and "pupil000002" are new lords at guide step 1, "seeker000001"
// has the main task 1002 (build a gold mine) open. A claimed main task gives way to its TaskConfig next (2103).
using System.Text.Json.Nodes;
using Dragon;

namespace GameServerStandIn
{
    public partial class StandInServer
    {
        /// <summary>Raises the lord's level while the experience reaches the next level's; 8920 once risen.</summary>
        private void LevelUp()
        {
            int level = Num("level", 1);
            int exp = Num("exp", 0);
            while (Table("PlayerExpConfig").TryGetValue(level + 1, out var next) && exp >= int.Parse(next["exp"]))
            {
                exp -= int.Parse(next["exp"]);
                level++;
            }
            if (level == Num("level", 1)) return;
            state["level"] = level;
            state["exp"] = exp;
            LordUpLevelRewardRes res = new LordUpLevelRewardRes { level = level, exp = exp };
            SetResultOk(res);
            Push(8920, res);
        }

        /// <summary>
        /// The claimed main task's TaskConfig next becomes the main task, counted as the city stands (the
        /// claimed one stays where there is none); 2103 tells the client.
        /// </summary>
        private void NextMainTask(JsonObject login, int tid)
        {
            if (Table("TaskConfig").TryGetValue(int.Parse(Table("TaskConfig")[tid]["next"]), out var next))
                login["main_task"] = new JsonArray(new JsonObject { ["tid"] = int.Parse(next["id"]), ["current"] = 0, ["limit"] = int.Parse(next["num"]), ["status"] = 0, ["open"] = 1 });
            TaskStatus status = MainTaskProgress() ?? new TaskStatus { score = (int?)login["task_score"] ?? 0 };
            if (status.main_task.Count == 0) Fill(status, new JsonObject { ["main_task"] = Copy(login["main_task"]) });
            Push(2103, status);
        }
    }
}
