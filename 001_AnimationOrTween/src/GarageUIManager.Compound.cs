/*
 * Runs the garage compound flow. The player fills slots 1 and 2 next to the base card in slot 0,
 * and each pick is counted per card number in mCompoundCardDic. The code then shows outcome
 * percentages, sets the cost from the base grade, sends the compound request and plays a staged
 * result animation. mIsEnableKey locks input while a step is running, and isCompoundEffectSkip
 * stops the later animation callbacks once the result is shown. The animation chain runs
 * ShowCompoundEffect, ShowCompoundMoveEffectComplete, ShowCompoundAlphaEffectComplete (twice),
 * ShowCompoundEffectComplete, OpenParticleEffect, ShowCompoundResultInfo and finally
 * CloseCompoundEffect. OpenTuningCardList at the end opens the card list for the tuning screen.
 */
using System.Collections.Generic ;
using UnityEngine ;
using tellalix.protocol ;

public partial class GarageUIManager : MonoBehaviour
{
	/// <summary>
	/// Fills the bonus label and the three outcome labels from the current slots. cardCount is the
	/// sum of all pick counts in mCompoundCardDic, and a total of 1 is treated as nothing added.
	/// With index 0 the type bonus comes from compoundDefaultCarType checked against every slot
	/// type; any other index reads the type of the card in slot mSelectCardIndex. Every caller here
	/// passes 1.
	/// </summary>
	private void SetCompoundPercent( int index )
	{
		int      carGrade = GarageDataManager.GetCarGrade( ( short )compoundCardNoArray[ 0 ] ) ;

		int      cardCount = 0 ;
		foreach( KeyValuePair<int, int> pair in mCompoundCardDic )
		{
			cardCount += pair.Value ;
		}
		
		int      plusPercentCount = 0 ;
		bool     isSameCard = false ;

		// Three cards that share one base car number count as the same card. They get the fixed
		// same-card bonus further down and no type bonus text.
		if( cardCount == 3 && GetBaseCarNo( compoundCardNoArray[ 0 ] ) == GetBaseCarNo( compoundCardNoArray[ 1 ] ) &&
			GetBaseCarNo( compoundCardNoArray[ 0 ] ) == GetBaseCarNo( compoundCardNoArray[ 2 ] ) )
		{
			isSameCard = true ;
		}

		int      cardType = -1 ;
		// The type bonus text is only shown when at least one card has been added and the three
		// cards are not the same card.
		if( cardCount != 1 && isSameCard == false )
		{
			if( index == 0 )
			{
				// Slot 0 sets cardType to the default type. The loop then stops at the first
				// filled slot (type not -1) whose type differs. Example: default 2 with slot types
				// 2 and -1 keeps 2, but a slot type of 3 gives -1.
				for( int i = 0 ; i < 3 ; i++ )
				{
					if( i == 0 )
						cardType = compoundDefaultCarType ;
					else
					{
						if( compoundTypeArray[ i ] != -1 && compoundDefaultCarType != compoundTypeArray[ i ] )
						{
							cardType = -1 ;
							break ;
						}
					}
				}
			}
			else
			{
				int      selectTypeBonusCardNo = compoundCardNoArray[ mSelectCardIndex ] ;

				// Slot number 0 means the slot is empty, so cardType stays -1 and the bonus text
				// is cleared.
				if( selectTypeBonusCardNo != 0 )
				{
					game_car_info      gameCarInfo = garageDataManager.GetGameCarInfo( ( short )selectTypeBonusCardNo ) ;
					List<int>          carTypeList = GarageDataManager.GetCarTypeList( gameCarInfo ) ;

					// A card with exactly two types gets 5, which matches no case in the switch
					// and so clears the text. A single-type card counts only if its first type
					// equals the default type.
					if( carTypeList.Count != 2 )
					{
						if( compoundDefaultCarType == carTypeList[ 0 ] )
							cardType = carTypeList[ 0 ] ;
					}
					else
						cardType = 5 ;
				}
			}

			// A type of 5 in either added slot removes the bonus.
			if( compoundTypeArray[ 1 ] == 5 || compoundTypeArray[ 2 ] == 5 )
				cardType = -1  ;

			if( cardCount == 3 && GetBaseCarNo( compoundCardNoArray[ 0 ] ) == GetBaseCarNo( compoundCardNoArray[ 1 ] ) &&
				GetBaseCarNo( compoundCardNoArray[ 0 ] ) == GetBaseCarNo( compoundCardNoArray[ 2 ] )  )
				cardType = -1 ;

			// Types 0 to 3 each map to one localized bonus description. Every other value,
			// including -1 and 5, leaves the label empty.
			switch( cardType )
			{
			case 0 :
				strCompoundAdventige = Localization.Localize( "COMPOSE_DESC_ON" ) ;
				break ;
			case 1 :
				strCompoundAdventige = Localization.Localize( "COMPOSE_DESC_ONR" ) ;
				break ;
			case 2 :
				strCompoundAdventige = Localization.Localize( "COMPOSE_DESC_OFF" ) ;
				break ;
			case 3 :
				strCompoundAdventige = Localization.Localize( "COMPOSE_DESC_OFFR" ) ;
				break ;
			default :
				strCompoundAdventige = string.Empty ;
				break ;
			}
		}
		else
			strCompoundAdventige = string.Empty ;
		
		UILabel      percentAdventageLabel = percentObj.transform.Find( "Label-3" ).GetComponent<UILabel>() ;
		percentAdventageLabel.text = strCompoundAdventige ;

		// Every filled slot, slot 0 included, that holds a unique card adds 10 percentage points
		// to the upgrade outcomes.
		for( int i = 0 ; i < 3 ; i++ )
		{
			if( compoundCardNoArray[ i ] != 0 && GarageDataManager.IsUniqueCard( ( short )compoundCardNoArray[ i ] ) )
				plusPercentCount++ ;
		}
		
		// Slot 2 of the plus array has no unique-card bonus; only the same-card case below sets
		// it. Example: one unique card gives plus values 10, 10 and 0.
		compoundPlusPercentArray[ 0 ] = plusPercentCount * 10 ;
		compoundPlusPercentArray[ 1 ] = plusPercentCount * 10 ;
		compoundPlusPercentArray[ 2 ] = 0 ;
		
		// With nothing added, no outcome is possible, so all rates and bonuses are zero.
		if( cardCount == 1 )
		{
			compoundPercentArray[ 0 ] = 0.0f ;
			compoundPercentArray[ 1 ] = 0.0f ;
			compoundPercentArray[ 2 ] = 0.0f ;
			
			compoundPlusPercentArray[ 0 ] = 0.0f ;
			compoundPlusPercentArray[ 1 ] = 0.0f ;
			compoundPlusPercentArray[ 2 ] = 0.0f ;
		}
		else
		{
			// Below grade 4, two cards split 90/10 and three cards split 79/20/1, with the bonus
			// moved from the first outcome to the others so the total stays 100. Example: two
			// cards with one unique card give 90 - 10 = 80 and 10 + 10 = 20.
			if( carGrade != 4 )
			{
				if( cardCount == 2 )
				{
					compoundPercentArray[ 0 ] = 90.0f - compoundPlusPercentArray[ 0 ] ;
					compoundPercentArray[ 1 ] = 10.0f + compoundPlusPercentArray[ 1 ] ;
					compoundPercentArray[ 2 ] = 0.0f ;
				}
				else if( cardCount == 3 )
				{
					// Example of three same cards with none unique: the bonuses are 5.5, 5.0 and
					// 0.5, which gives 73.5, 25 and 1.5.
					if( isSameCard == true )
					{
						compoundPlusPercentArray[ 0 ] = plusPercentCount * 10 + 5.5f ;
						compoundPlusPercentArray[ 1 ] = plusPercentCount * 10 + 5.0f ;
						compoundPlusPercentArray[ 2 ] = 0.5f ;
					}
					compoundPercentArray[ 0 ] = 79.0f - compoundPlusPercentArray[ 0 ] ;
					compoundPercentArray[ 1 ] = 20.0f + compoundPlusPercentArray[ 1 ] ;
					compoundPercentArray[ 2 ] = 1.0f + compoundPlusPercentArray[ 2 ] ;
				}
			}
			else
			{
				// Grade 4 has no third outcome. Three cards split 80/20 instead, and the third
				// value stays 0, so three same cards give 74.5 and 25.
				if( cardCount == 2 )
				{
					compoundPercentArray[ 0 ] = 90.0f - compoundPlusPercentArray[ 0 ] ;
					compoundPercentArray[ 1 ] = 10.0f + compoundPlusPercentArray[ 1 ] ;
					compoundPercentArray[ 2 ] = 0.0f ;
				}
				else if( cardCount == 3 )
				{
					if( isSameCard == true )
					{
						compoundPlusPercentArray[ 0 ] = plusPercentCount * 10 + 5.5f ;
						compoundPlusPercentArray[ 1 ] = plusPercentCount * 10 + 5.0f ;
						compoundPlusPercentArray[ 2 ] = 0.0f ;
					}
					compoundPercentArray[ 0 ] = 80.0f - compoundPlusPercentArray[ 0 ] ;
					compoundPercentArray[ 1 ] = 20.0f + compoundPlusPercentArray[ 1 ] ;
					compoundPercentArray[ 2 ] = 0.0f ;
				}
			}
		}

		// Label-i shows outcome i under the key COMPOSE_DESC_{grade+i}G. For example grade 2 uses
		// keys 2G, 3G and 4G. The last label is blanked at grade 4.
		for( int i = 0 ; i < 3 ; i++ )
		{
			string      labelName = string.Format( "Label-{0}", i ) ;
			UILabel      percentLabel = percentObj.transform.Find( labelName ).GetComponent<UILabel>() ;
			
			if( carGrade == 4 && i == 2 )
			{
				percentLabel.text = string.Empty ;
			}
			else
			{
				string      localizeString = string.Format( "COMPOSE_DESC_{0}G", carGrade + i ) ;
				
				// The (+n%) suffix is only added to outcomes 1 and 2 when they carry a bonus.
				// Outcome 0 always shows its plain rate.
				if( i != 0 && compoundPlusPercentArray[ i ] != 0.0f )
				{
					if( compoundPercentArray[ i ] != 0.0f )
						percentLabel.text
							= string.Format( "{0} [FFCE00]{1}% (+{2}%)[-]", Localization.Localize( localizeString ), compoundPercentArray[ i ], compoundPlusPercentArray[ i ] ) ;
					else
						percentLabel.text
							= string.Format( "{0} [FFCE00]{1}% (+{2}%)[-]", Localization.Localize( localizeString ), compoundPercentArray[ i ], compoundPlusPercentArray[ i ] ) ;
				}
				else
				{
					if( compoundPercentArray[ i ] != 0.0f )
						percentLabel.text
							= string.Format( "{0} [FFCE00]{1}%[-]", Localization.Localize( localizeString ), compoundPercentArray[ i ] ) ;
					else
						percentLabel.text
							= string.Format( "{0} [FFCE00]{1}%[-]", Localization.Localize( localizeString ), compoundPercentArray[ i ] ) ;
				}
			}
		}
	}
	
