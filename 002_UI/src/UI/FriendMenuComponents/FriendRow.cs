using ButtonComponents;
using FF;
using FF.Res;
using UI.ButtonComponents;
using UI.Icons;
using Utilities;

using System;
using UnityEngine;
using UnityEngine.UI;

using GameData.JsonObject;

namespace UI.FriendMenuComponents
{
    /// <summary>
    /// One row of any friend list, bound to a single player by PlGaUID. It mirrors that player's
    /// social and friend data and raises the row's button clicks as events carrying that PlGaUID.
    /// </summary>
    public class FriendRow : MonoBehaviour, IWorldSocialPlayerInfoListener, IWorldFriendFriendListener
    {
        public          Transform                                                           AccountIconBase;
        private         Icon                                                                _accountIcon;
        public          Text                                                                NicknameText;
        public          Text                                                                AccountLevelText;
        public          Text                                                                AccountPowerText;
        public          Text                                                                FieldProgressText;
        public          Text                                                                LastConnectedTimeText;

        public          GameObject                                                          FriendButtonSetPanel;
        public          DarkableButton                                                      SendPointButton;
        public          DarkableButton                                                      ReceivePointButton;
        public          GameObject                                                          RequestButtonPanel;
        public          BaseButton                                                          RequestButton;
        public          GameObject                                                          CancelRequestButtonPanel;
        public          GameObject                                                          ProcessReceivedRequestButtonSetPanel;

        /// <summary>
        /// Set only by Init. Every lookup and every event this row raises is keyed by this value.
        /// </summary>
        public          string                                                              PlGaUID { get; protected set; }

        public event    EventHandler<RequestFriendEventArgs>                                RequestFriendEvent;
        public event    EventHandler<CancelRequestEventArgs>                                CancelRequestFriendEvent;
        public event    EventHandler<AcceptRequestEventArgs>                                AcceptRequestEvent;
        public event    EventHandler<RejectRequestEventArgs>                                RejectRequestEvent;
        public event    EventHandler<SendPointEventArgs>                                    SendPointEvent;
        public event    EventHandler<ReceivePointEventArgs>                                 ReceivePointEvent;
        public event    EventHandler<RowClickedEventArgs>                                   RowClickedEvent;

        /* button listeners */
        public  void    OnClickBattleButton()
        {
            // This button only shows a toast and raises no event.
            UIOpener.OpenToastMessage("TOASTMSG_CONTENTS_NOT_OPEN");
        }

        public void OnClickRequestButton()
        {
            RequestFriendEvent?.Invoke( this, new RequestFriendEventArgs( PlGaUID ) );
        }

        public void OnClickCancelRequestButton()
        {
            CancelRequestFriendEvent?.Invoke( this, new CancelRequestEventArgs( PlGaUID ) );
        }

        public  void    OnClickAcceptRequestButton()
        {
            AcceptRequestEvent?.Invoke( this, new AcceptRequestEventArgs( PlGaUID ) );
        }

        public  void    OnClickRejectRequestButton()
        {
            RejectRequestEvent?.Invoke( this, new RejectRequestEventArgs( PlGaUID ) );
        }

        public void OnClickSendPointButton()
        {
            SendPointEvent?.Invoke( this, new SendPointEventArgs( PlGaUID ) );
        }

        public void OnClickReceivePointButton()
        {
            ReceivePointEvent?.Invoke( this, new ReceivePointEventArgs( PlGaUID ) );
        }
        

        /* initialization */
        public void Init(string plGaUID)
        {
            // The UID must be set first, because every Update method looks the player up by it.
            PlGaUID = plGaUID;

            UpdateAccountIcon();
            UpdateNickNameText();
            UpdateLevelText();
            UpdateSendPointButton();
            UpdateReceivePointButton();
            UpdateAccountPowerText();
            UpdateFieldProgressText();
            UpdateLastConnectedTimeText();

            // Listeners are added only when the entity exists, so a row for a player with no
            // friend entity gets no friend-change callbacks.
            WorldEntity fre = this.GetFriendEntity( PlGaUID );
            if( fre != null ) fre.AddWorldFriendFriendListener( this );

            WorldEntity sue = this.GetSocialUserEntity( PlGaUID );
            if( sue != null ) sue.AddWorldSocialPlayerInfoListener( this );
        }

