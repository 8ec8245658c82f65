/*
 * Schedules the game's local reminder notifications through ExtendManager's Android
 * show-notification call, and can clear them. SendUserLocalNotifaction first queues three return
 * reminders at fixed delays. It then queues one notice per timed activity still running: a
 * technology or lord skill upgrade, each training army, each building queue entry, the online
 * gift, and the end of new-player protection. All message text comes from LanguageManager, so its
 * text table should be loaded first. Each activity delay is an end time minus
 * DatabaseManager.SysTime.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalNotifactionManager  {

	public static readonly LocalNotifactionManager instance = new LocalNotifactionManager();

	public  LocalNotifactionManager()
	{

	}

    /// <summary>
    /// 发送推送消息
    /// </summary>
    public void SendUserLocalNotifaction()
    {
        // Argument order for every call: app name, localized title, body, delay, a false flag,
        // then a category number. This call uses 1, the next 2 and the third 3. The body formats
        // NOTIFICATION_CONTENT with the day count.
        ExtendManager.instance.Call(
            ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION, 
            new object[] {
                Application.productName,
                LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"),
                string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_CONTENT"), 1),
                86400,//对应时间为1天
                false,
                1});
        ExtendManager.instance.Call(
            ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION,
            new object[] {
                Application.productName,
                LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"),
                string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_CONTENT"), 3),
                259200,//对应时间为3天
                false,
                2});
        ExtendManager.instance.Call(
            ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION,
            new object[] {
                Application.productName,
                LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"),
                string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_CONTENT"), 7),
                604800, //对应时间为7天
                false,
                3});


        //科技
        if (DatabaseManager.TechnologyDatabase != null && DatabaseManager.TechnologyDatabase.endTimer - DatabaseManager.SysTime > 0)//升级科技与升级领主技能推送
        {
            // Reached only when TechnologyDatabase is non-null and its end time is still after
            // SysTime.
            int techLev;
            string content;
            int modifyTime;
            
            // techType 0 means a unit type is upgrading. The level shown is the current config
            // level plus one, so level 4 units give 5 in the message. Any other type is treated as
            // a lord skill, also with +1.
            if (DatabaseManager.TechnologyDatabase.techType == 0)//兵种升级
            {
                techLev = DatabaseManager.ArmyDatabase.GetArmyCfgByType((eArmyType)DatabaseManager.TechnologyDatabase.curUpgradeType).level + 1;
                content = string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_TECH_DONE"),
                    DatabaseManager.ArmyDatabase.GetArmyName((eArmyType)DatabaseManager.TechnologyDatabase.curUpgradeType), 
                    techLev);
                // The delay is the remaining time: endTimer 5000 and SysTime 4400 schedule the
                // notice 600 later, in the same unit as the fixed delays above.
                modifyTime = DatabaseManager.TechnologyDatabase.endTimer - DatabaseManager.SysTime;
            }
            else
            {
                //领主技能
                var techConfig = DatabaseManager.TechnologyDatabase.GetCurrentSkill((LordSkillType)DatabaseManager.TechnologyDatabase.curUpgradeType);
                techLev = techConfig.level + 1;
                content = string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_TECH_DONE"),
                    DatabaseManager.TechnologyDatabase.GetPlayerSkillNameById(techConfig.id),
                    techLev);
                modifyTime = DatabaseManager.TechnologyDatabase.endTimer - DatabaseManager.SysTime;
                Debuger.Log("领主技能升级推送：" + content + ",delayTime:" + modifyTime);
            }

            // Category 4.
            ExtendManager.instance.Call(
                ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION,
                new object[] {
                Application.productName,
                LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"),
                content,
                modifyTime,
                false,
                4});
        }
        //训练军队
        for (int i = 0;i< DatabaseManager.ArmyDatabase.trainingArmyList.Count;i++)
        {
            // Each running entry gets its own call, all with category 5. Null entries and finished
            // entries are skipped.
            ArmyData ad = DatabaseManager.ArmyDatabase.trainingArmyList[i];
            if (ad != null && ad.trainEndTime - DatabaseManager.SysTime > 0)
            {
                ExtendManager.instance.Call(
                ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION,
                new object[]{
                    Application.productName,
                    LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"),
                    string.Format(LanguageManager.Instance.GetLanguage("NOTIFICATION_TRAIN_DONE"), DatabaseManager.ArmyDatabase.trainingArmy.Name),
                    ad.trainEndTime - DatabaseManager.SysTime,
                    false,
                    5});
            }
        }
        //队列
        List<BuildQueueData> queues = DatabaseManager.BuildQueueDatabase.GetQueue();
        // A null queue list skips the building notices.
        if (queues != null)
        {
            int count = queues.Count;
            for (int i = 0; i < count; i++)
            {
                if (queues[i].endTime - DatabaseManager.SysTime > 0)
                {
                    // The building's configured level and the name of the building at
                    // queues[i].areaId fill the NOTIFICATION_TECH_DONE template.
                    int buildLevel = DatabaseManager.BuildingDatabase.GetBuildingConfig(queues[i].buildingId).level;//当前是几级建筑

                    string buildUpgradeContent = string.Format(
                        LanguageManager.Instance.GetLanguage("NOTIFICATION_TECH_DONE"),
                        DatabaseManager.BuildingDatabase.GetBuilding(queues[i].areaId).Name,
                        buildLevel
                        );

                    int buildModifyTime = queues[i].endTime - DatabaseManager.SysTime;

                    Debuger.Log("建筑推送," + buildUpgradeContent + "," + buildModifyTime);

                    // Category 6 for each queued build that is still running.
                    ExtendManager.instance.Call(
                        ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION,
                        new object[]{
                            Application.productName,
                            LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"),
                            buildUpgradeContent,
                            buildModifyTime,
                            false,
                            6});
                }
            }
        }
        //在线礼包
        if (DatabaseManager.ActivityDatabase.endTime>DatabaseManager.SysTime)
        {
            // Remaining time of the online gift, sent as category 7.
            int time = DatabaseManager.ActivityDatabase.endTime - DatabaseManager.SysTime;
            ExtendManager.instance.Call(
                        ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION,
                        new object[]{
                            Application.productName,
                            LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"),
                            LanguageManager.Instance.GetLanguage("ACTIVITY_LOCALNOTIFATION_TIP"),
                            time,
                            false,
                            7});

            Debuger.Log("在线礼包推送，" + LanguageManager.Instance.GetLanguage("ACTIVITY_LOCALNOTIFATION_TIP") + "," + time);
        }
        //新手保护时间提示
        if (DatabaseManager.PlayerDatabase.attTime> DatabaseManager.SysTime)
        {
            // Remaining protection time, sent as category 8.
            int time = DatabaseManager.PlayerDatabase.attTime - DatabaseManager.SysTime;
            ExtendManager.instance.Call(
                        ExtendManager.ANDROID_FUNC_SHOW_NOTIFICATION,
                        new object[]{
                            Application.productName,
                            LanguageManager.Instance.GetLanguage("NOTIFICATION_TITLE"),
                            LanguageManager.Instance.GetLanguage("PROTECT_ATTACK_LOCALNOTIFATION_TIP"),
                            time,
                            false,
                            8});

            Debuger.Log("新手保护到期推送，" + time);
        }
    }

    public void ClearNotification()
    {
        // Asks the same extension layer to clear notifications, passing no arguments.
        ExtendManager.instance.Call(ExtendManager.ANDROID_FUNC_CLEAR_NOTIFICATION, new object[] { });
    }
}
