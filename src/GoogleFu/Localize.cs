/*
 * Holds the localized text table as a lazily built singleton. The private constructor adds one
 * LocalizeRow per rowIds member, each carrying a Japanese text and then an English text. A row's
 * position must equal the ordinal of its key. Both lookups turn a key, given as a rowIds value or
 * as its exact name, into that ordinal and index Rows with it. A key, its row and its rowNames
 * entry are tied only by position, so adding, removing or reordering a key means making the same
 * change in all three lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GoogleFu {
/// <summary>
/// IGoogleFuDB is met through the two GetGenRow overloads, which return the same rows as GetRow but
/// typed as IGoogleFuRow.
/// </summary>
public sealed class Localize : IGoogleFuDB{

	/// <summary>
	/// Declares 225 keys with ordinals 0 through 224 and no explicit values. The ordinal is the
	/// only link to a text, so giving a member a number or moving it alone would point it at
	/// another row.
	/// </summary>
	public enum rowIds
	{
		/// <summary>
		/// The first block, up to TutorialLine40, is sorted by name: AddStaffListTitle is 0 and
		/// HeaderExp is 4.
		/// </summary>
		AddStaffListTitle,
		AffaireTitle,
		ChallengeFailedButton,
		ChallengeListTitle,
		HeaderExp,
		InAppPurchaseListItemTitleGold,
		InAppPurchaseListItemTitleNormal,
		NewStaffListTitle,
		/// <summary>
		/// Notification keys hold ordinals 8 through 13, with FiftyFever first.
		/// </summary>
		NotificationFiftyFever,
		NotificationFourTeenDays,
		NotificationSevenDays,
		NotificationSixHour,
		NotificationThirtyDays,
		NotificationThreeDays,
		/// <summary>
		/// The _android suffix is part of the key name, so Enum.Parse needs it spelled exactly.
		/// </summary>
		ReviewDecline_android,
		ReviewDescription,
		ReviewNo_android,
		ReviewTitle,
		ReviewYes_android,
		/// <summary>
		/// The Sns keys run from 19 through 28. SnsStageRandom01 to 06 sit at 23 to 28 in order, so
		/// SnsStageRandomN has ordinal 22 + N.
		/// </summary>
		SnsCampaign,
		SnsChallengeFaild,
		SnsCollection,
		SnsStaffFailed,
		SnsStageRandom01,
		SnsStageRandom02,
		SnsStageRandom03,
		SnsStageRandom04,
		SnsStageRandom05,
		SnsStageRandom06,
		TutorialFever,
		/// <summary>
		/// TutorialLine01 is 30 and TutorialLine40 is 69, so TutorialLineN has ordinal 29 + N.
		/// </summary>
		TutorialLine01,
		TutorialLine02,
		TutorialLine03,
		TutorialLine04,
		TutorialLine05,
		TutorialLine06,
		TutorialLine07,
		TutorialLine08,
		TutorialLine09,
		TutorialLine10,
		TutorialLine11,
		TutorialLine12,
		TutorialLine13,
		TutorialLine14,
		TutorialLine15,
		TutorialLine16,
		TutorialLine17,
		TutorialLine18,
		TutorialLine19,
		TutorialLine20,
		TutorialLine21,
		TutorialLine22,
		TutorialLine23,
		TutorialLine24,
		TutorialLine25,
		TutorialLine26,
		TutorialLine27,
		TutorialLine28,
		TutorialLine29,
		TutorialLine30,
		TutorialLine31,
		TutorialLine32,
		TutorialLine33,
		TutorialLine34,
		TutorialLine35,
		TutorialLine36,
		TutorialLine37,
		TutorialLine38,
		TutorialLine39,
		TutorialLine40,
		/// <summary>
		/// From here on, keys are grouped by topic instead of sorted: StageTitle01 to 06 are 70 to
		/// 75.
		/// </summary>
		StageTitle01,
		StageTitle02,
		StageTitle03,
		StageTitle04,
		StageTitle05,
		StageTitle06,
		/// <summary>
		/// Staff keys come in threes per staff (Title, Description, Failed) starting at 76. For
		/// example, StaffFailed03 is 76 + 3×2 + 2 = 84.
		/// </summary>
		StaffTitle01,
		StaffDescription01,
		StaffFailed01,
		StaffTitle02,
		StaffDescription02,
		StaffFailed02,
		StaffTitle03,
		StaffDescription03,
		StaffFailed03,
		StaffTitle04,
		StaffDescription04,
		StaffFailed04,
		StaffTitle05,
		StaffDescription05,
		StaffFailed05,
		StaffTitle06,
		StaffDescription06,
		StaffFailed06,
		StaffTitle07,
		StaffDescription07,
		StaffFailed07,
		StaffTitle08,
		StaffDescription08,
		StaffFailed08,
		StaffTitle09,
		StaffDescription09,
		StaffFailed09,
		StaffTitle10,
		StaffDescription10,
		StaffFailed10,
		/// <summary>
		/// Challenge keys come in fours (Title, President, Staff, Failed) starting at 106. For
		/// example, ChallengeFailed06 is 106 + 4×5 + 3 = 129.
		/// </summary>
		ChallengeTitle01,
		ChallengePresident01,
		ChallengeStaff01,
		ChallengeFailed01,
		ChallengeTitle02,
		ChallengePresident02,
		ChallengeStaff02,
		ChallengeFailed02,
		ChallengeTitle03,
		ChallengePresident03,
		ChallengeStaff03,
		ChallengeFailed03,
		ChallengeTitle04,
		ChallengePresident04,
		ChallengeStaff04,
		ChallengeFailed04,
		ChallengeTitle05,
		ChallengePresident05,
		ChallengeStaff05,
		ChallengeFailed05,
		ChallengeTitle06,
		ChallengePresident06,
		ChallengeStaff06,
		ChallengeFailed06,
		/// <summary>
		/// Collection keys start at 130 with a series key, followed by four keys per card. Series
		/// keys sit at 130, 135, 148, 197, 202 and 211, each just before the first card of its
		/// series, so card ordinals do not follow a fixed stride.
		/// </summary>
		CollectionSeriesSpecial,
		CollectionTitle01,
		CollectionDescription01,
		CollectionLockTitle01,
		CollectionHint01,
		/// <summary>
		/// CollectionSeriesOffice is 135, which puts CollectionTitle02 at 136.
		/// </summary>
		CollectionSeriesOffice,
		CollectionTitle02,
		CollectionDescription02,
		CollectionLockTitle02,
		CollectionHint02,
		CollectionTitle03,
		CollectionDescription03,
		CollectionLockTitle03,
		CollectionHint03,
		CollectionTitle04,
		CollectionDescription04,
		CollectionLockTitle04,
		CollectionHint04,
		CollectionSeriesStaff,
		CollectionTitle05,
		CollectionDescription05,
		CollectionLockTitle05,
		CollectionHint05,
		CollectionTitle06,
		CollectionDescription06,
		CollectionLockTitle06,
		CollectionHint06,
		CollectionTitle07,
		CollectionDescription07,
		CollectionLockTitle07,
		CollectionHint07,
		CollectionTitle08,
		CollectionDescription08,
		CollectionLockTitle08,
		CollectionHint08,
		CollectionTitle09,
		CollectionDescription09,
		CollectionLockTitle09,
		CollectionHint09,
		CollectionTitle10,
		CollectionDescription10,
		CollectionLockTitle10,
		CollectionHint10,
		CollectionTitle11,
		CollectionDescription11,
		CollectionLockTitle11,
		CollectionHint11,
		CollectionTitle12,
		CollectionDescription12,
		CollectionLockTitle12,
		CollectionHint12,
		CollectionTitle13,
		CollectionDescription13,
		CollectionLockTitle13,
		CollectionHint13,
		CollectionTitle14,
		CollectionDescription14,
		CollectionLockTitle14,
		CollectionHint14,
		CollectionTitle15,
		CollectionDescription15,
		CollectionLockTitle15,
		CollectionHint15,
		CollectionTitle16,
		CollectionDescription16,
		CollectionLockTitle16,
		CollectionHint16,
		CollectionSeriesFailure,
		CollectionTitle17,
		CollectionDescription17,
		CollectionLockTitle17,
		CollectionHint17,
		CollectionSeriesChallenge,
		CollectionTitle18,
		CollectionDescription18,
		CollectionLockTitle18,
		CollectionHint18,
		CollectionTitle19,
		CollectionDescription19,
		CollectionLockTitle19,
		CollectionHint19,
		CollectionSeriesSns,
		CollectionTitle20,
		CollectionDescription20,
		CollectionLockTitle20,
		CollectionHint20,
		/// <summary>
		/// SnsItem01 to 06 take ordinals 216 to 221, right after the last collection hint.
		/// </summary>
		SnsItem01,
		SnsItem02,
		SnsItem03,
		SnsItem04,
		SnsItem05,
		SnsItem06,
		StoryNameBoss,
		LabelValue,
		/// <summary>
		/// FailedNext is 224, the last ordinal, so Rows must hold 225 entries for it to resolve.
		/// </summary>
		FailedNext,
	}


#region Singleton
	/// <summary>
	/// Rows are added in exactly the enum's order. Each call passes the Japanese text first and the
	/// English text second.
	/// </summary>
	private Localize(){

		// This is Rows[0], read through rowIds.AddStaffListTitle.
		Rows.Add(new LocalizeRow(@"スタッフ枠の追加", @"Add staff slots"));
		Rows.Add(new LocalizeRow(@"業務", @"Business"));
		Rows.Add(new LocalizeRow(@"次へ", @"Next"));
		Rows.Add(new LocalizeRow(@"無茶ぶり一覧", @"Challenges"));
		// HeaderExp, ordinal 4: both texts keep a {0} placeholder, which is left as is here for
		// whatever formats them.
		Rows.Add(new LocalizeRow(@"{0}BP", @"{0} BP"));
		Rows.Add(new LocalizeRow(@"BP2倍", @"Double BP"));
		Rows.Add(new LocalizeRow(@"BPパック", @"BP pack"));
		Rows.Add(new LocalizeRow(@"新しいスタッフ", @"New staff"));
		Rows.Add(new LocalizeRow(@"フィーバーができます", @"Fever is ready"));
		// Notification rows follow the alphabetical keys (FourTeen, Seven, SixHour, Thirty,
		// Three), not the durations, so Rows[9] to Rows[13] are not in time order.
		Rows.Add(new LocalizeRow(@"通知 14日", @"Notice 14 days"));
		Rows.Add(new LocalizeRow(@"通知 7日", @"Notice 7 days"));
		Rows.Add(new LocalizeRow(@"通知 6時間", @"Notice 6 hours"));
		Rows.Add(new LocalizeRow(@"通知 30日", @"Notice 30 days"));
		Rows.Add(new LocalizeRow(@"通知 3日", @"Notice 3 days"));
		// Review rows at 14 to 18 follow the key order Decline, Description, No, Title, Yes.
		Rows.Add(new LocalizeRow(@"いいえ", @"No thanks"));
		Rows.Add(new LocalizeRow(@"レビューをお願いします", @"Please rate this app"));
		Rows.Add(new LocalizeRow(@"あとで", @"Later"));
		Rows.Add(new LocalizeRow(@"レビュー", @""));
		Rows.Add(new LocalizeRow(@"レビューする", @"Rate"));
		Rows.Add(new LocalizeRow(@"キャンペーン投稿", @"Campaign post"));
		// SnsChallengeFaild, SnsCollection and SnsStaffFailed, at 20 to 22, each carry one {0}
		// placeholder, placed at a different spot in each language.
		Rows.Add(new LocalizeRow(@"{0}に失敗しました", @"Failed: {0}"));
		Rows.Add(new LocalizeRow(@"{0}を手に入れました", @"Got the card: {0}"));
		Rows.Add(new LocalizeRow(@"{0}が失敗しました", @"{0} failed"));
		Rows.Add(new LocalizeRow(@"投稿文01", @"Share text 01"));
		Rows.Add(new LocalizeRow(@"投稿文02", @"Share text 02"));
		Rows.Add(new LocalizeRow(@"投稿文03", @"Share text 03"));
		Rows.Add(new LocalizeRow(@"投稿文04", @"Share text 04"));
		Rows.Add(new LocalizeRow(@"投稿文05", @"Share text 05"));
		Rows.Add(new LocalizeRow(@"投稿文06", @"Share text 06"));
		Rows.Add(new LocalizeRow(@"フィーバーの説明", @"Fever tutorial"));
		// The forty tutorial rows from Rows[30] to Rows[69] match the keys one for one. Dropping
		// one would shift every later text onto the wrong key.
		Rows.Add(new LocalizeRow(@"チュートリアル01", @"Tutorial line 01"));
		Rows.Add(new LocalizeRow(@"チュートリアル02", @"Tutorial line 02"));
		Rows.Add(new LocalizeRow(@"チュートリアル03", @"Tutorial line 03"));
		Rows.Add(new LocalizeRow(@"チュートリアル04", @"Tutorial line 04"));
		Rows.Add(new LocalizeRow(@"チュートリアル05", @"Tutorial line 05"));
		Rows.Add(new LocalizeRow(@"チュートリアル06", @"Tutorial line 06"));
		Rows.Add(new LocalizeRow(@"チュートリアル07", @"Tutorial line 07"));
		Rows.Add(new LocalizeRow(@"チュートリアル08", @"Tutorial line 08"));
		Rows.Add(new LocalizeRow(@"チュートリアル09", @"Tutorial line 09"));
		Rows.Add(new LocalizeRow(@"チュートリアル10", @"Tutorial line 10"));
		Rows.Add(new LocalizeRow(@"チュートリアル11", @"Tutorial line 11"));
		Rows.Add(new LocalizeRow(@"チュートリアル12", @"Tutorial line 12"));
		Rows.Add(new LocalizeRow(@"チュートリアル13", @"Tutorial line 13"));
		Rows.Add(new LocalizeRow(@"チュートリアル14", @"Tutorial line 14"));
		Rows.Add(new LocalizeRow(@"チュートリアル15", @"Tutorial line 15"));
		Rows.Add(new LocalizeRow(@"チュートリアル16", @"Tutorial line 16"));
		Rows.Add(new LocalizeRow(@"チュートリアル17", @"Tutorial line 17"));
		Rows.Add(new LocalizeRow(@"チュートリアル18", @"Tutorial line 18"));
		Rows.Add(new LocalizeRow(@"チュートリアル19", @"Tutorial line 19"));
		Rows.Add(new LocalizeRow(@"チュートリアル20", @"Tutorial line 20"));
		Rows.Add(new LocalizeRow(@"チュートリアル21", @"Tutorial line 21"));
		Rows.Add(new LocalizeRow(@"チュートリアル22", @"Tutorial line 22"));
		Rows.Add(new LocalizeRow(@"チュートリアル23", @"Tutorial line 23"));
		Rows.Add(new LocalizeRow(@"チュートリアル24", @"Tutorial line 24"));
		Rows.Add(new LocalizeRow(@"チュートリアル25", @"Tutorial line 25"));
		Rows.Add(new LocalizeRow(@"チュートリアル26", @"Tutorial line 26"));
		Rows.Add(new LocalizeRow(@"チュートリアル27", @"Tutorial line 27"));
		Rows.Add(new LocalizeRow(@"チュートリアル28", @"Tutorial line 28"));
		Rows.Add(new LocalizeRow(@"チュートリアル29", @"Tutorial line 29"));
		Rows.Add(new LocalizeRow(@"チュートリアル30", @"Tutorial line 30"));
		Rows.Add(new LocalizeRow(@"チュートリアル31", @"Tutorial line 31"));
		Rows.Add(new LocalizeRow(@"チュートリアル32", @"Tutorial line 32"));
		Rows.Add(new LocalizeRow(@"チュートリアル33", @"Tutorial line 33"));
		Rows.Add(new LocalizeRow(@"チュートリアル34", @"Tutorial line 34"));
		Rows.Add(new LocalizeRow(@"チュートリアル35", @"Tutorial line 35"));
		Rows.Add(new LocalizeRow(@"チュートリアル36", @"Tutorial line 36"));
		Rows.Add(new LocalizeRow(@"チュートリアル37", @"Tutorial line 37"));
		Rows.Add(new LocalizeRow(@"チュートリアル38", @"Tutorial line 38"));
		Rows.Add(new LocalizeRow(@"チュートリアル39", @"Tutorial line 39"));
		Rows.Add(new LocalizeRow(@"チュートリアル40", @"Tutorial line 40"));
		// Rows[70] to Rows[75] hold the six stage titles.
		Rows.Add(new LocalizeRow(@"ステージ1", @"Stage 1"));
		Rows.Add(new LocalizeRow(@"ステージ2", @"Stage 2"));
		Rows.Add(new LocalizeRow(@"ステージ3", @"Stage 3"));
		Rows.Add(new LocalizeRow(@"ステージ4", @"Stage 4"));
		Rows.Add(new LocalizeRow(@"ステージ5", @"Stage 5"));
		Rows.Add(new LocalizeRow(@"ステージ6", @"Stage 6"));
		// Staff rows follow the Title, Description, Failed triple of the keys, beginning at
		// Rows[76] for staff 01.
		Rows.Add(new LocalizeRow(@"スタッフ01", @"Staff 01"));
		Rows.Add(new LocalizeRow(@"スタッフ01の説明", @"Staff 01 description"));
		Rows.Add(new LocalizeRow(@"スタッフ01の失敗", @"Staff 01 failure"));
		Rows.Add(new LocalizeRow(@"スタッフ02", @"Staff 02"));
		Rows.Add(new LocalizeRow(@"スタッフ02の説明", @"Staff 02 description"));
		Rows.Add(new LocalizeRow(@"スタッフ02の失敗", @"Staff 02 failure"));
		Rows.Add(new LocalizeRow(@"スタッフ03", @"Staff 03"));
		Rows.Add(new LocalizeRow(@"スタッフ03の説明", @"Staff 03 description"));
		Rows.Add(new LocalizeRow(@"スタッフ03の失敗", @"Staff 03 failure"));
		Rows.Add(new LocalizeRow(@"スタッフ04", @"Staff 04"));
		Rows.Add(new LocalizeRow(@"スタッフ04の説明", @"Staff 04 description"));
		Rows.Add(new LocalizeRow(@"スタッフ04の失敗", @"Staff 04 failure"));
		Rows.Add(new LocalizeRow(@"スタッフ05", @"Staff 05"));
		Rows.Add(new LocalizeRow(@"スタッフ05の説明", @"Staff 05 description"));
		Rows.Add(new LocalizeRow(@"スタッフ05の失敗", @"Staff 05 failure"));
		Rows.Add(new LocalizeRow(@"スタッフ06", @"Staff 06"));
		Rows.Add(new LocalizeRow(@"スタッフ06の説明", @"Staff 06 description"));
		Rows.Add(new LocalizeRow(@"スタッフ06の失敗", @"Staff 06 failure"));
		Rows.Add(new LocalizeRow(@"スタッフ07", @"Staff 07"));
		Rows.Add(new LocalizeRow(@"スタッフ07の説明", @"Staff 07 description"));
		Rows.Add(new LocalizeRow(@"スタッフ07の失敗", @"Staff 07 failure"));
		Rows.Add(new LocalizeRow(@"スタッフ08", @"Staff 08"));
		Rows.Add(new LocalizeRow(@"スタッフ08の説明", @"Staff 08 description"));
		Rows.Add(new LocalizeRow(@"スタッフ08の失敗", @"Staff 08 failure"));
		Rows.Add(new LocalizeRow(@"スタッフ09", @"Staff 09"));
		Rows.Add(new LocalizeRow(@"スタッフ09の説明", @"Staff 09 description"));
		Rows.Add(new LocalizeRow(@"スタッフ09の失敗", @"Staff 09 failure"));
		Rows.Add(new LocalizeRow(@"スタッフ10", @"Staff 10"));
		Rows.Add(new LocalizeRow(@"スタッフ10の説明", @"Staff 10 description"));
		Rows.Add(new LocalizeRow(@"スタッフ10の失敗", @"Staff 10 failure"));
		// Challenge rows follow the Title, President, Staff, Failed quadruple starting at
		// Rows[106]. The Challenge table's four localize ids use exactly these key names.
		Rows.Add(new LocalizeRow(@"無茶ぶり01", @"Challenge 01"));
		Rows.Add(new LocalizeRow(@"社長のセリフ01", @"Boss line 01"));
		Rows.Add(new LocalizeRow(@"スタッフのセリフ01", @"Staff line 01"));
		Rows.Add(new LocalizeRow(@"無茶ぶり01の失敗", @"Challenge 01 failure"));
		Rows.Add(new LocalizeRow(@"無茶ぶり02", @"Challenge 02"));
		Rows.Add(new LocalizeRow(@"社長のセリフ02", @"Boss line 02"));
		Rows.Add(new LocalizeRow(@"スタッフのセリフ02", @"Staff line 02"));
		Rows.Add(new LocalizeRow(@"無茶ぶり02の失敗", @"Challenge 02 failure"));
		Rows.Add(new LocalizeRow(@"無茶ぶり03", @"Challenge 03"));
		Rows.Add(new LocalizeRow(@"社長のセリフ03", @"Boss line 03"));
		Rows.Add(new LocalizeRow(@"スタッフのセリフ03", @"Staff line 03"));
		Rows.Add(new LocalizeRow(@"無茶ぶり03の失敗", @"Challenge 03 failure"));
		Rows.Add(new LocalizeRow(@"無茶ぶり04", @"Challenge 04"));
		Rows.Add(new LocalizeRow(@"社長のセリフ04", @"Boss line 04"));
		Rows.Add(new LocalizeRow(@"スタッフのセリフ04", @"Staff line 04"));
		Rows.Add(new LocalizeRow(@"無茶ぶり04の失敗", @"Challenge 04 failure"));
		Rows.Add(new LocalizeRow(@"無茶ぶり05", @"Challenge 05"));
		Rows.Add(new LocalizeRow(@"社長のセリフ05", @"Boss line 05"));
		Rows.Add(new LocalizeRow(@"スタッフのセリフ05", @"Staff line 05"));
		Rows.Add(new LocalizeRow(@"無茶ぶり05の失敗", @"Challenge 05 failure"));
		Rows.Add(new LocalizeRow(@"無茶ぶり06", @"Challenge 06"));
		Rows.Add(new LocalizeRow(@"社長のセリフ06", @"Boss line 06"));
		Rows.Add(new LocalizeRow(@"スタッフのセリフ06", @"Staff line 06"));
		Rows.Add(new LocalizeRow(@"無茶ぶり06の失敗", @"Challenge 06 failure"));
		// Rows[130] holds the series text and sits before card 01's four rows, just as in the
		// enum. The Collection table's title, series, description, lock-title and hint ids use
		// these key names.
		Rows.Add(new LocalizeRow(@"シリーズ:特別", @"Series: Special"));
		Rows.Add(new LocalizeRow(@"カード01", @"Card 01"));
		Rows.Add(new LocalizeRow(@"カード01の説明", @"Card 01 description"));
		Rows.Add(new LocalizeRow(@"カード01の名前", @"Card 01 name"));
		Rows.Add(new LocalizeRow(@"カード01のヒント", @"Card 01 hint"));
		Rows.Add(new LocalizeRow(@"シリーズ:オフィス", @"Series: Office"));
		Rows.Add(new LocalizeRow(@"カード02", @"Card 02"));
		Rows.Add(new LocalizeRow(@"カード02の説明", @"Card 02 description"));
		Rows.Add(new LocalizeRow(@"カード02の名前", @"Card 02 name"));
		Rows.Add(new LocalizeRow(@"カード02のヒント", @"Card 02 hint"));
		Rows.Add(new LocalizeRow(@"カード03", @"Card 03"));
		Rows.Add(new LocalizeRow(@"カード03の説明", @"Card 03 description"));
		Rows.Add(new LocalizeRow(@"カード03の名前", @"Card 03 name"));
		Rows.Add(new LocalizeRow(@"カード03のヒント", @"Card 03 hint"));
		Rows.Add(new LocalizeRow(@"カード04", @"Card 04"));
		Rows.Add(new LocalizeRow(@"カード04の説明", @"Card 04 description"));
		Rows.Add(new LocalizeRow(@"カード04の名前", @"Card 04 name"));
		Rows.Add(new LocalizeRow(@"カード04のヒント", @"Card 04 hint"));
		Rows.Add(new LocalizeRow(@"シリーズ:スタッフ", @"Series: Staff"));
		Rows.Add(new LocalizeRow(@"カード05", @"Card 05"));
		Rows.Add(new LocalizeRow(@"カード05の説明", @"Card 05 description"));
		Rows.Add(new LocalizeRow(@"カード05の名前", @"Card 05 name"));
		Rows.Add(new LocalizeRow(@"カード05のヒント", @"Card 05 hint"));
		Rows.Add(new LocalizeRow(@"カード06", @"Card 06"));
		Rows.Add(new LocalizeRow(@"カード06の説明", @"Card 06 description"));
		Rows.Add(new LocalizeRow(@"カード06の名前", @"Card 06 name"));
		Rows.Add(new LocalizeRow(@"カード06のヒント", @"Card 06 hint"));
		Rows.Add(new LocalizeRow(@"カード07", @"Card 07"));
		Rows.Add(new LocalizeRow(@"カード07の説明", @"Card 07 description"));
		Rows.Add(new LocalizeRow(@"カード07の名前", @"Card 07 name"));
		Rows.Add(new LocalizeRow(@"カード07のヒント", @"Card 07 hint"));
		Rows.Add(new LocalizeRow(@"カード08", @"Card 08"));
		Rows.Add(new LocalizeRow(@"カード08の説明", @"Card 08 description"));
		Rows.Add(new LocalizeRow(@"カード08の名前", @"Card 08 name"));
		Rows.Add(new LocalizeRow(@"カード08のヒント", @"Card 08 hint"));
		Rows.Add(new LocalizeRow(@"カード09", @"Card 09"));
		Rows.Add(new LocalizeRow(@"カード09の説明", @"Card 09 description"));
		Rows.Add(new LocalizeRow(@"カード09の名前", @"Card 09 name"));
		Rows.Add(new LocalizeRow(@"カード09のヒント", @"Card 09 hint"));
		Rows.Add(new LocalizeRow(@"カード10", @"Card 10"));
		Rows.Add(new LocalizeRow(@"カード10の説明", @"Card 10 description"));
		Rows.Add(new LocalizeRow(@"カード10の名前", @"Card 10 name"));
		Rows.Add(new LocalizeRow(@"カード10のヒント", @"Card 10 hint"));
		Rows.Add(new LocalizeRow(@"カード11", @"Card 11"));
		Rows.Add(new LocalizeRow(@"カード11の説明", @"Card 11 description"));
		Rows.Add(new LocalizeRow(@"カード11の名前", @"Card 11 name"));
		Rows.Add(new LocalizeRow(@"カード11のヒント", @"Card 11 hint"));
		Rows.Add(new LocalizeRow(@"カード12", @"Card 12"));
		Rows.Add(new LocalizeRow(@"カード12の説明", @"Card 12 description"));
		Rows.Add(new LocalizeRow(@"カード12の名前", @"Card 12 name"));
		Rows.Add(new LocalizeRow(@"カード12のヒント", @"Card 12 hint"));
		Rows.Add(new LocalizeRow(@"カード13", @"Card 13"));
		Rows.Add(new LocalizeRow(@"カード13の説明", @"Card 13 description"));
		Rows.Add(new LocalizeRow(@"カード13の名前", @"Card 13 name"));
		Rows.Add(new LocalizeRow(@"カード13のヒント", @"Card 13 hint"));
		Rows.Add(new LocalizeRow(@"カード14", @"Card 14"));
		Rows.Add(new LocalizeRow(@"カード14の説明", @"Card 14 description"));
		Rows.Add(new LocalizeRow(@"カード14の名前", @"Card 14 name"));
		Rows.Add(new LocalizeRow(@"カード14のヒント", @"Card 14 hint"));
		Rows.Add(new LocalizeRow(@"カード15", @"Card 15"));
		Rows.Add(new LocalizeRow(@"カード15の説明", @"Card 15 description"));
		Rows.Add(new LocalizeRow(@"カード15の名前", @"Card 15 name"));
		Rows.Add(new LocalizeRow(@"カード15のヒント", @"Card 15 hint"));
		Rows.Add(new LocalizeRow(@"カード16", @"Card 16"));
		Rows.Add(new LocalizeRow(@"カード16の説明", @"Card 16 description"));
		Rows.Add(new LocalizeRow(@"カード16の名前", @"Card 16 name"));
		Rows.Add(new LocalizeRow(@"カード16のヒント", @"Card 16 hint"));
		// The failure-series text sits between card 16's hint and card 17's title, matching the
		// key order.
		Rows.Add(new LocalizeRow(@"シリーズ:失敗", @"Series: Failure"));
		Rows.Add(new LocalizeRow(@"カード17", @"Card 17"));
		Rows.Add(new LocalizeRow(@"カード17の説明", @"Card 17 description"));
		Rows.Add(new LocalizeRow(@"カード17の名前", @"Card 17 name"));
		Rows.Add(new LocalizeRow(@"カード17のヒント", @"Card 17 hint"));
		Rows.Add(new LocalizeRow(@"シリーズ:無茶ぶり", @"Series: Challenge"));
		Rows.Add(new LocalizeRow(@"カード18", @"Card 18"));
		Rows.Add(new LocalizeRow(@"カード18の説明", @"Card 18 description"));
		Rows.Add(new LocalizeRow(@"カード18の名前", @"Card 18 name"));
		Rows.Add(new LocalizeRow(@"カード18のヒント", @"Card 18 hint"));
		Rows.Add(new LocalizeRow(@"カード19", @"Card 19"));
		Rows.Add(new LocalizeRow(@"カード19の説明", @"Card 19 description"));
		Rows.Add(new LocalizeRow(@"カード19の名前", @"Card 19 name"));
		Rows.Add(new LocalizeRow(@"カード19のヒント", @"Card 19 hint"));
		Rows.Add(new LocalizeRow(@"シリーズ:SNS", @"Series: SNS"));
		Rows.Add(new LocalizeRow(@"カード20", @"Card 20"));
		Rows.Add(new LocalizeRow(@"カード20の説明", @"Card 20 description"));
		Rows.Add(new LocalizeRow(@"カード20の名前", @"Card 20 name"));
		Rows.Add(new LocalizeRow(@"カード20のヒント", @"Card 20 hint"));
		// Rows[216] to Rows[221], one per SnsItem key.
		Rows.Add(new LocalizeRow(@"アイテム01を拾いました", @"Picked up item 01"));
		Rows.Add(new LocalizeRow(@"アイテム02を拾いました", @"Picked up item 02"));
		Rows.Add(new LocalizeRow(@"アイテム03を拾いました", @"Picked up item 03"));
		Rows.Add(new LocalizeRow(@"アイテム04を拾いました", @"Picked up item 04"));
		Rows.Add(new LocalizeRow(@"アイテム05を拾いました", @"Picked up item 05"));
		Rows.Add(new LocalizeRow(@"アイテム06を拾いました", @"Picked up item 06"));
		Rows.Add(new LocalizeRow(@"社長", @"Boss"));
		// Rows[223], LabelValue: both texts are just {0}, so formatting with one argument yields
		// that argument's text.
		Rows.Add(new LocalizeRow(@"{0}", @"{0}"));
		// Rows[224], FailedNext, uses three placeholders, {0}, {1} and {2}; string.Format given
		// fewer than three arguments would throw FormatException.
		Rows.Add(new LocalizeRow(@"達成率 {0}% → 次回 {1}% / 倒産ボーナス {2} BP", @"Rate {0}% → next {1}% / bankruptcy bonus {2} BP"));
	}

	/// <summary>
	/// Returns the same object on every read, so all callers share one table.
	/// </summary>
	public static Localize Instance
	{
		get
		{
			return NestedLocalize.instance;
		}
	}

	private class NestedLocalize
	{
		static NestedLocalize() { }
		/// <summary>
		/// Created on the first read of Instance. The empty static constructor stops the runtime
		/// from running this initializer earlier, and the runtime runs a static initializer only
		/// once, even when first reads happen at the same time.
		/// </summary>
		internal static readonly Localize instance = new Localize();
	}
#endregion

	/// <summary>
	/// Lists the key names in the same order as rowIds; the lookups here parse against rowIds and
	/// do not consult this array.
	/// </summary>
	public string[] rowNames = {"AddStaffListTitle", "AffaireTitle", "ChallengeFailedButton", "ChallengeListTitle", "HeaderExp", "InAppPurchaseListItemTitleGold", "InAppPurchaseListItemTitleNormal", "NewStaffListTitle", "NotificationFiftyFever", "NotificationFourTeenDays", "NotificationSevenDays", "NotificationSixHour", "NotificationThirtyDays", "NotificationThreeDays", "ReviewDecline_android", "ReviewDescription", "ReviewNo_android", "ReviewTitle", "ReviewYes_android", "SnsCampaign", "SnsChallengeFaild", "SnsCollection", "SnsStaffFailed", "SnsStageRandom01", "SnsStageRandom02", "SnsStageRandom03", "SnsStageRandom04", "SnsStageRandom05", "SnsStageRandom06", "TutorialFever", "TutorialLine01", "TutorialLine02", "TutorialLine03", "TutorialLine04", "TutorialLine05", "TutorialLine06", "TutorialLine07", "TutorialLine08", "TutorialLine09", "TutorialLine10", "TutorialLine11", "TutorialLine12", "TutorialLine13", "TutorialLine14", "TutorialLine15", "TutorialLine16", "TutorialLine17", "TutorialLine18", "TutorialLine19", "TutorialLine20", "TutorialLine21", "TutorialLine22", "TutorialLine23", "TutorialLine24", "TutorialLine25", "TutorialLine26", "TutorialLine27", "TutorialLine28", "TutorialLine29", "TutorialLine30", "TutorialLine31", "TutorialLine32", "TutorialLine33", "TutorialLine34", "TutorialLine35", "TutorialLine36", "TutorialLine37", "TutorialLine38", "TutorialLine39", "TutorialLine40", "StageTitle01", "StageTitle02", "StageTitle03", "StageTitle04", "StageTitle05", "StageTitle06", "StaffTitle01", "StaffDescription01", "StaffFailed01", "StaffTitle02", "StaffDescription02", "StaffFailed02", "StaffTitle03", "StaffDescription03", "StaffFailed03", "StaffTitle04", "StaffDescription04", "StaffFailed04", "StaffTitle05", "StaffDescription05", "StaffFailed05", "StaffTitle06", "StaffDescription06", "StaffFailed06", "StaffTitle07", "StaffDescription07", "StaffFailed07", "StaffTitle08", "StaffDescription08", "StaffFailed08", "StaffTitle09", "StaffDescription09", "StaffFailed09", "StaffTitle10", "StaffDescription10", "StaffFailed10", "ChallengeTitle01", "ChallengePresident01", "ChallengeStaff01", "ChallengeFailed01", "ChallengeTitle02", "ChallengePresident02", "ChallengeStaff02", "ChallengeFailed02", "ChallengeTitle03", "ChallengePresident03", "ChallengeStaff03", "ChallengeFailed03", "ChallengeTitle04", "ChallengePresident04", "ChallengeStaff04", "ChallengeFailed04", "ChallengeTitle05", "ChallengePresident05", "ChallengeStaff05", "ChallengeFailed05", "ChallengeTitle06", "ChallengePresident06", "ChallengeStaff06", "ChallengeFailed06", "CollectionSeriesSpecial", "CollectionTitle01", "CollectionDescription01", "CollectionLockTitle01", "CollectionHint01", "CollectionSeriesOffice", "CollectionTitle02", "CollectionDescription02", "CollectionLockTitle02", "CollectionHint02", "CollectionTitle03", "CollectionDescription03", "CollectionLockTitle03", "CollectionHint03", "CollectionTitle04", "CollectionDescription04", "CollectionLockTitle04", "CollectionHint04", "CollectionSeriesStaff", "CollectionTitle05", "CollectionDescription05", "CollectionLockTitle05", "CollectionHint05", "CollectionTitle06", "CollectionDescription06", "CollectionLockTitle06", "CollectionHint06", "CollectionTitle07", "CollectionDescription07", "CollectionLockTitle07", "CollectionHint07", "CollectionTitle08", "CollectionDescription08", "CollectionLockTitle08", "CollectionHint08", "CollectionTitle09", "CollectionDescription09", "CollectionLockTitle09", "CollectionHint09", "CollectionTitle10", "CollectionDescription10", "CollectionLockTitle10", "CollectionHint10", "CollectionTitle11", "CollectionDescription11", "CollectionLockTitle11", "CollectionHint11", "CollectionTitle12", "CollectionDescription12", "CollectionLockTitle12", "CollectionHint12", "CollectionTitle13", "CollectionDescription13", "CollectionLockTitle13", "CollectionHint13", "CollectionTitle14", "CollectionDescription14", "CollectionLockTitle14", "CollectionHint14", "CollectionTitle15", "CollectionDescription15", "CollectionLockTitle15", "CollectionHint15", "CollectionTitle16", "CollectionDescription16", "CollectionLockTitle16", "CollectionHint16", "CollectionSeriesFailure", "CollectionTitle17", "CollectionDescription17", "CollectionLockTitle17", "CollectionHint17", "CollectionSeriesChallenge", "CollectionTitle18", "CollectionDescription18", "CollectionLockTitle18", "CollectionHint18", "CollectionTitle19", "CollectionDescription19", "CollectionLockTitle19", "CollectionHint19", "CollectionSeriesSns", "CollectionTitle20", "CollectionDescription20", "CollectionLockTitle20", "CollectionHint20", "SnsItem01", "SnsItem02", "SnsItem03", "SnsItem04", "SnsItem05", "SnsItem06", "StoryNameBoss", "LabelValue", "FailedNext"};
	/// <summary>
	/// Only the constructor here fills this list. Because lookups index it by ordinal, inserting or
	/// removing an entry later would shift every key after that point.
	/// </summary>
	public List<LocalizeRow> Rows = new List<LocalizeRow>();

	public IGoogleFuRow GetGenRow(string in_RowString)
	{
		IGoogleFuRow row = null;
		try
		{
			// The parse is case-sensitive. "LabelValue" gives 223 and the {0} row. "labelvalue",
			// null or an unknown name raises ArgumentException or a subclass, which is logged and
			// yields null. A numeric string such as "300" parses, overruns Rows, and ends the same
			// way.
			row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
		}
		catch (ArgumentException)
		{
			Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}

	public IGoogleFuRow GetGenRow(rowIds in_RowID)
	{
		IGoogleFuRow row = null;
		try
		{
			// No parsing happens here: the value's ordinal indexes Rows directly, so
			// rowIds.StageTitle03 reads Rows[72].
			row = Rows[(int)in_RowID];
		}
		catch (KeyNotFoundException e)
		{
			Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return row;
	}

	public LocalizeRow GetRow(rowIds in_RowID)
	{
		LocalizeRow row = null;
		try
		{
			// Indexes Rows the same way as GetGenRow(rowIds), but returns the concrete LocalizeRow
			// so callers skip a cast.
			row = Rows[(int)in_RowID];
		}
		catch (KeyNotFoundException e)
		{
			Debug.LogError(in_RowID + " not found: " + e.Message);
		}
		return row;
	}

	public LocalizeRow GetRow(string in_RowString)
	{
		LocalizeRow row = null;
		try
		{
			// Uses the same parse as GetGenRow(string), typed as LocalizeRow; for example,
			// "TutorialLine05" resolves to Rows[34].
			row = Rows[(int)Enum.Parse(typeof(rowIds), in_RowString)];
		}
		catch (ArgumentException)
		{
			Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
		}
		return row;
	}

}
}