        /// <summary>
        /// Call this before a row is reused or discarded. It detaches the world listeners, returns
        /// the icon to the pool and drops every subscriber, so a reused row does not raise events
        /// to its old owner.
        /// </summary>
        public void CleanUp()
        {
            WorldEntity fre = this.GetFriendEntity( PlGaUID );
            // The has-listener check guards the remove, so CleanUp can run on a row whose Init
            // added nothing.
            if( fre != null && fre.hasWorldFriendFriendListener ) fre.RemoveWorldFriendFriendListener( this );

            WorldEntity sue = this.GetSocialUserEntity( PlGaUID );
            if( sue != null && sue.hasWorldSocialPlayerInfoListener ) sue.RemoveWorldSocialPlayerInfoListener( this );

            CleanUpAccountIcon();
            
            // Setting the events to null removes the list panels' handlers without needing a
            // reference to each one.
            RequestFriendEvent = null;
            CancelRequestFriendEvent = null;
            AcceptRequestEvent = null;
            RejectRequestEvent = null;
            SendPointEvent = null;
            ReceivePointEvent = null;
            RowClickedEvent = null;
        }
        
        private void UpdateNickNameText()
        {
            WorldEntity sue = GetSocialUserEntity( PlGaUID );
            // Unlike the last-seen text, this does not check the social entity for null, so Init
            // expects the entity to exist.
            var text = sue.SocialNickname;
            NicknameText.text = text;
        }

        private void UpdateAccountPowerText()
        {
            WorldEntity sue = GetSocialUserEntity( PlGaUID );
            var highPower = sue.SocialHighPower;
            AccountPowerText.text = FFInteger.FormattedStr( highPower );
        }
        
        private void UpdateFieldProgressText()
        {
            WorldEntity sue = GetSocialUserEntity( PlGaUID );
            FieldZoneV2 fieldZone = sue.SocialFieldZone;
            // The result reads as area, then wave, for example "3-12".
            FieldProgressText.text = $"{fieldZone.Area.area}-{fieldZone.Wave}";
        }

        private void UpdateLevelText()
        {
            WorldEntity sue = GetSocialUserEntity( PlGaUID );
            AccountLevelText.text = Contexts.Meta.TextService.Get("LEVEL", sue.SocialHeroLevel );
        }

        private void UpdateAccountIcon()
        {
            // The old icon is returned first so that repeated refreshes never stack icons under
            // AccountIconBase.
            CleanUpAccountIcon();

            WorldEntity sue = GetSocialUserEntity( PlGaUID );
            string code = sue.SocialPortrait;
            // With no portrait code the slot stays empty, because the old icon has already been
            // removed.
            if ( String.IsNullOrEmpty ( code ) )
            {
                return;
            }
            
            AccountIcon icon = (AccountIcon)IconPool.Instance.Get( "AccountIcon" );
            icon.Init( code );
            icon.transform.SetParent( AccountIconBase, false );
            
            _accountIcon = icon;
        }