	/// <summary>
	/// Opens the picker for slot 1. mSelectCardIndex must be set first, because selection and
	/// removal write to compoundCardNoArray at that index.
	/// </summary>
	public void SelectCompoundCardList1()
	{
		mSelectCardIndex = 1 ;
		
		SelectCompoundCardList() ;
	}
	
	public void SelectCompoundCardList2()
	{
		mSelectCardIndex = 2 ;
		
		SelectCompoundCardList() ;
	}
	
	/// <summary>
	/// Switches to the detail view for picking a card. Input stays locked until the scroll list
	/// reports completion through CompoundScrollListComplete. The type icons start empty and the
	/// state becomes compound detail.
	/// </summary>
	private void SelectCompoundCardList()
	{
		if( mIsEnableKey == false )
			return ;
		
		mIsEnableKey = false ;
		
		NGUITools.SetActive( compoundViewObj[ 0 ], false ) ;
		NGUITools.SetActive( compoundViewObj[ 1 ], true ) ;
		
		GameObject        cardItemObj = compoundViewObj[ 1 ].transform.Find( "CardItem" ).gameObject ;
		NGUITools.SetActive( cardItemObj, false ) ;
		
		DrawCarTypeIcon( spriteCompoundCardTypeIcon[ 0 ], spriteCompoundCardTypeIcon[ 1 ], null ) ;
		
		mGarageState = GarageState.STATE_GARAGE_COMPOUND_DETAIL ;
		
		// The offered cards are taken by the grade of the base card in slot 0. The current pick
		// counts are passed in so the list can show what is still available.
		int      carGrade = GarageDataManager.GetCarGrade( ( short )compoundCardNoArray[ 0 ] ) ;
		List<short>   giftCardList = garageDataManager.GetCompoundCardList( carGrade ) ;

		// The handler removes itself when it runs, so each opening of the list leaves exactly one
		// subscription.
		playerCardScrollList.scrollListComplete += CompoundScrollListComplete ;
		playerCardScrollList.ShowCardScrollList( giftCardList, mCompoundCardDic ) ;
		
		SetCompoundPercent( 1 ) ;
	}
	
