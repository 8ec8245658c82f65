/*
 * Shows eight soldier sprites on the home-screen wall when the siege database lists any soldiers.
 * The constructor subscribes to message 9074 and sends a wall-soldier info request. Each 9074
 * shows or hides the WallSoldier object. When shown, Soldier1 to Soldier4 get a faerie dragon
 * frame and Soldier5 to Soldier8 get a magician frame. Dispose drops the references and
 * unsubscribes.
 */
using UnityEngine;
/// <summary>
/// 首页城墙上的小士兵
/// </summary>
public class HomeWallSoldierLogic : IMessage
{
    Transform container;
    Transform wallSoldierTR;


    public HomeWallSoldierLogic()
    {
        // Requires ScenePos/WallArmyPos with a WallSoldier child. The soldiers stay as the prefab
        // left them until the first 9074 arrives.
        container = GameObject.Find("ScenePos/WallArmyPos").transform;
        wallSoldierTR = container.transform.Find("WallSoldier");
        Message.instance.Add(9074, this);
        Client.Instance.ClientSender.UserWallSoldierInfoReq();
    }

    public void RecvMsg(int cmd, params object[] data)
    {
        switch (cmd)
        {
            case 9074:
                // Shows the wall soldiers when the siege soldier list is not empty and hides them
                // when it is.
                if (DatabaseManager.SiegeDataBase.GetSoldiers().Count > 0)
                {
                    SetData(true);
                }
                else
                {
                    SetData(false);
                }
                break;
        }
    }

    private void SetData(bool isShow = false)
    {
        if (isShow)
        {
            wallSoldierTR.gameObject.SetActive(true);
            SetSoldier();
        }
        else
        {
            wallSoldierTR.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Both faerie dragons and magicians face direction 5 unmirrored. Any other type falls back to
    /// direction 1.
    /// </summary>
    private void GetDir(eArmyType type, out int dir, out bool isFlip)
    {
        dir = 1;
        isFlip = false;
        if (type == eArmyType.FaerieDragon)
        {
            dir = 5;
        }
        else if (type == eArmyType.Magician)
        {
            dir = 5;
        }
    }

    public void SetSprite(SpriteRenderer soldier1Sprite, eArmyType type)
    {
        int dir;
        bool isFlipX;
        GetDir(type, out dir, out isFlipX);
        // Uses the first Stand frame of the type's cache, with a sorting layer of the same name.
        // It faces the sprite to the camera and applies the same people scale as the home army.
        string layerName = string.Format("Army{0}", (int)type);

        AnimationCache ac = AnimationManager.instance.GetAnimationCache(layerName);
        if (ac != null)
        {
            SpriteData[] sdArray = ac.GetSpriteDatas(ActionType.Stand, dir);


            if (sdArray != null && sdArray.Length > 0)
            {
                soldier1Sprite.sprite = sdArray[0].sprite ;
                soldier1Sprite.flipX = isFlipX;
                soldier1Sprite.sortingLayerName = layerName;
                soldier1Sprite.transform.forward = GameMain.MainCamera.transform.forward;
                soldier1Sprite.transform.localScale = Vector3.one * DatabaseManager.BuildingDatabase.homeAnimPeopleScale;
            }
        }
    }

    private void SetSoldier()
    {
        Transform s1;
        SpriteRenderer sprite;
        // Soldier1 to Soldier8 must all exist under WallSoldier, because each Find result is used
        // without a null check.
        for (int i = 1; i <= 4; ++i)
        {
            s1 = wallSoldierTR.transform.Find("Soldier" + i);
            sprite = s1.GetComponent<SpriteRenderer>();

            SetSprite(sprite, eArmyType.FaerieDragon);
        }
        for (int i = 5; i <= 8; ++i)
        {
            s1 = wallSoldierTR.transform.Find("Soldier" + i);
            sprite = s1.GetComponent<SpriteRenderer>();

            SetSprite(sprite, eArmyType.Magician);
        }
    }

    public void Dispose()
    {
        container = null;
        wallSoldierTR = null;
        Message.instance.Remove(9074, this);
    }

}