        private void UpdateLastConnectedTimeText()
        {
            WorldEntity sue = GetSocialUserEntity( PlGaUID );
            // A last-action time of zero or less, or no social entity, means the time is unknown,
            // so the text is blanked.
            if( sue == null || sue.SocialLastActionTime <= 0 ) {
                LastConnectedTimeText.text = string.Empty;
                return;
            }

            // This is the number of seconds since last seen, shown in the largest whole unit. For
            // example, 4000 s is under an hour and shows as 66 minutes, and 90000 s shows as 1
            // day.
            int diffTime = FFInteger.DoubleToInteger( Contexts.Start.GameTime - sue.SocialLastActionTime );
            if( diffTime < 60 ) {
                this.LastConnectedTimeText.text = Contexts.Meta.TextService.Get( "TIME_FORMAT_BEFORE_S", diffTime );
            } else if( diffTime < 60 * 60 ) {
                this.LastConnectedTimeText.text = Contexts.Meta.TextService.Get( "TIME_FORMAT_BEFORE_M", diffTime / 60 );
            } else if( diffTime < 60 * 60 * 24 ) {
                this.LastConnectedTimeText.text = Contexts.Meta.TextService.Get( "TIME_FORMAT_BEFORE_H", diffTime / (60 * 60 ) );
            } else {
                this.LastConnectedTimeText.text = Contexts.Meta.TextService.Get( "TIME_FORMAT_BEFORE_D", diffTime / (60 * 60 * 24) );
            }
        }

        private void CleanUpAccountIcon()
        {
            if (_accountIcon == null)
            {
                return;
            }
            
            // The icon is detached before it goes back to the pool, so the pooled object no longer
            // sits under this row.
            _accountIcon.transform.SetParent( null, false );
            GameObjectPool<string, Icon>.Return( _accountIcon );
            _accountIcon = null;
        }

        private WorldEntity GetFriendEntity(string plGaUID)
        {
            return Contexts.World.GetFriendEntity( plGaUID );
        }

        private WorldEntity GetSocialUserEntity(string plGaUID)
        {
            return Contexts.World.GetSocialUserEntity( plGaUID );
        }

        /// <summary>
        /// This runs on any change to the player's info and refreshes everything except the
        /// last-seen text, which Update already refreshes every frame.
        /// </summary>
        public void OnWorldSocialPlayerInfo( WorldEntity entity, PlayerInfo value ) {
            UpdateAccountIcon();
            UpdateNickNameText();
            UpdateLevelText();
            UpdateSendPointButton();
            UpdateReceivePointButton();
            UpdateAccountPowerText();
            UpdateFieldProgressText();
        }

        public void OnWorldFriendFriend( WorldEntity entity, Friend value ) {
            UpdateAccountIcon();
            UpdateNickNameText();
            UpdateLevelText();
            UpdateSendPointButton();
            UpdateReceivePointButton();
            UpdateAccountPowerText();
            UpdateFieldProgressText();
        }

        public void UpdateSendPointButton()
        {
            // The state is skipped while the button is hidden, for example on request rows. That
            // also means no friend entity is needed there.
            if( SendPointButton.gameObject.activeInHierarchy == false ) return;

            WorldEntity fe = GetFriendEntity( PlGaUID );
            SendPointButton.SetButtonState( fe.IsFriendPointSentByMeToday() ? DarkableButtonComponents.ButtonState.Disabled : DarkableButtonComponents.ButtonState.Normal );
        }
        
        public void UpdateReceivePointButton()
        {
            if( ReceivePointButton.gameObject.activeInHierarchy == false ) return;

            WorldEntity fe = GetFriendEntity( PlGaUID );
            // The button is enabled only when the other player has a gift waiting and none has
            // been taken today. The daily cap is not checked here.
            ReceivePointButton.SetButtonState( fe.IsFriendPointSentByOtherAvail() && !fe.IsFriendPointReceivedToday() ? DarkableButtonComponents.ButtonState.Normal : DarkableButtonComponents.ButtonState.Disabled );
        }


        public void OnClickRow()
        {
            RowClickedEvent?.Invoke( this, new RowClickedEventArgs( PlGaUID ) );
        }

        
        /* unity methods */
        void Update()
        {
            // This runs every frame so the relative time keeps counting up while the row is
            // visible.
            UpdateLastConnectedTimeText();
        }
    }
}