	/// <summary>
	/// Ends the lock set by SelectCompoundCardList once the card list has finished building.
	/// </summary>
	private void CompoundScrollListComplete()
	{
		playerCardScrollList.scrollListComplete -= CompoundScrollListComplete ;
		
		mIsEnableKey = true ;
	}

	/// <summary>
	/// Picks cardNo for the open slot. A slot holds only one card, so an earlier pick in this view
	/// is first given back. Cards not owned, or already fully used, are refused.
	/// </summary>
	private void SelectCompoundCard( short cardNo )
	{
		if( cardNo == 0 )
			return ;
		
		if( mIsEnableKey == false )
			return ;
		
		mIsEnableKey = false ;
		
		if( mSelectedCompoundCard != 0 )
		{
			// RemoveCompoundCardFromList returns early while the lock is held, so the lock is
			// released just for that call and then taken again.
			mIsEnableKey = true ;
			RemoveCompoundCardFromList() ;
			mIsEnableKey = false ;
		}
		
		int      cardCount = 0 ;
		if( mCompoundCardDic.ContainsKey( ( int )cardNo ) == true )
		{
			// The cards still available are the owned count minus the copies already picked.
			// Example: owning 3 with 2 picked leaves 1, so the pick is allowed and the dictionary
			// count becomes 3.
			cardCount = garageDataManager.GetCarCardCount( cardNo ) - mCompoundCardDic[ ( int )cardNo ] ;
			if( cardCount <= 0 )
			{
				mIsEnableKey = true ;
				return ;
			}
			mCompoundCardDic[ ( int )cardNo ]++ ;
		}
		else
		{
			cardCount = garageDataManager.GetCarCardCount( cardNo ) ;
			if( cardCount <= 0 )
			{
				mIsEnableKey = true ;
				return ;
			}
			mCompoundCardDic.Add( ( int )cardNo, 1 ) ;
		}

		mSelectedCompoundCard = cardNo ;
		
		game_car_info      gameCarInfo = garageDataManager.GetGameCarInfo( cardNo ) ;
		DrawCarTypeIcon( spriteCompoundCardTypeIcon[ 0 ], spriteCompoundCardTypeIcon[ 1 ], gameCarInfo ) ;
		
		// Shows the remaining count after this pick, which is the available count minus the card
		// just taken.
		playerCardScrollList.ChangeItemCount( cardNo, cardCount - 1 ) ;
		
		GameObject      cardItemObj = compoundViewObj[ 1 ].transform.Find( "CardItem" ).gameObject ;
		NGUITools.SetActive( cardItemObj, true ) ;
		
		int      carGrade = GarageDataManager.GetCarGrade( cardNo ) ;
		UITexture      cardIconTexture = cardItemObj.transform.Find( "Texture_Icon" ).GetComponent<UITexture>() ;
		StartCoroutine( LoadCarIcon( cardIconTexture, cardNo.ToString() ) ) ;
		UILabel      carNameLabel = cardItemObj.transform.Find( "Label-Name" ).GetComponent<UILabel>() ;
		carNameLabel.text = Localization.Localize( GarageDataManager.GetCarName( cardNo ) ) ;
		UISprite      cardTypeSprite = cardItemObj.transform.Find( "CardType" ).GetComponent<UISprite>() ;
		cardTypeSprite.spriteName = GarageDataManager.GetCardBGName( cardNo ) ;
		UISprite      gradeSprite = cardItemObj.transform.Find( "Grade" ).GetComponent<UISprite>() ;
		// Grade sprites are numbered from 0, so grade 1 uses popup_c0.
		gradeSprite.spriteName = string.Format( "popup_c{0}", carGrade - 1 ) ;

		// The slot is written before the rates are recomputed, because SetCompoundPercent reads
		// compoundCardNoArray.
		compoundCardNoArray[ mSelectCardIndex ] = mSelectedCompoundCard ;
		SetCompoundPercent( 1 ) ;

		mIsEnableKey = true ;
	}
	
