/*
 * Stages a scripted guide scene. Three march entries are written into the battle database, each
 * starting on a cell next to the player's city and ending on it, and a timer is registered that
 * advances the guide if it is still at step 39 when it fires. Dispose removes that timer.
 */
using System;

public class MapGuideLogic
{
    private int timeKey = -1;
    public MapGuideLogic()
    {
        Init();
        timeKey = TimerManager.instance.Add(TimerCallBack, 5.1f, 1, false);
    }

    public void Dispose()
    {
        TimerManager.instance.Remove(timeKey);
        timeKey = -1;
    }

    private void Init()
    {
        Player player = DatabaseManager.PlayerDatabase.Player;
        int posX;
        int posY;
        posX = player.posX;
        posY = player.posY - 3;
        AddData(1, player.uid, posX, posY, player.posX, player.posY);
        posX = player.posX;
        posY = player.posY;
        // The y offset follows column parity. Example: a player at (10,20) gives starts (10,17),
        // (9,21) and (11,21); a player at (11,20) gives (11,17), (10,22) and (12,22).
        if (posX % 2 == 0)
        {
            posX += -1;
            posY += 1;
        }
        else
        {
            posX += -1;
            posY += 2;
        }
        AddData(2, player.uid, posX, posY, player.posX, player.posY);
        posX = player.posX;
        posY = player.posY;
        if (posX % 2 == 0)
        {
            posX += 1;
            posY += 1;
        }
        else
        {
            posX += 1;
            posY += 2;
        }
        AddData(3, player.uid, posX, posY, player.posX, player.posY);
    }

    private void AddData(int id, long uid, int startX, int startY, int endX, int endY)
    {
        Dragon.GoForBattleInfo info = new Dragon.GoForBattleInfo();
        // The id is stored as the four bytes from BitConverter.GetBytes(int), in the platform's
        // byte order.
        info.gfbID = BitConverter.GetBytes(id);
        info.start = new Dragon.Position();
        info.start.x = startX;
        info.start.y = startY;
        info.end = new Dragon.Position();
        info.end.x = endX;
        info.end.y = endY;
        info.last = 5;
        info.need = 5;
        info.eventType = 3;
        info.gather = new Dragon.MarchUser();
        info.gather.uid = uid;
        Dragon.BattleSoldier soldier = new Dragon.BattleSoldier();
        // Each id gets its own army type with 500 soldiers; an id other than 1 to 3 would keep the
        // soldier's default army type.
        if (id == 1)
        {
            soldier.armyType = 201;
        }
        else if (id == 2)
        {
            soldier.armyType = 203;
        }
        else if (id == 3)
        {
            soldier.armyType = 202;
        }
        soldier.armyNum = 500;
        info.gather.soldier.Add(soldier);
        DatabaseManager.BattleDatabase.SetBattleData(info);
    }

    private void TimerCallBack(int value)
    {
        // Only step 39 is advanced; if the guide has already moved on when the timer fires,
        // nothing happens.
        if (GuideManager.instance.Id == 39)
        {
            GuideManager.instance.Next();
        }
    }

}
