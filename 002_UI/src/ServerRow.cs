/*
 * One server in the player's server list, showing its id, a highlight when it is the player's own
 * server, and the player's profile there. The profile comes from the player's own data on their
 * server, otherwise from the social entity for gaUID, which the row listens to so late-arriving
 * info fills it in through OnWorldSocialPlayerInfo. CleanUp, run on disable and destroy, returns
 * the pooled account icon and drops that listener. A click switches to the server and logs out of
 * the current game.
 */
using UnityEngine;
using UnityEngine.UI;
using FF;
using FF.GameOpera.JsonObject;
using FF.GameOpera;
using FF.Res;
using UI.Icons;
using UI.Asset;


public class ServerRow : MonoBehaviour, IWorldSocialPlayerInfoListener
{
    public Text textServer;
    public GameObject RecommendTag;
    public GameObject HereTag;
    public Image selectedImage;

    public GameObject userInfo;
    public Transform accIconSlot;
    public Text LevelText;
    public Text NickNameText;

    private PlayServer playServer;

    private ObjectFromSPA accIcon;

    private WorldEntity socialUserEntity;

    #region Util

    public void Init(PlayServer playServer, string gaUID)
    {
        this.playServer = playServer;

        textServer.text = playServer.serverID;

        var my = Contexts.World.GetUserSelf();
        string myServer = my.worldUserAccountInfo.ServerID;

        SetTag(myServer);

        ShowUserInfo(my, gaUID); // This ServerRowCell contain user info... oh my god
    }

    protected void OnDisable()
    {
        CleanUp();
    }

    protected void OnDestroy()
    {
        CleanUp();
    }
    #endregion

    public void OnClick()
    {
        Contexts.Start.GotoServer(playServer.serverID);
        UIBattle.Instance.LogoutGame();
    }

    public void CleanUp()
    {
        ClearAccountIcon();
        if (null != socialUserEntity)
        {
            if (socialUserEntity.hasWorldSocialPlayerInfoListener)
            {
                socialUserEntity.RemoveWorldSocialPlayerInfoListener(this, true);
            }
        }
    }

    private void SetTag(string serverId)
    {
        // Both tags are always hidden; only the selection image depends on the server.
        HereTag.SetActive(false);
        RecommendTag.SetActive(false);
        selectedImage.enabled = false;

        if (serverId == playServer.serverID)
        {
            selectedImage.enabled = true;
        }
    }

    private void ShowUserInfo(WorldEntity userE, string gaUID)
    {
        PlayerInfo pl = null;
        // A null gaUID means no social lookup, so only the player's own server can show a profile.
        if (gaUID == null) socialUserEntity = null;
        else
        {
            socialUserEntity = Contexts.World.GetSocialUserEntity(gaUID);
            // Registered before the readiness check, so info that arrives later still reaches
            // OnWorldSocialPlayerInfo.
            socialUserEntity.AddWorldSocialPlayerInfoListener(this);
            if (socialUserEntity.IsSocialPlInfoReady)
            {
                pl = socialUserEntity.worldSocialPlayerInfo.Value;
            }
        }
        userInfo.SetActive(false);

        // The player's own data takes precedence on their server; with neither source, userInfo
        // stays hidden.
        if (userE.worldUserAccountInfo.ServerID == playServer.serverID)
        {
            userInfo.SetActive(true);
            string portrait = userE.worldUserPortrait.Value;
            int level = Contexts.World.worldHeroGrowthLevel.Value;
            string nickname = Contexts.World.GetUserSelfNickname();

            SetUserInfo(portrait, level, nickname);
        }
        else if (pl != null)
        {
            userInfo.SetActive(true);
            string portrait = pl.portrait;
            int level = pl.heroLevel;
            // Nicknames that fail the validity check are replaced by the localized not-set text.
            string nickname = GameConsts.Account.IsNicknameValid(pl.nickname) ? pl.nickname : Contexts.Meta.TextService.Get("NICKNAME_NOT_SET");

            SetUserInfo(portrait, level, nickname);
        }
    }

    private void SetUserInfo(string portrait, int level, string nickname)
    {
        SetAccountIcon(portrait);
        LevelText.text = Contexts.Meta.TextService.Get("LEVEL", level);
        NickNameText.text = nickname;
    }

    private void SetAccountIcon(string portrait)
    {
        // The previous icon is returned first, so the slot holds at most one.
        ClearAccountIcon();
        accIcon = SPAPool.GetUI("ui_icon", "AccountIcon", accIconSlot);
        var accountIcon = accIcon.GetComponent<AccountIcon>();
        accIcon.gameObject.SetActive(true);
        accountIcon.Init(portrait);
        // Touch is turned off so the icon does not react to taps inside the row.
        accountIcon.TouchPanel.SetActive(false);
    }

    private void ClearAccountIcon()
    {
        if (accIcon == null || accIcon == null) return;

        accIcon.GetComponent<AccountIcon>().CleanUp();
        SPAPool.Return(ref accIcon);
    }

    public void OnWorldSocialPlayerInfo(WorldEntity entity, FF.Res.PlayerInfo value)
    {
        // Info for another server is ignored.
        if(value.serverID != playServer.serverID)
        {
            return;
        }

        userInfo.SetActive(true);
        string portrait = value.portrait;
        int level = value.heroLevel;
        string nickname = GameConsts.Account.IsNicknameValid(value.nickname) ? value.nickname : Contexts.Meta.TextService.Get("NICKNAME_NOT_SET");

        SetUserInfo(portrait, level, nickname);
    }
}