	/// <summary>
	/// Gives back the card picked in this view and restores its available count in the list. Rates
	/// are recomputed even when the card was not in the dictionary.
	/// </summary>
	public void RemoveCompoundCardFromList()
	{
		if( mSelectedCompoundCard == 0 )
			return ;
		
		if( mIsEnableKey == false )
			return ;
		
		mIsEnableKey = false ;
		
		int      cardCount = 0 ;
		if( mCompoundCardDic.ContainsKey( ( int )mSelectedCompoundCard ) == true )
		{
			mCompoundCardDic[ ( int )mSelectedCompoundCard ]-- ;
			
			cardCount = 0 ;
			// When the last pick is returned, the entry is removed and the full owned count is
			// shown again. Otherwise the list shows the owned count minus the copies still picked.
			// Example: owning 3 with 2 picked shows 2 after one is returned.
			if( mCompoundCardDic[ ( int )mSelectedCompoundCard ] == 0 )
			{
				mCompoundCardDic.Remove( ( int )mSelectedCompoundCard ) ;
				cardCount = garageDataManager.GetCarCardCount( mSelectedCompoundCard ) ;
			}
			else
			{
				cardCount = garageDataManager.GetCarCardCount( mSelectedCompoundCard ) - mCompoundCardDic[ ( int )mSelectedCompoundCard ] ;
			}

			GameObject      cardItemObj = compoundViewObj[ 1 ].transform.Find( "CardItem" ).gameObject ;
			NGUITools.SetActive( cardItemObj, false ) ;
			
			DrawCarTypeIcon( spriteCompoundCardTypeIcon[ 0 ], spriteCompoundCardTypeIcon[ 1 ], null ) ;

			playerCardScrollList.ChangeItemCount( mSelectedCompoundCard, cardCount ) ;
			
			// Empties the slot: card number 0 and type -1 are the values the rate code treats as
			// empty.
			compoundCardNoArray[ mSelectCardIndex ] = 0 ;
			compoundTypeArray[ mSelectCardIndex ] = -1 ;
			
			mSelectedCompoundCard = 0 ;
		}
		
		SetCompoundPercent( 1 ) ;

		mIsEnableKey = true ;
	}

	/// <summary>
	/// Clears slot 1 from the main compound view by returning one pick of its card number. If that
	/// number is not in the dictionary, the slot is left unchanged.
	/// </summary>
	public void RemoveCompoundCard1()
	{
		if( mIsEnableKey == false )
			return ;
		
		mIsEnableKey = false ;

		if( mCompoundCardDic.ContainsKey( compoundCardNoArray[ 1 ] ) == true )
		{
			mCompoundCardDic[ compoundCardNoArray[ 1 ] ]-- ;
			
			if( mCompoundCardDic[ compoundCardNoArray[ 1 ] ] == 0 )
				mCompoundCardDic.Remove( compoundCardNoArray[ 1 ] ) ;
			
			compoundCardNoArray[ 1 ] = 0 ;
			compoundTypeArray[ 1 ] = -1 ;
			
			ShowCompoundCard( compoundObj[ 1 ], 1, 0 ) ;
		}

		mIsEnableKey = true ;
	}
	
	/// <summary>
	/// Clears slot 2 in the same way as RemoveCompoundCard1.
	/// </summary>
	public void RemoveCompoundCard2()
	{
		if( mIsEnableKey == false )
			return ;
		
		mIsEnableKey = false ;
		
		if( mCompoundCardDic.ContainsKey( compoundCardNoArray[ 2 ] ) == true )
		{
			mCompoundCardDic[ compoundCardNoArray[ 2 ] ]-- ;
			
			if( mCompoundCardDic[ compoundCardNoArray[ 2 ] ] == 0 )
				mCompoundCardDic.Remove( compoundCardNoArray[ 2 ] ) ;
			
			compoundCardNoArray[ 2 ] = 0 ;
			compoundTypeArray[ 2 ] = -1 ;
			
			ShowCompoundCard( compoundObj[ 2 ], 2, 0 ) ;
		}

		mIsEnableKey = true ;
	}
	
	/// <summary>
	/// Leaves the picker and goes back to the main compound view. If no card was picked, it returns
	/// there and mCost keeps its previous value.
	/// </summary>
	public void SelectCompoundCardComplete()
	{		
		if( mIsEnableKey == false )
			return ;
		
		mIsEnableKey = false ;
		
		mGarageState = GarageState.STATE_GARAGE_COMPOUND ;
		playerCardScrollList.RemoveScrollList() ;
		
		NGUITools.SetActive( compoundViewObj[ 0 ], true ) ;
		NGUITools.SetActive( compoundViewObj[ 1 ], false ) ;
		
		if( mSelectedCompoundCard == 0 )
		{
			mIsEnableKey = true ;
			return ;
		}
		
		if( mSelectCardIndex == 1 )
			ShowCompoundCard( compoundObj[ 1 ], 1, mSelectedCompoundCard ) ;
		else if( mSelectCardIndex == 2 )
			ShowCompoundCard( compoundObj[ 2 ], 2, mSelectedCompoundCard ) ;

		// Clearing the pick here lets the next opening of the picker start without replacing a
		// card.
		mSelectedCompoundCard = 0 ;
		
		/* Decide complsing money. */
		int      carGrade = GarageDataManager.GetCarGrade( ( short )compoundCardNoArray[ 0 ] ) ;
		// The cost depends only on the base card grade: 2000, 6000, 12000 or 20000 for grades 1 to
		// 4. Any other grade keeps the previous mCost.
		switch( carGrade )
		{
		case 1 :
			mCost = 2000 ;
			break ;
		case 2 :
			mCost = 6000 ;
			break ;
		case 3 :
			mCost = 12000 ;
			break ;
		case 4 :
			mCost = 20000 ;
			break ;
		default :
			break ;
		}
		
		UILabel      cardCountLabel = compoundViewObj[ 0 ].transform.Find( "Label-Cost" ).GetComponent<UILabel>() ;
		cardCountLabel.text = string.Format( "{0:n0}", mCost ) ;

		mIsEnableKey = true ;
	}
	
