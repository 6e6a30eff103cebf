/*
 * Test panel listing social users. It watches the world group of entities that have a
 * WorldSocialPlGaUID and keeps one row per entity under SocialUserRows, named after that ID. The
 * Add button asks the world for a social user entity with the typed ID. When that adds an entity
 * to the group, the group's OnEntityAdded rebuilds the rows.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using FF;
using UnityEngine;
using Utilities;

namespace UI.ContTest
{
    public class ContTestAccountSocial : ContTestWindowBase
    {
        private IGroup<WorldEntity> _socialUserGroup;
        public AnimationButton AddButton;
        public UnityEngine.UI.InputField UserIDInputField;
        public UnityEngine.UI.Text UserIDInputText;
        public GameObject SocialUserRows;

        protected void Awake()
        {
            _socialUserGroup = Contexts.World.GetGroup(WorldMatcher.WorldSocialPlGaUID);
            _socialUserGroup.OnEntityAdded += OnSocialUserAdded;
            UpdateUserRows();
        }

        protected void OnEnable()
        {
            AddButton.OnClick.AddListener(OnAddButtonPressed);
        }

        protected void OnDisable()
        {
            AddButton.OnClick.RemoveListener(OnAddButtonPressed);
        }

        /// <summary>
        /// The null check covers a destroy that happens before Awake assigned the group.
        /// Unsubscribing stops the group from calling into a destroyed component.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (_socialUserGroup != null)
            {
                _socialUserGroup.OnEntityAdded -= OnSocialUserAdded;
            }
        }

        private void OnAddButtonPressed()
        {
            string userID = UserIDInputText.text;
            if (string.IsNullOrWhiteSpace(userID))
            {
                return;
            }

            Contexts.World.GetSocialUserEntity(userID);
        }

        /// <summary>
        /// Rows are matched to entities by GameObject name. Children are copied to a list before
        /// DetachChildren, existing rows are re-parented in group order, missing rows are created,
        /// and whatever is left over is destroyed. With rows A and B and a group holding B and C, B
        /// is reattached, C is created and A is destroyed.
        /// </summary>
        private void UpdateUserRows()
        {
            // Remove rows if user entity was destroyed
            List<Transform> oldRows = SocialUserRows.transform
                .Cast<Transform>()
                .ToList();
            SocialUserRows.transform.DetachChildren();

            foreach (WorldEntity socialUserE in _socialUserGroup.GetEntities().ToList())
            {
                string plGaUID = socialUserE.worldSocialPlGaUID.Value;
                Transform oldRow = oldRows.Find(tf => tf.name == plGaUID);
                if (oldRow == null)
                {
                    var newRow = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Account/SocialUserRow")
                        .CreateInst(SocialUserRows.transform, false);
                    newRow.name = plGaUID;
                    newRow.GetComponent<ContTestAccountSocialUserRow>()
                        .SetPlGaUID(plGaUID);
                }
                else
                {
                    oldRow.SetParent(SocialUserRows.transform);
                    oldRows.Remove(oldRow);
                }
            }

            // Remove rows for destroyed world user entities
            foreach (Transform row in oldRows)
            {
                Destroy(row.gameObject);
            }
        }

        private void OnSocialUserAdded(IGroup<WorldEntity> group, WorldEntity entity, int index, IComponent component)
        {
            UpdateUserRows();
        }
    }
}
