/*
 * Handles the mailbox logic around the detail popup: opening it, loading a notice image, and
 * handling the reward and close buttons. Each entry point first checks expiry with the
 * MailTimeHelper passed to Initialize. An expired message only gets a toast and tells
 * IMailboxEvent listeners to rebuild the list. The reward path checks, in order, expiry, whether
 * rewards exist, pass items, whether the reward was already received, and room for all rewards.
 * Only after those checks does it create an input entity that requests the reward. Initialize must
 * run before the other calls, and Destroy drops the time helper.
 */
using System;
using System.Collections.Generic;
using FF;
using FF.GameOpera.JsonObject;
using FF.Types.Valu;
using GameData.JsonObject;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utilities;
using World.Message;

namespace UI.Mailbox
{
    public class MailDetailInfoPopupHelper
    {
        /// <summary>
        /// Shared with MailInfoCreateHelper; it is set in Initialize and cleared in Destroy, and
        /// every expiry check depends on it.
        /// </summary>
        private MailTimeHelper m_kTimeHelper;

        public MailDetailInfoPopupHelper()
        {
        }

        public void Initialize(MailTimeHelper kTimeHelper)
        {
            m_kTimeHelper = kTimeHelper;
        }

        /// <summary>
        /// Expiry is checked before opening, so an expired mail never creates the popup. The
        /// callback looks up the world message entity by GUID when the popup opens and passes its
        /// value component to InitToMail1.
        /// </summary>
        public void OpenMailDetailInfoPopupByMail1(double dExpireTime, string strMsgGUID, string strGoHash, MailInfoCreateHelper kInfoCreateHelper)
		{
			if(m_kTimeHelper.CheckRemainTime(dExpireTime) == false)
			{
				OpenExpireToastAndTriggerEvent();
				return;
			}

			FF.UIOpener.OpenMailDetailInfoPopup((go) =>
			{
			    MailDetailInfo mailDetailInfo		= go.GetComponent<MailDetailInfo>();

			    WorldEntity	kWorldESource	= Contexts.World.GetEntityWithWorldMessageGUID(strMsgGUID);

			    mailDetailInfo.InitToMail1(strMsgGUID, strGoHash, kWorldESource.worldMessageValue, kInfoCreateHelper);
			});
		}

		/// <summary>
		/// Shows the expiry toast and asks IMailboxEvent listeners to rebuild their mail list.
		/// Unlike OpenToastAndForceEventSendByExpireMail, it closes nothing, because no popup is
		/// open yet.
		/// </summary>
		void OpenExpireToastAndTriggerEvent()
		{
			FF.UIOpener.OpenToastMessage("TOASTMSG_MAILBOX_TIME_EXPIRE");

			FF.GameInst.EventManager.TriggerEvent<IMailboxEvent>((s, eventData) =>
			{
				s.ForceUpdateMailList();
			});
		}

		/// <summary>
		/// Same as the mail version, except that the notice's ContOpenInst goes straight to
		/// InitToNotice.
		/// </summary>
		public void OpenMailDetailInfoPopupByNotice(double dExpireTime, string strMsgGUID, ContOpenInst kContOpenInst, string strGoHash, 
			MailInfoCreateHelper kInfoCreateHelper)
		{
			if(m_kTimeHelper.CheckRemainTime(dExpireTime) == false)
			{
				OpenExpireToastAndTriggerEvent();
				return;
			}

			FF.UIOpener.OpenMailDetailInfoPopup((go) =>
			{
			    MailDetailInfo mailDetailInfo		= go.GetComponent<MailDetailInfo>();

			    mailDetailInfo.InitToNotice(strMsgGUID, strGoHash, kContOpenInst, kInfoCreateHelper);
			});
		}