	/// <summary>
	/// Checks that a compound can start, then stages the animation and sends the request with the
	/// pick counts and the cost.
	/// </summary>
	public void StartCompound()
	{
		if( mIsEnableKey == false )
			return ;
		
		mIsEnableKey = false ;

		int      cardCount = 0 ;
		foreach( KeyValuePair<int, int> pair in mCompoundCardDic )
			cardCount += pair.Value ;

		// A total of 1 means only the base card is present, so a popup is shown and nothing is
		// sent.
		if( cardCount == 1 )
		{
			popupUIManager.OpenSinglePopup(
				Localization.Localize( "DESC_COMPOSE_NE_TITLE" ),
				Localization.Localize( "DESC_COMPOSE_NE_DESC" ),
				Localization.Localize( "OK" ), 1 );
			return ;
		}
		
		if( mCost > playerMgrInstance.GetPlayerCoin() )
		{
			popupUIManager.OpenSinglePopup(
				Localization.Localize( "POPUP_INSUFFICIENT_COIN_TITLE" ),
				Localization.Localize( "POPUP_INSUFFICIENT_COIN_DESC" ),
				Localization.Localize( "OK" ), 1 );
			return ;
		}
		
		// The animation cards are set up from the slots before the request goes out.
		SetCompoundProcess( cardCount ) ;

		garageDataManager.RequestCompound( mCompoundCardDic, mCost ) ;
	}
	
	/// <summary>
	/// Takes the result card number and resets all pick state so the next compound starts empty. It
	/// then switches to the result panel and starts the animation.
	/// </summary>
	public void ShowCompoundResult( short cardNo )
	{
		PartytrackPlugIn.SendEvent( Party.PartytrackData.Activity.FIRST_CAR_COMPOUND );
		
		mSelectedCompoundCard = 0 ;
		mSelectCardNo = 0 ;
		mCompoundCardDic.Clear() ;
		mSelectCardCountDic.Clear() ;
		mCost = 0 ;
		
		mCompoundResultCardNo = cardNo ;
		
		NGUITools.SetActive( panelCompound.gameObject, false ) ;
		
		NGUITools.SetActive( panelCompound.gameObject, false ) ;
		NGUITools.SetActive( panelCompoundResult.gameObject, true ) ;
		
		ShowCompoundEffect() ;
	}
	
	/// <summary>
	/// Resets the tweens and the white flash, then loads the base card and the incoming cards into
	/// their animation layout. A count of 2 uses layout 0 with one incoming card taken from
	/// whichever of slots 1 and 2 is filled. Any other count uses layout 1 with both slots.
	/// </summary>
	private void SetCompoundProcess( int count )
	{
		mCompoundEffectCount = count ;

		GameObject      originalCardItemBase = panelCompoundResult.gameObject.transform.Find( "Base-CardItem" ).gameObject ;
		TweenPosition   beginPosition = originalCardItemBase.gameObject.GetComponent<TweenPosition>() ;
		beginPosition.ResetToBeginning() ;
		
		UISprite   originalWhiteEffect = originalCardItemBase.transform.Find( "White-Effect" ).GetComponent<UISprite>() ;
		originalWhiteEffect.alpha = 0.0f ;

		SetCompoundCard( originalCardItemBase, compoundCardNoArray[ 0 ] ) ;
		if( count == 2 )
		{
			NGUITools.SetActive( objCompoundType[ 0 ], true ) ;
			NGUITools.SetActive( objCompoundType[ 1 ], false ) ;
			NGUITools.SetActive( objCompoundType[ 2 ], false ) ;
			NGUITools.SetActive( objCompoundType[ 3 ], false ) ;
			NGUITools.SetActive( objCompoundType[ 4 ], false ) ;

			GameObject      cardItemObj0 = objCompoundType[ 0 ].transform.Find( "CardItem0" ).gameObject ;
			beginPosition = cardItemObj0.GetComponent<TweenPosition>() ;
			beginPosition.ResetToBeginning() ;
			
			for( int i = 1 ; i < 3 ; i++ )
			{
				if( compoundCardNoArray[ i ] != 0 )
					SetCompoundCard( cardItemObj0, compoundCardNoArray[ i ] ) ;
			}
		}
		else
		{
			NGUITools.SetActive( objCompoundType[ 0 ], false ) ;
			NGUITools.SetActive( objCompoundType[ 1 ], true ) ;
			NGUITools.SetActive( objCompoundType[ 2 ], false ) ;
			NGUITools.SetActive( objCompoundType[ 3 ], false ) ;
			NGUITools.SetActive( objCompoundType[ 4 ], false ) ;
			
			GameObject      cardItemObj0 = objCompoundType[ 1 ].transform.Find( "CardItem0" ).gameObject ;
			GameObject      cardItemObj1 = objCompoundType[ 1 ].transform.Find( "CardItem1" ).gameObject ;
			beginPosition = cardItemObj0.GetComponent<TweenPosition>() ;
			beginPosition.ResetToBeginning() ;
			beginPosition = cardItemObj1.GetComponent<TweenPosition>() ;
			beginPosition.ResetToBeginning() ;
			
			SetCompoundCard( cardItemObj0, compoundCardNoArray[ 1 ] ) ;
			SetCompoundCard( cardItemObj1, compoundCardNoArray[ 2 ] ) ;
		}
	}
	
