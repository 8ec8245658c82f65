/// <summary>
/// The category a playing sound belongs to; SoundManager pauses, resumes and stops by it.
/// </summary>
public enum SoundType
{
    Music = 0,
    Sound = 1
}

/// <summary>
/// Sound ids passed to SoundManager.Play(int): each is a SoundConfig id. The numbers written
/// directly by other callers stay below 200, so these start at 201.
/// </summary>
public static class SoundIdType
{
    public const int UI_BUTTON_CLICK_DEFAULT = 201;
    public const int THANE_HEAD_CLICK = 202;
    public const int UI_CHAT_CLICK = 203;
    public const int UI_TASK_CLICK = 204;
    public const int UI_BACKPACK_CLICK = 205;
    public const int UI_ALLIANCE_CLICK = 206;
    public const int UI_RESEARCH_CLICK = 207;

    public const int Voice_ui_town_leave = 208;
    public const int BuildingAccelerate = 209;
    public const int SoldierLevelUp = 210;
    public const int openBox = 211;
    public const int itemCome = 212;
    public const int getBox = 213;
    public const int Tab = 214;
    public const int MultiRaffle = 215;
    public const int BigRaffle = 216;
    public const int SOUND_UI_GEMSTONE_LEVELUP = 217;
    public const int ArrowEnough = 218;
    public const int Sound_ClickButton = 219;
    public const int Sound_ClickNext = 220;
    public const int Sound_lvup = 221;

    public const int LION = 222;
    public const int FAIRY_CROW = 223;
    public const int BULL = 224;
    public const int BEAR = 225;
    public const int OCTOPUS = 226;
}