		/// <summary>
		/// Fetches the bytes for the language's image URL asynchronously and shows them on urlImage
		/// if they decode. An empty URL, null bytes or a failed decode leave urlImage untouched.
		/// </summary>
		public void TryLoadImage(MsgCont kMessageCont, string strLangCode, Image urlImage, int targetImageWidth)
		{
			string strURL = kMessageCont.GetImageURL(strLangCode);

			if (string.IsNullOrEmpty(strURL) == true)
			{
				return;
			}

			GameInst.WebImageCache.GetImageBytes(strURL, bytes =>
			{
				if (this == null)
					return;

				if (bytes != null)
				{
					// LoadImage replaces these starting dimensions with those of the decoded
					// image.
					Texture2D	texture = new Texture2D(8, 8);
					Sprite		sprite	= null;

					if(texture.LoadImage(bytes))
					{
						// Only images wider than targetImageWidth are scaled, keeping the aspect
						// ratio. For example, 1200x600 with a target of 600 gives ratio 0.5 and a
						// 600x300 texture.
						if (texture.width > targetImageWidth)
						{
							float	ratio	= (float)texture.height / texture.width;
							texture			= ScaleTexture(texture, targetImageWidth, (int)(targetImageWidth * ratio));
						}

						// A Vector2.zero pivot puts the sprite's pivot at its bottom-left corner.
						sprite				= Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), Vector2.zero);
					}

					if (sprite != null)
					{
						urlImage.gameObject.SetActive(true);
						urlImage.sprite = sprite;
					}
				}
			});
		}

		/// <summary>
		/// Resamples source into a new targetWidth x targetHeight texture with bilinear sampling.
		/// Pixel index px maps to column px % targetWidth and row px / targetWidth, and each is
		/// scaled by one over the size to get UV. For example, at 600x300, px 1205 is column 5, row
		/// 2, and is sampled at u 5/600, v 2/300.
		/// </summary>
		Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
		{
			Texture2D result	= new Texture2D(targetWidth, targetHeight, source.format, true);
			Color[] rpixels		= result.GetPixels(0);
			float	incX		= ((float)1 / targetWidth);
			float	incY		= ((float)1 / targetHeight);

			for (int px = 0; px < rpixels.Length; px++)
			{
				rpixels[px] = source.GetPixelBilinear(incX * ((float)px % targetWidth), incY * Mathf.Floor((px / targetWidth)));
			}

			result.SetPixels(rpixels, 0);
			// Apply uploads the written pixels to the GPU; without it, SetPixels changes stay on
			// the CPU copy.
			result.Apply();

			return result;
		}

		/// <summary>
		/// Expired mail gets the toast and the popup closes. Mail without rewards counts as got:
		/// listeners receive OnMailGot and the popup closes with no server request. The popup stays
		/// open only when a pass item blocks receipt, or when the add check fails for a reason
		/// other than FAIL_INV_NOT_ENOUGH.
		/// </summary>
		public void OnClickGetRewardButton(string strMsgGUID, string strGoHash, MsgType eMsgType, double dExpireTime, Action funcOnClosePopup)
		{
			bool remain				= m_kTimeHelper.CheckRemainTime(dExpireTime);

			WorldEntity kMessageStateEntity	= Contexts.World.GetMsgStateEntity(strMsgGUID);
			InputEntity kInputEntity;

			IMessage kMessageState	= kMessageStateEntity.GetMessageForMsgState();

			if (remain == false)
			{
				OpenToastAndForceEventSendByExpireMail(funcOnClosePopup);
				return;
			}

			// 만약 보상이 없는 메일이라면, 닫고 끝낸다.

			if (kMessageState.HasMessageValu() == false)
			{
				GameInst.EventManager.TriggerEvent<IMailboxEvent>((s, eventData) =>
				{
					s.OnMailGot();
				});

				funcOnClosePopup();
				return;
			}

			if(GetPassItemActive(kMessageState.GetMessageValus()))
				return;

			WorldEntity kWorldESource	= Contexts.World.GetEntityWithWorldMessageGUID(strMsgGUID);

			Exceed canAddAllValuables = Contexts.World.CanAddAllValuables(kMessageState.GetMessageValus());

			// A reward that was already received only closes the popup, so a repeated click sends
			// no second request.
			if (kMessageStateEntity.IsMsgStateReceived() == true)
			{
				funcOnClosePopup();
				return;
			}

			// Only Exceed.SUCCESS sends a request; every other result shows the cannot-take toast.
			switch (canAddAllValuables)
			{
				case Exceed.SUCCESS:

					// 보상 수령 감마 엔티티를 만든다.

					FF.UIOpener.OpenLoadingUI("RECEIVE_MAIL_1");

					// The request is carried as a component on a new input entity. A notice needs
					// the game opera hash as well as the GUID, while personal mail needs only the
					// GUID.
					kInputEntity = Contexts.Input.CreateEntity();

					// 보상물의 출처가 공지 메일인지 개인 메일인지를 명확히 밝혀야 한다.

					if (eMsgType == MsgType.mailnoti)
					{
						// 공지 메일에 대한 보상 수령을 요청한다.
						kInputEntity.AddFFInputMailboxGetNoticeReward(strGoHash, strMsgGUID);
					}
					else
					{
						// 일반 메일에 대한 보상 수령을 요청한다.
						kInputEntity.AddFFInputMailboxGetMailReward(strMsgGUID);

						// Only personal mail raises OnMailGot here; the notice branch does not.
						GameInst.EventManager.TriggerEvent<IMailboxEvent>((s, eventData) =>
						{
							s.OnMailGot();
						});
						
					}
					
					funcOnClosePopup();

					break;

				default:
					FF.UIOpener.OpenToastMessage("TOASTMSG_MAILITEM_CAN_NOT_TAKE");

					// A full inventory also closes this popup and opens the inventory expansion
					// popup with the SLOT_UNIT key.
					if(canAddAllValuables == Exceed.FAIL_INV_NOT_ENOUGH)
					{
						funcOnClosePopup();
						FF.UIOpener.OpenMenuUI("ExpandInventoryPopup", go =>
						{
							go.GetComponent<ExpandInventoryPopup>().Init("SLOT_UNIT", string.Empty);
						});
					}

					break;
			}
		}

		/// <summary>
		/// Returns true, which stops the reward request, at the first item reward with a non-zero
		/// BMPassIndex that cannot be activated now, after a toast naming the item. If that first
		/// pass item can be activated, it returns false at once with another toast, and later
		/// rewards go unchecked. Non-item rewards, index 0 and an empty list all lead to false.
		/// </summary>
		bool GetPassItemActive(IEnumerable<ValuObj> valuObjs)
		{
			foreach(var valuObj in valuObjs)
			{
				if(valuObj.Category == Category.ITM)
				{
					Item itemData = Contexts.GameData.Get<Item>(valuObj.ITM.itemID);
					if(itemData.BMPassIndex != 0)
					{
						if(Contexts.World.IsShopPassItemCanBeActivated(itemData.BMPassIndex))
						{
							FF.UIOpener.OpenToastMessage("String_Text_22");
							return false;	
						}

						FF.UIOpener.OpenToastMessage("String_Text_26", itemData.NameText);
						return true;

					}
				}
			}

			return false;
		}

		/// <summary>
		/// Repeats the first steps of the reward button: expired mail gets the toast and list
		/// refresh, and mail without rewards raises OnMailGot. The popup closes on every path.
		/// </summary>
		public void OnClickCloseButton(string strMsgGUID, double dExpireTime, Action funcOnClosePopup)
		{
			bool remain						= m_kTimeHelper.CheckRemainTime(dExpireTime);

			WorldEntity kMessageStateEntity	= Contexts.World.GetMsgStateEntity(strMsgGUID);

			IMessage kMessageState			= kMessageStateEntity.GetMessageForMsgState();

			if (remain == false)
			{
				OpenToastAndForceEventSendByExpireMail(funcOnClosePopup);
				return;
			}

			// 만약 보상이 없는 메일이라면, 닫고 끝낸다.

			if (kMessageState.HasMessageValu() == false)
			{
				GameInst.EventManager.TriggerEvent<IMailboxEvent>((s, eventData) =>
				{
					s.OnMailGot();
				});
			}

			funcOnClosePopup();
		}

		/// <summary>
		/// Used when a popup is already open, so unlike OpenExpireToastAndTriggerEvent it also
		/// closes that popup.
		/// </summary>
		void OpenToastAndForceEventSendByExpireMail(Action funcOnClosePopup)
		{
			FF.UIOpener.OpenToastMessage("TOASTMSG_MAILBOX_TIME_EXPIRE");

			GameInst.EventManager.TriggerEvent<IMailboxEvent>((s, eventData) =>
			{
				s.ForceUpdateMailList();
			});

			funcOnClosePopup();
		}

        public void Destroy()
        {
			m_kTimeHelper = null;
        }
    }
}
