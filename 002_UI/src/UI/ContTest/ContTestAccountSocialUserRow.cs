/*
 * One social-user row. SetPlGaUID binds it to the world entity for that ID, registers it as a
 * player-info listener, and draws the ID, nickname, level and account icon. Later player-info
 * changes redraw the same fields.
 */
using FF;
using FF.Res;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.ContTest
{
    public class ContTestAccountSocialUserRow
        : MonoBehaviour,
            IWorldSocialPlayerInfoListener
    {
        public Transform AccountIconBase;
        private AccountIcon _accountIcon;
        public Text UserID;
        public Text Nickname;
        public Text HeroLevel;
        private WorldEntity _socialUserE;

        private WorldEntity SU
        {
            get { return _socialUserE; }
        }

        /// <summary>
        /// Reads through SU, so SetPlGaUID must have run first.
        /// </summary>
        public string PlGaUID
        {
            get { return SU.worldSocialPlGaUID.Value; }
        }

        public void SetPlGaUID(string plGaUID)
        {
            _socialUserE = Contexts.World.GetSocialUserEntity(plGaUID);
            _socialUserE.AddWorldSocialPlayerInfoListener(this);

            UserID.text = plGaUID;
            UpdateInfo();
        }

        private void UpdateInfo()
        {
            Nickname.text = SU.SocialNickname;
            HeroLevel.text = string.Format("Lv.{0}", SU.SocialHeroLevel);
            var fieldZone = SU.SocialFieldZone;
            SetAccountIcon(SU.SocialPortrait);
        }

        /// <summary>
        /// The previous icon is detached and returned to the pool before a new one is taken. A null
        /// or empty portrait leaves the row without an icon, which is how OnDestroy releases it.
        /// </summary>
        protected void SetAccountIcon(string portrait)
        {
            if (_accountIcon)
            {
                _accountIcon.transform.SetParent(null, false);
                GameObjectPool<string, Icon>.Return(_accountIcon);
                _accountIcon = null;
            }

            if (!string.IsNullOrEmpty(portrait))
            {
                var iconInst = (AccountIcon) IconPool.Instance.Get("AccountIcon", null, false);
                iconInst.Init(portrait);
                iconInst.transform.SetParent(AccountIconBase, false);
                _accountIcon = iconInst;
            }
        }

        protected virtual void OnDestroy()
        {
            SetAccountIcon(null);
            // The null-conditional covers a row destroyed before SetPlGaUID bound an entity.
            _socialUserE?.RemoveWorldSocialPlayerInfoListener(this);
        }

        public void OnWorldSocialPlayerInfo(WorldEntity entity, PlayerInfo value)
        {
            UpdateInfo();
        }
    }
}
