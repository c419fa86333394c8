/*
 * Drives one reusable row of the clan chat list, showing a chat entry as a message bubble
 * (contentType 0), a card donation request (1) or a system notice (2). SetData parks the row off
 * to the left, records the Chat in the populator's shared pool and starts avatar loading. One
 * frame later a coroutine lays the row out, writes its height into the populator, and Reposition
 * stacks it below the previous row using the populator's position and height dictionaries, so rows
 * have to be laid out in index order. While the list scrolls, visibility checks report hidden rows
 * back to the populator and move the CachePvp.topChat and bottomChat counters of request rows that
 * are out of view. Donations leave through ClickDonate and come back as SCDonate messages that
 * each row hears and filters by chat id; a disabled donate button stores a reason code that
 * ClickDonateDeactive turns into a toast.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using com.ootii.Messages;
using BestHTTP;
using System.Security.Cryptography;
using JsonFx.Json;
using UnityEngine.UI;
using I2.Loc;
using System.Xml.Serialization;

public class InfiniteItemChatClan : MonoBehaviour
{


	/// <summary>
	/// Root of the donation request layout; Wait1Frame turns it on only for contentType 1 and hides
	/// the chat and system roots.
	/// </summary>
	public GameObject gRequest;
	public UISprite sItemRequest;
	public GameObject gButtonDonate;
	public GameObject gButtonDonateDeactive;
	public UISprite sBackgroundRequest;
	public UILabel lTextRequest;
	public UILabel lYouHaveValue;
	public UILabel lBarValue;
	public UISprite sBackgroundBar;
	/// <summary>
	/// Alpha and position tweens for the donation effect and the medal gain, replayed by OnDonate
	/// when a donation to this row's request succeeds.
	/// </summary>
	public TweenAlpha tweenAlphaEffect;
	public TweenAlpha tweenAlphaEffectMedal;
	public UILabel lIncreaseMedal;
	public TweenPosition tweenPositionEffect;
	public TweenPosition tweenPositionEffectMedal;

	/// <summary>
	/// Root of the normal message layout, active only for contentType 0.
	/// </summary>
	public GameObject gChat;
	/// <summary>
	/// The collider's size.y minus 20 becomes this row's height in
	/// listPopulator.itemsPoolChatClanHeight, so changing its sizing moves every row below it.
	/// </summary>
	public BoxCollider boxCollider;
	public UISprite sBackground;
	public UI2DSprite sAvatar;
	public GameObject smallFrame;
	public UILabel lText;
	public UILabel lName;

	/// <summary>
	/// Root of the system notice layout, active only for contentType 2.
	/// </summary>
	public GameObject gSystem;
	public UILabel lTextSystem;
	public UILabel lDateSystem;

	/// <summary>
	/// Owns the dictionaries shared by all rows and keyed by itemDataIndex: the Chat pool, row
	/// heights and row Y positions.
	/// </summary>
	public InfiniteListChatClanPopulator listPopulator;
	/// <summary>
	/// Clipping panel used to test whether sBackground is currently on screen.
	/// </summary>
	public UIPanel panel;

	/// <summary>
	/// itemNumber is what gets passed back to ItemIsInvisible; itemDataIndex is the key into the
	/// populator dictionaries, and row i reads the entries of row i-1.
	/// </summary>
	public int itemNumber;
	public int itemDataIndex;

	/// <summary>
	/// Bubble sprites that tell the local player's messages apart from other members' messages.
	/// </summary>
	const string CHAT_ME = "Clanchat_Text_BG2";
	const string CHAT_OTHER = "Clanchat_Text_BG1";

	/// <summary>
	/// Request backgrounds for the local player's own request and for other members' requests.
	/// </summary>
	const string REQUEST_ME = "BG_Clan_Item_request_1";
	const string REQUEST_OTHER = "BG_Clan_Item_request_2";

	/// <summary>
	/// Set by SetData; every other method reads it, so SetData has to run before them.
	/// </summary>
	public Chat m_Chat;

	/// <summary>
	/// Visibility from the last check, compared with the current result so that only changes
	/// trigger work.
	/// </summary>
	bool isVisible = true;

	/// <summary>
	/// 0 means the message joins the previous one (same sender, within 45 seconds), 1 starts a new
	/// group with a header, 2 follows a message from the other side; Reposition adds the larger 20
	/// gap only for 1 on other members' rows.
	/// </summary>
	int typeChat = 0;
	/// <summary>
	/// Reason the donate button is disabled: 0 own request, 1 no cards, 2 already donated, 3
	/// request full, 4 none of those (e.g. deleted); ClickDonateDeactive maps it to a toast.
	/// </summary>
	int typeDonateDeactive = 0;

	/// <summary>
	/// Avatar id this row waits for; SetData clears it first so a reused row does not take an
	/// avatar meant for its earlier chat.
	/// </summary>
	string facebookID = string.Empty;

    /// <summary>
    /// World Y from the last visibility evaluation; comparing it with the current Y tells whether
    /// the row moved down or up.
    /// </summary>
    float oldPositionY = 0f;

	#region register event
	private void Awake()
	{
		// Each row instance subscribes on its own, so every live row gets every avatar refresh and
		// donate result.
		MessageDispatcher.AddListener (EventName.LoadProfile.RefreshAvatar.ToString (), OnRefreshAvatar, true);
		MessageDispatcher.AddListener (EventName.Clan.SCDonate.ToString(),OnDonate,true);
	}

	void OnDestroy()
	{
		// Removes the same handler pairs so the dispatcher stops calling rows that have been
		// destroyed.
		MessageDispatcher.RemoveListener (EventName.LoadProfile.RefreshAvatar.ToString (), OnRefreshAvatar, true);
		MessageDispatcher.RemoveListener (EventName.Clan.SCDonate.ToString(),OnDonate,true);
	}
		
	/// <summary>
	/// Handles a donate result from the server; the matching row plays its effects and locks its
	/// button, and the other request rows re-check whether they can still take a donation.
	/// </summary>
	void OnDonate(IMessage rMessage)
	{
		Mp.Pvp.SCDonate loginResponse = rMessage.Data as Mp.Pvp.SCDonate;
		// Status 0 is success; any other status falls to the toast mapping at the bottom.
		if (loginResponse.status == 0) {
			if (m_Chat != null) {
				// Only the row whose chat id matches the donated request plays the effects.
				if (loginResponse.chatId.Equals (m_Chat.id)) {
					tweenAlphaEffect.gameObject.SetActive (true);
					// Resets the effect to local y -2 before replaying; calling ResetToBeginning
					// after Play restarts the tween from its start even if it already ran.
					tweenAlphaEffect.transform.localPosition = new Vector3 (tweenAlphaEffect.transform.localPosition.x, -2f, tweenAlphaEffect.transform.localPosition.z);
					tweenAlphaEffect.Play (true);
					tweenAlphaEffect.ResetToBeginning ();
					tweenPositionEffect.Play (true);
					tweenPositionEffect.ResetToBeginning ();
					// Shows the medal gain with a plus sign, e.g. an increment of 5 shows "+5".
					lIncreaseMedal.text = "+" + loginResponse.incrementMedal;

					tweenAlphaEffectMedal.gameObject.SetActive (true);
					tweenAlphaEffectMedal.transform.localPosition = new Vector3 (tweenAlphaEffectMedal.transform.localPosition.x, 51.5f, tweenAlphaEffectMedal.transform.localPosition.z);
					tweenAlphaEffectMedal.Play (true);
					tweenAlphaEffectMedal.ResetToBeginning ();
					tweenPositionEffectMedal.Play (true);
					tweenPositionEffectMedal.ResetToBeginning ();

					// Replaces the cached medal total with the value from the server.
					CachePvp.Medal = loginResponse.medal;

					ClanDonateData data = JsonReader.Deserialize<ClanDonateData> (m_Chat.content);
					// Refreshes the "have / need" text for the requested card: owned count over
					// card_evolve of the next rank, capped at 6, so rank 2 reads RankSheet.Get(3)
					// and rank 6 reads Get(6). Unknown card types leave the text as it was.
					switch (data.cardType) {
					case 10:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.BataFD) + "[/b]/ " + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.BataFD) + 1)).card_evolve;
						break;
					case 11:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.SkyWraith) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.SkyWraith) + 1)).card_evolve;
						break;
					case 12:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.FuryOfAres) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.FuryOfAres) + 1)).card_evolve;
						break;
					case 13:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.MacBird) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.MacBird) + 1)).card_evolve;
						break;
					case 14:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.TwilightX) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.TwilightX) + 1)).card_evolve;
						break;
					case 24:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.StarBomb) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.StarBomb) + 1)).card_evolve;
						break;
					case 25:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.IceShard) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.IceShard) + 1)).card_evolve;
						break;
					case 38:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.ThunderBolt) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.ThunderBolt) + 1)).card_evolve;
						break;
					case 16:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.GatlingGun) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.GatlingGun) + 1)).card_evolve;
						break;
					case 17:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.AutoGatlingGun) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.AutoGatlingGun) + 1)).card_evolve;
						break;
					case 18:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.Lazer) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.Lazer) + 1)).card_evolve;
						break;
					case 19:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.DoubleGalting) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.DoubleGalting) + 1)).card_evolve;
						break;
					case 20:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.HomingMissile) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.HomingMissile) + 1)).card_evolve;
						break;
					case 32:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.Splasher) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.Splasher) + 1)).card_evolve;
						break;
					case 39:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.LightningBlade) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.LightningBlade) + 1)).card_evolve;
						break;
					case 29:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfJustice) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingRank (WingTypeEnum.WingOfJustice) + 1)).card_evolve;
						break;
					case 30:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfRedemption) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingRank (WingTypeEnum.WingOfRedemption) + 1)).card_evolve;
						break;
					case 37:
						lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfResolution) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingRank (WingTypeEnum.WingOfResolution) + 1)).card_evolve;
						break;
					default:
						break;
					}

					// After its own successful donation the row shows as disabled with reason 2,
					// so a further tap shows the duplicate message.
					gButtonDonate.SetActive (false);
					gButtonDonateDeactive.SetActive (true);

					typeDonateDeactive = 2;
				} else {
					// Non-matching rows re-check only if they hold a request, since the player's
					// card count may have changed.
					if (m_Chat.contentType == 1) {
						int haveValue = 0;
						ClanDonateData data = JsonReader.Deserialize<ClanDonateData> (m_Chat.content);
						switch (data.cardType) {
						case 10:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.BataFD) + "[/b]/ " + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.BataFD) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.BataFD);
							break;
						case 11:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.SkyWraith) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.SkyWraith) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.SkyWraith);
							break;
						case 12:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.FuryOfAres) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.FuryOfAres) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.FuryOfAres);
							break;
						case 13:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.MacBird) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.MacBird) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.MacBird);
							break;
						case 14:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.TwilightX) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.TwilightX) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.TwilightX);
							break;
						case 24:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.StarBomb) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.StarBomb) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.StarBomb);
							break;
						case 25:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.IceShard) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.IceShard) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.IceShard);
							break;
						case 38:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.ThunderBolt) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.ThunderBolt) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.ThunderBolt);
							break;
						case 16:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.GatlingGun) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.GatlingGun) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.GatlingGun);
							break;
						case 17:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.AutoGatlingGun) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.AutoGatlingGun) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.AutoGatlingGun);
							break;
						case 18:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.Lazer) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.Lazer) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.Lazer);
							break;
						case 19:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.DoubleGalting) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.DoubleGalting) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.DoubleGalting);
							break;
						case 20:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.HomingMissile) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.HomingMissile) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.HomingMissile);
							break;
						case 32:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.Splasher) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.Splasher) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.Splasher);
							break;
						case 39:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.LightningBlade) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.LightningBlade) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.LightningBlade);
							break;
						case 29:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfJustice) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingRank (WingTypeEnum.WingOfJustice) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfJustice);
							break;
						case 30:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfRedemption) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingRank (WingTypeEnum.WingOfRedemption) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfRedemption);
							break;
						case 37:
							lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfResolution) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingRank (WingTypeEnum.WingOfResolution) + 1)).card_evolve;
							haveValue = ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfResolution);
							break;
						default:
							break;
						}

						// Same test as in Wait1Frame, but own requests are skipped and this path
						// can only disable the button, never enable it again.
						if (!m_Chat.code.Equals (CachePvp.Code) && (haveValue <= 0 || m_Chat.isDeleted || data.donaters.Contains (CachePvp.Code) || data.received == data.maxCanReceive)) {
							// Reasons are checked in priority order: no cards, already donated,
							// full, then anything else; e.g. zero cards on a request already
							// donated to gives reason 1.
							if (haveValue <= 0) {
								typeDonateDeactive = 1;
							} else if (data.donaters.Contains (CachePvp.Code)) {
								typeDonateDeactive = 2;
							} else if (data.received == data.maxCanReceive) {
								typeDonateDeactive = 3;
							} else {
								typeDonateDeactive = 4;
							}
							gButtonDonate.SetActive (false);
							gButtonDonateDeactive.SetActive (true);
						}
					}
				}
				
			}
		} else {
			// Maps failure statuses to localized toasts; 2 and 3 share a message, and unknown
			// statuses show the server's own message text.
			switch (loginResponse.status) {
			case 2:
			case 3:
				PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_request_no_longer_available,false,1.5f,0.1f);
				break;
			case 4:
				PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_request_fully,false,1.5f,0.1f);
				break;
			case 5:
				PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_request_not_enough_quota,false,1.5f,0.1f);
				break;
			case 6:
				PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_request_duplicate,false,1.5f,0.1f);
				break;
			default:
				PopupManagerDortalor.Instance.ShowTextNotifiToast (loginResponse.message, false, 1.5f, 0.1f);
				break;
			}
		}
	}

	/// <summary>
	/// Applies a freshly downloaded avatar if the cache now holds the image for this row's id.
	/// </summary>
	void OnRefreshAvatar(IMessage msg)
	{
		// Rows whose chat had no avatar id keep the default avatar.
		if (!string.IsNullOrEmpty (facebookID) && CacheAvatarManager.Instance.dictImageDownloaded.ContainsKey (facebookID)) {
			
			if (sAvatar != null) {
				sAvatar.sprite2D = CacheAvatarManager.Instance.dictImageDownloaded [facebookID];
			}
		}
	}

	#endregion

	/// <summary>
	/// Forces unit scale when the row starts.
	/// </summary>
	void Start()
	{
		transform.localScale = new Vector3 (1f, 1f, 1f);
	}

	/// <summary>
	/// Asks the server for the profile of the chat's sender, identified by its code.
	/// </summary>
	public void ClickAvatar()
	{
		new Mp.Pvp.CSPlayerInfo (m_Chat.code).Send();
	}

	/// <summary>
	/// True when the panel currently shows this row's background sprite.
	/// </summary>
	public bool verifyVisibility() {
		return panel.IsVisible(sBackground);
	}

	/// <summary>
	/// Visibility is checked only while the drag panel has vertical momentum, not every frame.
	/// </summary>
	void Update() {
		if (Mathf.Abs(listPopulator.draggablePanel.currentMomentum.y) > 0f) {
			CheckVisibilty();
		}
	}

	/// <summary>
	/// Binds a Chat to this row and defers layout by one frame; oldIndex is not read here.
	/// </summary>
	public void SetData(Chat mc, int oldIndex = -1)
	{
		gameObject.SetActive (true);
		// Parks the row at x -10000 until Reposition sets x back to 0, so it is not seen at a
		// stale place during the wait.
		transform.localPosition = new Vector3 (-10000f, transform.localPosition.y, transform.localPosition.z);
		m_Chat = mc;
		// The text is set now so the label has its size by the time Wait1Frame reads lText.height.
		lText.text = mc.content;

		// Resets to the default avatar first because rows are reused for different chats.
		sAvatar.sprite2D = CacheAvatarManager.Instance.defaultAvatar;
		facebookID = string.Empty;
		bool isValidFacebookID = true;

		if (isValidFacebookID && !string.IsNullOrEmpty(mc.facebookId)) {
			facebookID = mc.facebookId;
			if (CacheAvatarManager.Instance != null && !string.IsNullOrEmpty(mc.facebookId))
			{
				// A cached image is used at once; otherwise a download is started keyed by the id,
				// and OnRefreshAvatar applies it once it is in the cache.
				if (CacheAvatarManager.Instance.dictImageDownloaded.ContainsKey(mc.facebookId))
				{
					sAvatar.sprite2D = CacheAvatarManager.Instance.dictImageDownloaded[mc.facebookId];
				}
				else
				{
					// Builds a picture request for the id at 135 by 135 pixels.
					string url = "https://graph.facebook.com/" + mc.facebookId +
						"/picture?type=small&width=135&height=135";
					CacheAvatarManager.Instance.DownloadImageFormUrl(url, mc.facebookId);
				}
			}
		}
		// Registers the chat under itemDataIndex so the next row can read it for grouping; an
		// existing entry is overwritten.
		if (listPopulator.itemsPoolChatClanChat.ContainsKey (itemDataIndex)) {
			listPopulator.itemsPoolChatClanChat [itemDataIndex] = mc;
		} else {
			listPopulator.itemsPoolChatClanChat.Add (itemDataIndex, mc);
		}

		StartCoroutine (Wait1Frame ());
	}

	/// <summary>
	/// Lays out the row one frame after SetData, picks the layout by contentType, stores the row
	/// height and then calls Reposition.
	/// </summary>
	IEnumerator Wait1Frame() {
		yield return null;
		// Donation request layout.
		if (m_Chat.contentType == 1) {
			gChat.SetActive (false);
			gSystem.SetActive (false);
			gRequest.SetActive (true);
			int haveValue = 0;
			ClanDonateData data = JsonReader.Deserialize<ClanDonateData> (m_Chat.content);
			// Item sprite comes from FalconMail.GetSpriteName for the card type.
			sItemRequest.spriteName = FalconMail.GetSpriteName (data.cardType, 1);
			switch (data.cardType) {
			case 10:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.BataFD) + "[/b]/ " + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.BataFD) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.BataFD);
				break;
			case 11:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.SkyWraith) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.SkyWraith) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.SkyWraith);
				break;
			case 12:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.FuryOfAres) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.FuryOfAres) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.FuryOfAres);
				break;
			case 13:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.MacBird) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.MacBird) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.MacBird);
				break;
			case 14:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.TwilightX) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.TwilightX) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.TwilightX);
				break;
			case 24:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.StarBomb) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.StarBomb) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.StarBomb);
				break;
			case 25:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.IceShard) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.IceShard) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.IceShard);
				break;
			case 38:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.ThunderBolt) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetSpaceShipRank (AircraftTypeEnum.ThunderBolt) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetSpaceShipCards (AircraftTypeEnum.ThunderBolt);
				break;
			case 16:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.GatlingGun) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.GatlingGun) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.GatlingGun);
				break;
			case 17:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.AutoGatlingGun) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.AutoGatlingGun) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.AutoGatlingGun);
				break;
			case 18:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.Lazer) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.Lazer) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.Lazer);
				break;
			case 19:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.DoubleGalting) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.DoubleGalting) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.DoubleGalting);
				break;
			case 20:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.HomingMissile) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.HomingMissile) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.HomingMissile);
				break;
			case 32:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.Splasher) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.Splasher) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.Splasher);
				break;
			case 39:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.LightningBlade) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingmanRank (WingmanTypeEnum.LightningBlade) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetWingmanCards (WingmanTypeEnum.LightningBlade);
				break;
			case 29:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfJustice) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingRank (WingTypeEnum.WingOfJustice) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfJustice);
				break;
			case 30:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfRedemption) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingRank (WingTypeEnum.WingOfRedemption) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfRedemption);
				break;
			case 37:
				lYouHaveValue.text = "[b]" + ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfResolution) + "[/b]/" + RankSheet.Get (Mathf.Min (6, (int)CacheGame.GetWingRank (WingTypeEnum.WingOfResolution) + 1)).card_evolve;
				haveValue = ZaltebexCacheGame.GetWingCards (WingTypeEnum.WingOfResolution);
				break;
			default:
				break;
			}

			// Own request: the donate button is always disabled with reason 0 and the "you
			// request" text is shown.
			if (m_Chat.code.Equals (CachePvp.Code)) {
				typeDonateDeactive = 0;
				gButtonDonate.SetActive (false);
				gButtonDonateDeactive.SetActive (true);
				sBackgroundRequest.spriteName = REQUEST_ME;
				lTextRequest.text = ScriptLocalization.you_request;
			} else {
				// Another member's request is disabled when the player has no such card, it is
				// deleted, the player already donated, or received has reached maxCanReceive.
				if (haveValue <= 0 || m_Chat.isDeleted || data.donaters.Contains (CachePvp.Code) || data.received == data.maxCanReceive) {
					if (haveValue <= 0) {
						typeDonateDeactive = 1;
					} else if (data.donaters.Contains (CachePvp.Code)) {
						typeDonateDeactive = 2;
					} else if (data.received == data.maxCanReceive) {
						typeDonateDeactive = 3;
					} else {
						typeDonateDeactive = 4;
					}
					gButtonDonate.SetActive (false);
					gButtonDonateDeactive.SetActive (true);
				} else {
					gButtonDonate.SetActive (true);
					gButtonDonateDeactive.SetActive (false);
				}
				sBackgroundRequest.spriteName = REQUEST_OTHER;
				// Inserts the sender's bold colored name into the localized template, using the
				// code when the name is empty.
				lTextRequest.text = ScriptLocalization.name_request.Replace ("%{name}", "[b][FFB900FF]" + (string.IsNullOrEmpty (m_Chat.name) ? m_Chat.code : m_Chat.name) + "[-][/b]");
			}

			lBarValue.text = data.received + "/" + data.maxCanReceive;
			// Fill width scales to 297 by received over max with integer math, e.g. 3 of 5 gives
			// 297*3/5 = 178.
			sBackgroundBar.width = 297 * data.received / data.maxCanReceive;

			// Requests have a fixed size: collider height 180, so the stored row height is 160.
			sBackground.height = 148;
			boxCollider.size = new Vector3 (boxCollider.size.x, 180f, boxCollider.size.z);
			boxCollider.center = new Vector3 (0f, -50f, boxCollider.center.z);

			if (m_Chat.code.Equals (CachePvp.Code)) {
				// Own request broadcasts its remaining time, cast to int, with
				// ShowButtonRequestChat.
				MessageDispatcher.SendMessage (gameObject, EventName.Clan.ShowButtonRequestChat.ToString (), (int)data.remainTime, 0f);
			}
			listPopulator.itemsPoolChatClanHeight [itemDataIndex] = boxCollider.size.y - 20f;
		} else if (m_Chat.contentType == 0) {
			gChat.SetActive (true);
			gRequest.SetActive (false);
			gSystem.SetActive (false);

			// Label height as measured after the one-frame wait.
			int heightText = lText.height;

			// Own messages: the header shows only the time, right aligned, and no name.
			if (m_Chat.code.Equals (CachePvp.Code)) {
				if (itemDataIndex > 0) {
					// Expects the previous row's chat to already be in the pool, which holds when
					// rows are set in index order.
					Chat oldChat = listPopulator.itemsPoolChatClanChat [itemDataIndex - 1];
					if (oldChat.code != null) {
						if (oldChat.code.Equals (m_Chat.code)) {
							lName.height = 2;
							lName.text = string.Empty;
							// 45 * 1000 = 45000 ms; e.g. previous at 100000 and current at 140000
							// gives 100000 > 95000, so the message is grouped and the header
							// shrinks to height 2.
							if (oldChat.time > m_Chat.time - (45 * 1000) && oldChat.contentType == 0) {
								lName.height = 2;
								typeChat = 0;
							} else {
								lName.height = 20;
								// Time is epoch milliseconds plus CachePvp.LocalGMT(), added as
								// milliseconds, shown as "HH:mm dd-MM".
								DateTime startDate = DateTime.ParseExact("1970-01-01", "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
								double milliseconds = m_Chat.time;
								var date = startDate.AddMilliseconds(milliseconds + CachePvp.LocalGMT());
								lName.text = date.ToString("HH:mm dd-MM");
								typeChat = 1;
							}
						} else {
							lName.height = 20;
							DateTime startDate = DateTime.ParseExact("1970-01-01", "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
							double milliseconds = m_Chat.time;
							var date = startDate.AddMilliseconds(milliseconds + CachePvp.LocalGMT());
							lName.text = date.ToString("HH:mm dd-MM");
							typeChat = 2;
						}
					} else {
						lName.height = 20;
						DateTime startDate = DateTime.ParseExact("1970-01-01", "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
						double milliseconds = m_Chat.time;
						var date = startDate.AddMilliseconds(milliseconds + CachePvp.LocalGMT());
						lName.text = date.ToString("HH:mm dd-MM");
						typeChat = 1;
					}
				} else {
					lName.height = 20;
					DateTime startDate = DateTime.ParseExact("1970-01-01", "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
					double milliseconds = m_Chat.time;
					var date = startDate.AddMilliseconds(milliseconds + CachePvp.LocalGMT());
					lName.text = date.ToString("HH:mm dd-MM");
				}


				// Own bubbles hang from the top right at x 317.
				lName.alignment = NGUIText.Alignment.Right;
				lName.pivot = UIWidget.Pivot.TopRight;

				lName.transform.localPosition = new Vector3 (317f, lName.transform.localPosition.y, lName.transform.localPosition.z);

				sBackground.spriteName = CHAT_ME;
				smallFrame.SetActive (false);
				lText.pivot = UIWidget.Pivot.TopRight;
				lText.transform.localPosition = new Vector3 (317f, lText.transform.localPosition.y, lText.transform.localPosition.z);
				sBackground.pivot = UIWidget.Pivot.TopRight;
				sBackground.transform.localPosition = new Vector3 (10f, sBackground.transform.localPosition.y, sBackground.transform.localPosition.z);
				// Bubble is 20 larger than the text in both width and height.
				sBackground.height = heightText + 20;
				sBackground.width = lText.width + 20;
				// With a header the collider is heightText + 64 tall; e.g. heightText 30 gives 94,
				// center (140 - 94) / 2 - 20 = 3, stored height 74.
				if (lName.height == 20) {
					boxCollider.size = new Vector3 (boxCollider.size.x, heightText + 44 + 20, boxCollider.size.z);
					boxCollider.center = new Vector3 (boxCollider.center.x, (140f - boxCollider.size.y) / 2f - 20f, boxCollider.center.z);
				} else {
					// Grouped rows size from the bubble height and the populator's padding
					// instead.
					boxCollider.size = new Vector3 (boxCollider.size.x, sBackground.height - 4 + listPopulator.padding+20f, boxCollider.size.z);
					boxCollider.center = new Vector3 (boxCollider.center.x,(140f - boxCollider.size.y)/2f-20f, boxCollider.center.z);
				}
				listPopulator.itemsPoolChatClanHeight [itemDataIndex] = boxCollider.size.y - 20f;
			} else {
				// Other members' messages always build a name and time header; whether it shows
				// depends on lName.height below.
				DateTime startDate = DateTime.ParseExact("1970-01-01", "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
				double milliseconds = m_Chat.time;
				var date = startDate.AddMilliseconds(milliseconds + CachePvp.LocalGMT());
				lName.text = "[5a82a8][b]" + (string.IsNullOrEmpty (m_Chat.name) ? m_Chat.code : m_Chat.name) + "[/b][-]";
				lName.text += ", " + date.ToString ("HH:mm dd-MM");

				if (itemDataIndex > 0) {
					Chat oldChat = listPopulator.itemsPoolChatClanChat [itemDataIndex - 1];
					if (oldChat.code != null) {
						if (oldChat.code.Equals (m_Chat.code)) {
							if (oldChat.time > m_Chat.time - (45 * 1000) && oldChat.contentType == 0) {
								typeChat = 0;
								lName.height = 2;
								smallFrame.SetActive (false);
							} else {
								typeChat = 1;
								lName.height = 20;
								smallFrame.SetActive (true);
							}
						} else if (oldChat.code.Equals (CachePvp.Code)) {
							typeChat = 2;
							lName.height = 20;
							smallFrame.SetActive (true);
						} else {
							typeChat = 1;
							lName.height = 20;
							smallFrame.SetActive (true);
						}
					} else {
						typeChat = 1;
						lName.height = 20;
						smallFrame.SetActive (true);
					}
				} else {
					lName.height = 20;
					smallFrame.SetActive (true);
				}

				// Other members' bubbles hang from the top left, with the name at x -211 and the
				// text at x -201.
				lName.alignment = NGUIText.Alignment.Left;
				lName.pivot = UIWidget.Pivot.TopLeft;
				lName.transform.localPosition = new Vector3 (-211f, lName.transform.localPosition.y, lName.transform.localPosition.z);
				sBackground.spriteName = CHAT_OTHER;
				lText.pivot = UIWidget.Pivot.TopLeft;
				lText.transform.localPosition = new Vector3 (-201f, lText.transform.localPosition.y, lText.transform.localPosition.z);
				sBackground.pivot = UIWidget.Pivot.TopLeft;
				sBackground.transform.localPosition = new Vector3 (-10f, sBackground.transform.localPosition.y, sBackground.transform.localPosition.z);
				sBackground.height = heightText + 20;
				sBackground.width = lText.width + 20;
				if (lName.height == 20) {
					boxCollider.size = new Vector3 (boxCollider.size.x, heightText + 44 + 20, boxCollider.size.z);
					boxCollider.center = new Vector3 (boxCollider.center.x, (140f - boxCollider.size.y) / 2f - 20f, boxCollider.center.z);
				} else {

					boxCollider.size = new Vector3 (boxCollider.size.x, sBackground.height + listPopulator.padding - 4f + 20f, boxCollider.size.z);
					boxCollider.center = new Vector3 (boxCollider.center.x, (140f - boxCollider.size.y) / 2f - 20f, boxCollider.center.z);
				}
				listPopulator.itemsPoolChatClanHeight [itemDataIndex] = boxCollider.size.y - 20f;
			}
		} else if (m_Chat.contentType == 2) {
			gChat.SetActive (false);
			gRequest.SetActive (false);
			gSystem.SetActive (true);
			// Fixed text height 20 gives collider height 84 and stored row height 64.
			int heightText = 20;
			DateTime startDate = DateTime.ParseExact("1970-01-01", "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
			double milliseconds = m_Chat.time;
			var date = startDate.AddMilliseconds(milliseconds + CachePvp.LocalGMT());
			lDateSystem.text = date.ToString("dd-MM-yyyy HH:mm");
			lTextSystem.text = m_Chat.content;
			typeChat = 2;
			lDateSystem.height = 20;
			boxCollider.size = new Vector3(boxCollider.size.x, heightText + 44 + 20, boxCollider.size.z);
			boxCollider.center = new Vector3(boxCollider.center.x, (140f - boxCollider.size.y) / 2f - 20f, boxCollider.center.z);
			listPopulator.itemsPoolChatClanHeight[itemDataIndex] = boxCollider.size.y - 20f;
		}

		// Reposition needs the height stored just above, so it must run after the layout branches.
		Reposition();
	}

	/// <summary>
	/// Places this row right below the previous one using the populator's stored Y and height, then
	/// records its own Y for the next row.
	/// </summary>
	public void Reposition() {
		if (listPopulator.itemsPoolChatClanPositionY.ContainsKey (itemDataIndex-1)) {
			// E.g. previous Y -35 and height 160 give -195; an own row with a header moves 10 more
			// to -205.
			float positionY = listPopulator.itemsPoolChatClanPositionY [itemDataIndex - 1] - listPopulator.itemsPoolChatClanHeight[itemDataIndex - 1];
			if (lName.height == 20) {
				if (m_Chat.code.Equals (CachePvp.Code)) {
					positionY -= 10;
				} else {
					if (typeChat == 1) {
						positionY -= 20;
					} else {
						positionY -= 10;
					}
				}
			}
			transform.localPosition = new Vector3 (0f, positionY, 0f);

			listPopulator.itemsPoolChatClanPositionY [itemDataIndex] = positionY;
		} else if (itemDataIndex == 0) {
			transform.localPosition = new Vector3 (0f, -35f, 0f);
			listPopulator.itemsPoolChatClanPositionY [itemDataIndex] = -35f;
		}
		// Sets x to 0, undoing the parking from SetData even when no Y was assigned.
		transform.localPosition = new Vector3(0f, transform.localPosition.y, transform.localPosition.z);
        		// Visibility is checked only after layout has settled.
        		StartCoroutine(CheckTop());
	}

	/// <summary>
	/// Waits one frame plus 0.1 s, then lets a visible request row whose world Y changed lower the
	/// top counter.
	/// </summary>
	IEnumerator CheckTop() {
		yield return null;
		yield return new WaitForSeconds(0.1f);
		if (m_Chat.contentType == 1) {
			bool currentVisible = panel.IsVisible(sBackground);
			if (currentVisible && oldPositionY != transform.position.y) {
				CachePvp.topChat--;
				oldPositionY = transform.position.y;
			} else {
				oldPositionY = transform.position.y;
			}
			isVisible = currentVisible;
		}
	}

	/// <summary>
	/// Called while scrolling; reacts only when visibility flips.
	/// </summary>
	void CheckVisibilty() {
		bool currentVisible = panel.IsVisible(sBackground);

        if (currentVisible != isVisible) {
			isVisible = currentVisible;
			if (!isVisible) {
				if (m_Chat.contentType == 1) {
                    // A lower world Y than before means the row moved down and left at the bottom;
                    // otherwise it left at the top.
                    if (oldPositionY> transform.position.y)
					{
						CachePvp.bottomChat++;
					}
					else
					{
						CachePvp.topChat++;
					}
					oldPositionY = transform.position.y;
                }
				// Tells the populator this row is hidden so it can reuse it.
				StartCoroutine(listPopulator.ItemIsInvisible(itemNumber));
			} else {
				if (m_Chat.contentType == 1) {
					// Coming back into view while moving down means it returns from the top, so
					// the top counter drops; counters never go below zero.
					if (oldPositionY > transform.position.y) {
						if (CachePvp.topChat > 0) {
							CachePvp.topChat--;
						}
					} else {
						if (CachePvp.bottomChat > 0) {
							CachePvp.bottomChat--;
						}
					}
                    oldPositionY = transform.position.y;
                }
			}
		}
	}

	/// <summary>
	/// Refreshes visibility after rows are added and hands the row back to the populator if it is
	/// out of view.
	/// </summary>
	public void RepositionAfterAdd() {
		bool currentVisible = panel.IsVisible(sBackground);
		isVisible = currentVisible;
		if (!isVisible) {
			StartCoroutine(listPopulator.ItemIsInvisible(itemNumber));
		}
	}

	/// <summary>
	/// Sends a donation for this request after checking device connectivity and the game server
	/// link; the result arrives in OnDonate.
	/// </summary>
	public void ClickDonate() {
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_network_not_found, false, 1.5f, 0.1f);
			return;
		}
		if (OSNet.NetManager.Instance.IsOnline() == false)
		{
			PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.notifi_pvp_disconnect_server, false, 1.5f, 0.1f);
			return;
		}
		// The local CSDonate event goes out before the network request.
		MessageDispatcher.SendMessage (EventName.Clan.CSDonate.ToString());
		new Mp.Pvp.CSDonate (m_Chat.id).Send();
	}

	/// <summary>
	/// Explains why the button is disabled by showing the toast that matches typeDonateDeactive;
	/// unknown codes show nothing.
	/// </summary>
	public void ClickDonateDeactive() {
		switch (typeDonateDeactive) {
		case 0:
			PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_cant_donate_yourself,false,1.5f,0.1f);
			break;
		case 1:
			PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_not_enough_card,false,1.5f,0.1f);
			break;
		case 2:
			PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_request_duplicate,false,1.5f,0.1f);
			break;
		case 3:
			PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_request_fully,false,1.5f,0.1f);
			break;
		case 4:
			PopupManagerDortalor.Instance.ShowTextNotifiToast(ScriptLocalization.msg_request_no_longer_available,false,1.5f,0.1f);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Hides the donation effect object; the medal effect object is not touched here.
	/// </summary>
	public void TweenDone() {
		tweenAlphaEffect.gameObject.SetActive (false);
	}
		
}