	/// <summary>
	/// Fills a card item with the car icon, its background sprite and its grade sprite. The icon is
	/// loaded by a coroutine, so it can appear after this method returns.
	/// </summary>
	private void SetCompoundCard( GameObject obj, int cardNo )
	{
		int      carGrade = GarageDataManager.GetCarGrade( ( short )cardNo ) ;
		UITexture      cardIconTexture = obj.transform.Find( "Texture_Icon" ).GetComponent<UITexture>() ;
		StartCoroutine( LoadCarIcon( cardIconTexture, cardNo.ToString() ) ) ;
		UISprite      cardTypeSprite = obj.transform.Find( "CardType" ).GetComponent<UISprite>() ;
		cardTypeSprite.spriteName = GarageDataManager.GetCardBGName( ( short )cardNo ) ;
		UISprite      gradeSprite = obj.transform.Find( "Grade" ).GetComponent<UISprite>() ;
		gradeSprite.spriteName = string.Format( "popup_c{0}", carGrade - 1 ) ;
	}
	
	/// <summary>
	/// Plays the forward movement tweens for the base card and the incoming cards that
	/// SetCompoundProcess reset. Nothing plays once the animation has been skipped.
	/// </summary>
	private void ShowCompoundEffect()
	{
		if( isCompoundEffectSkip == true )
			return ;

		GameObject      originalCardItemBase = panelCompoundResult.gameObject.transform.Find( "Base-CardItem" ).gameObject ;
		TweenPosition   beginPosition = originalCardItemBase.gameObject.GetComponent<TweenPosition>() ;
		beginPosition.Play( true ) ;

		if( mCompoundEffectCount == 2 )
		{
			GameObject      cardItemObj0 = objCompoundType[ 0 ].transform.Find( "CardItem0" ).gameObject ;
			beginPosition = cardItemObj0.GetComponent<TweenPosition>() ;
			beginPosition.Play( true ) ;
		}
		else if( mCompoundEffectCount == 3 )
		{
			GameObject      cardItemObj0 = objCompoundType[ 1 ].transform.Find( "CardItem0" ).gameObject ;
			GameObject      cardItemObj1 = objCompoundType[ 1 ].transform.Find( "CardItem1" ).gameObject ;
			beginPosition = cardItemObj0.GetComponent<TweenPosition>() ;
			beginPosition.Play( true ) ;
			beginPosition = cardItemObj1.GetComponent<TweenPosition>() ;
			beginPosition.Play( true ) ;
		}
	}
	
	/// <summary>
	/// Runs after the cards have moved. It hides the incoming cards and fades the white flash in
	/// over the base card. isAlphaEffectReverse is reset so the next alpha completion counts as the
	/// first half.
	/// </summary>
	public void ShowCompoundMoveEffectComplete()
	{
		if( isCompoundEffectSkip == true )
			return ;

		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.GET_CREW_CARD ) ;
		
		if( mCompoundEffectCount == 2 )
		{
			NGUITools.SetActive( objCompoundType[ 0 ], false ) ;
		}
		else if( mCompoundEffectCount == 3 )
		{
			NGUITools.SetActive( objCompoundType[ 1 ], false ) ;
		}
		
		GameObject      originalCardItemBase = panelCompoundResult.gameObject.transform.Find( "Base-CardItem" ).gameObject ;
		UISprite   whiteSprite = originalCardItemBase.transform.Find( "White-Effect" ).GetComponent<UISprite>() ;
		NGUITools.SetActive( whiteSprite.gameObject, true ) ;

		isAlphaEffectReverse = false ;
		
		WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.CAR_BUY_LAYSPR ) ;
		TweenAlpha   tweenAlpha = whiteSprite.gameObject.GetComponent<TweenAlpha>() ;
		tweenAlpha.Play( true ) ;
	}
	
	/// <summary>
	/// Runs at the end of each half of the flash. After the fade in, the base card is swapped for
	/// the result card while covered and the fade is played in reverse. After the fade out, it
	/// moves on to ShowCompoundEffectComplete.
	/// </summary>
	public void ShowCompoundAlphaEffectComplete()
	{
		GameObject      originalCardItemBase = panelCompoundResult.gameObject.transform.Find( "Base-CardItem" ).gameObject ;
		UISprite   whiteSprite = originalCardItemBase.transform.Find( "White-Effect" ).GetComponent<UISprite>() ;

		if( isCompoundEffectSkip == true )
			return ;

		if( isAlphaEffectReverse == false )
		{
			/* Change to result card. */
			SetCompoundCard( originalCardItemBase, mCompoundResultCardNo ) ;
			SetCompoundCarInfo( mCompoundResultCardNo ) ;
			
			isAlphaEffectReverse = true ;
			
			TweenAlpha   tweenAlpha = whiteSprite.gameObject.GetComponent<TweenAlpha>() ;
			tweenAlpha.PlayReverse() ;
		}
		else
		{
			// The alpha is set to 0 so no trace of the flash is left. The next step runs through
			// Invoke, not a direct call.
			whiteSprite.alpha = 0 ;
			Invoke( "ShowCompoundEffectComplete", 0.0f ) ;
		}
	}
	
	/// <summary>
	/// Fills the result info group (objCompoundType[2]) with the name, the acceleration type and
	/// the type icons. The acceleration type comes from the stat entry with key 1, so the car's
	/// level stat table must contain that key.
	/// </summary>
	private void SetCompoundCarInfo( short carNo )
	{		
		UISprite      carTypeIcon1 = objCompoundType[ 2 ].transform.Find( "Icon1" ).GetComponent<UISprite>() ;
		UISprite      carTypeIcon2 = objCompoundType[ 2 ].transform.Find( "Icon2" ).GetComponent<UISprite>() ;
		
		UILabel      nameLabel = objCompoundType[ 2 ].transform.Find( "Label-Name" ).GetComponent<UILabel>() ;
		nameLabel.text = Localization.Localize( GarageDataManager.GetCarName( carNo ) ) ;
		
		UILabel      accelTypeLabel = objCompoundType[ 2 ].transform.Find( "Label-AccelType" ).GetComponent<UILabel>() ;
		game_car_info      gameCarInfo = garageDataManager.GetGameCarInfo( carNo ) ;
		Dictionary<short, game_car_level_stat_info>      infoTable = gameCarInfo.GetLevelStatTableInfo().GetLevelStatTable() ;
		game_car_level_stat_info      levelStatInfo = infoTable[ ( short )1 ] ;
		SetAccelType( accelTypeLabel, levelStatInfo ) ;

		DrawCarTypeIcon( carTypeIcon1, carTypeIcon2, gameCarInfo ) ;
	}
	
	/// <summary>
	/// Shows up to two type icons. A null car shows the empty icon (-1) in both places, and a
	/// single-type car shows it in the second place.
	/// </summary>
	private void DrawCarTypeIcon( UISprite icon1, UISprite icon2, game_car_info carInfo )
	{
		if( carInfo == null )
		{
			icon1.spriteName = GarageDataManager.GetCarTypeIconSpriteName( -1 ) ;
			icon2.spriteName = GarageDataManager.GetCarTypeIconSpriteName( -1 ) ;
		}
		else
		{
			List<int>     carTypeList = GarageDataManager.GetCarTypeList( carInfo ) ;
			if( carTypeList.Count == 1 )
			{
				icon1.spriteName = GarageDataManager.GetCarTypeIconSpriteName( carTypeList[ 0 ] ) ;
				icon2.spriteName = GarageDataManager.GetCarTypeIconSpriteName( -1 ) ;
			}
			else
			{
				icon1.spriteName = GarageDataManager.GetCarTypeIconSpriteName( carTypeList[ 0 ] ) ;
				icon2.spriteName = GarageDataManager.GetCarTypeIconSpriteName( carTypeList[ 1 ] ) ;
			}
		}
	}
	
	/// <summary>
	/// Skips straight to the result. The flag makes every later animation callback return, so only
	/// the first skip acts. The base card is moved back to the origin and the flash is hidden. The
	/// result card, its info and the particle stage are then shown directly.
	/// </summary>
	public void SkipCompoundEffect()
	{
		if( isCompoundEffectSkip == true )
			return ;

		isCompoundEffectSkip = true ;

		WrtSoundEffect.UISoundEffectPlayer.StopClip( WrtSoundEffect.EffectName.GET_CREW_CARD ) ;
		WrtSoundEffect.UISoundEffectPlayer.StopClip( WrtSoundEffect.EffectName.GET_CREW_LIGHT ) ;
		
		NGUITools.SetActive( objCompoundType[ 0 ], false ) ;
		NGUITools.SetActive( objCompoundType[ 1 ], false ) ;

		GameObject      originalCardItemBase = panelCompoundResult.gameObject.transform.Find( "Base-CardItem" ).gameObject ;
		originalCardItemBase.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f ) ;
		
		UISprite   originalWhiteEffect = originalCardItemBase.transform.Find( "White-Effect" ).GetComponent<UISprite>() ;
		NGUITools.SetActive( originalWhiteEffect.gameObject, false ) ;
		originalWhiteEffect.alpha = 0.0f ;

		SetCompoundCard( originalCardItemBase, mCompoundResultCardNo ) ;
		SetCompoundCarInfo( mCompoundResultCardNo ) ;

		NGUITools.SetActive( objCompoundType[ 2 ], true ) ;
		OpenParticleEffect() ;
	}
	
	/// <summary>
	/// Sets the skip flag as well. A skip pressed after this does nothing, so the particle stage
	/// runs only once.
	/// </summary>
	public void ShowCompoundEffectComplete()
	{
		if( isCompoundEffectSkip == true )
			return ;
		
		isCompoundEffectSkip = true ;

		OpenParticleEffect() ;
	}
	
	/// <summary>
	/// A result with the same grade as the base card plays the star effect and shows the result
	/// info after 1.5 seconds. A grade up instead shows the grade-up animation on the effect camera
	/// and waits for its stopAnimation event.
	/// </summary>
	private void OpenParticleEffect()
	{
		int      originalCardCarGrade = GarageDataManager.GetCarGrade( ( short )compoundCardNoArray[ 0 ] ) ;
		int      compoundResultCardCarGrade = GarageDataManager.GetCarGrade( mCompoundResultCardNo ) ;
		bool     isGradeUp = false ;

		if( originalCardCarGrade != compoundResultCardCarGrade )
			isGradeUp = true ;
		
		if( isGradeUp == false )
		{
			NGUITools.SetActive( objCompoundType[ 3 ], true ) ;

			WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.STAR_DUST ) ;
			Invoke( "ShowCompoundResultInfo", 1.5f ) ;
		}
		else
		{
			// The handler is fetched and cached the first time. ShowCompoundResultInfo clears it
			// after use.
			if( compoundAniHandler == null )
				compoundAniHandler = compoundAnimation.GetComponent<GachaAnimationHandler>() ;
			compoundAniHandler.stopAnimation += ShowCompoundResultInfo ;
			
			compoundEffectCamera.depth = 1.0f ;
			
			NGUITools.SetActive( objCompoundType[ 4 ], true ) ;

			WrtSoundEffect.UISoundEffectPlayer.PlayClip( WrtSoundEffect.EffectName.CAR_BUY_LAYSPR ) ;
		}
	}
	
	/// <summary>
	/// Can be reached from the timed Invoke or from the animation event. It cancels the pending
	/// Invoke and removes the subscription so neither one can call it again. It then puts the
	/// effect camera back to depth -1 and shows the particles and the result info.
	/// </summary>
	public void ShowCompoundResultInfo()
	{
		CancelInvoke( "ShowCompoundResultInfo" ) ;
		
		if( compoundAniHandler != null )
			compoundAniHandler.stopAnimation -= ShowCompoundResultInfo ;
		
		compoundAniHandler = null ;
		
		compoundEffectCamera.depth = -1.0f ;
		
		NGUITools.SetActive( objCompoundType[ 4 ], false ) ;

		compoundParticleObj.gameObject.SetActive( true ) ;
		compoundParticleObj.Play() ;
		
		NGUITools.SetActive( objCompoundType[ 2 ], true ) ;
	}
	
	/// <summary>
	/// Closes the result screen. The skip flag is cleared for the next compound, and the result
	/// card becomes mSelectCardNo before the card list is reopened.
	/// </summary>
	public void CloseCompoundEffect()
	{
		CancelInvoke( "ShowCompoundResultInfo" ) ;
		
		isCompoundEffectSkip = false ;
		
		NGUITools.SetActive( objCompoundType[ 3 ], false ) ;
		compoundParticleObj.gameObject.SetActive( false ) ;
		
		mSelectCardNo = mCompoundResultCardNo ;
		mSelectCardCountDic.Clear() ;
		
		mCompoundResultCardNo = 0 ;
		
		NGUITools.SetActive( panelCompoundResult.gameObject, false ) ;

		mIsEnableKey = true ;

		OpenCardList( true ) ;
	}

	/// <summary>
	/// Leaves the compound menu without a result. It clears all picks and the cost, and releases
	/// the input lock.
	/// </summary>
	public void CloseCompoundMenu()
	{
		mSelectedCompoundCard = 0 ;
		mCompoundCardDic.Clear() ;
		mSelectCardCountDic.Clear() ;
		mCost = 0 ;

		NGUITools.SetActive( panelCompound.gameObject, false ) ;

		mIsEnableKey = true ;

		OpenCardList( false ) ;
	}
	
	/// <summary>
	/// Opens the card list for tuning the selected car. During the tuning tutorial it shows a dummy
	/// list once and starts the tutorial comment.
	/// </summary>
	public void OpenTuningCardList()
	{
		mSelectCardNo = 0 ;
		
		/* Tutorial event. */
		if( GarageDataManager.isStartTuningTutorial == true && mIsTutorialEnableKey == true )
		{
			OpenDummyCardList() ;
			mIsTutorialEnableKey = false ;
			
			mIsTutorialComplete = true ;
			ShowTutorialComment() ;
			return ;
		}
		/* Tutorial event end. */
		
		player_car_info      playerCarInfo = garageDataManager.GetPlayerCarInfo( mSelectCarNo ) ;
		
		int      currentAccelLevel = playerCarInfo.GetPropTable( ( short )CarInfo.Property.CAR_ACCEL ) ;
		int      currentHandleLevel = playerCarInfo.GetPropTable( ( short )CarInfo.Property.CAR_HANDLE ) ;
		int      carGrade = GarageDataManager.GetCarGrade( mSelectCarNo ) ;
		int      enableLimitUp = garageDataManager.GetCarEnableOverLimit( mSelectCarNo ) ;
		
		// Equal acceleration and handling levels block tuning. Grade 1 always shows message DESC2.
		// Other grades show DESC1 when GetCarEnableOverLimit returns 0 and DESC2 otherwise.
		if( carGrade == 1 )
		{
			if( currentAccelLevel == currentHandleLevel )
			{
				popupUIManager.OpenSinglePopup(
					Localization.Localize( "BTN_LABEL_TUNING" ),
					Localization.Localize( "POPUP_TUNING_MAXLEVEL_DISABLE_DESC2" ),
					Localization.Localize( "OK" ), 1 ) ;
				return ;
			}
		}
		else
		{
			if( currentAccelLevel == currentHandleLevel )
			{
				if( enableLimitUp == 0 )
				{
					popupUIManager.OpenSinglePopup(
						Localization.Localize( "BTN_LABEL_TUNING" ),
						Localization.Localize( "POPUP_TUNING_MAXLEVEL_DISABLE_DESC1" ),
						Localization.Localize( "OK" ), 1 ) ;
				}
				else
				{
					popupUIManager.OpenSinglePopup(
						Localization.Localize( "BTN_LABEL_TUNING" ),
						Localization.Localize( "POPUP_TUNING_MAXLEVEL_DISABLE_DESC2" ),
						Localization.Localize( "OK" ), 1 ) ;
				}
				return ;
			}
		}

		mGarageState = GarageState.STATE_GARAGE_TUNING_DETAIL ;
		
		NGUITools.SetActive( panelTuning.gameObject, false ) ;
		NGUITools.SetActive( panelBottom.gameObject, false ) ;
		NGUITools.SetActive( panelCardList.gameObject, true ) ;
		
		NGUITools.SetActive( uiHaveCard, false ) ;
		NGUITools.SetActive( uiTuningCardInfo, true ) ;
		
		// The tuning cost label shows mCost as it is, even if no cards have been chosen yet.
		labelCardListPlayerCoin.text = string.Format( "{0:n0}", playerMgrInstance.GetPlayerCoin() ) ;
		
		labelTuningDetailCost.text = string.Format( "{0:n0}", mCost ) ;
		
		List<short>      cardList = garageDataManager.GetPlayerCardList( cardFilterList, cardSpecList ) ;

		playerCardScrollList.scrollListComplete += CardScrollListComplete ;
		playerCardScrollList.ShowCardScrollList( cardList, mSelectCardCountDic ) ;
		
		// The eight selection places are cleared and then rebuilt from mSelectCardCountDic. An
		// entry with value 2 calls ShowSelectTuningCardList twice for its card number.
		for( int i = 0 ; i < 8 ; i++ )
			NGUITools.SetActive( selectDetailCardList[ i ], false ) ;
		
		foreach( KeyValuePair<int, int> pair in mSelectCardCountDic )
		{
			for( int i = 0 ; i < pair.Value ; i++ )
				ShowSelectTuningCardList( pair.Key ) ;
		}
	}
}
