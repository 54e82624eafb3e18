/*
 * Builds NGUI ranking rows under the grid this component sits on, from a dictionary of rank
 * records. Each Show coroutine first clears old rows through RemoveScrollList. It then positions
 * the parent scroll view and the grid using the scale of the "Panel-Popup" object, and
 * instantiates the Item prefab once per record to fill its labels, sprites and textures. Flag and
 * car textures come from asset bundles through coroutines that each row waits for, so rows are
 * built one at a time. Created rows are tracked in mScrollList so the next build can destroy them.
 * The world list fires onListReady at the end, while the player list instead centers on the local
 * player's row.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Common;

public class WorldRankingScrollList : MonoBehaviour {

	public delegate void OnListReady();
	/// <summary>
	/// Raised at the end of ShowWorldRankingScrollList and then cleared, so a handler runs for the
	/// next finished world list only and must be added again for later builds.
	/// </summary>
	public event OnListReady onListReady;
	
	/// <summary>
	/// Row prefab; each row looks up child objects by name, such as CarInfo, ForNormal, ForTop123,
	/// Label-Time and Texture-Flag, and reads a component from each one directly, so every one of
	/// those children must exist.
	/// </summary>
	public GameObject Item; 
	/// <summary>
	/// Rows created by the Show methods; the list is created lazily by InitInstance and emptied by
	/// RemoveScrollList.
	/// </summary>
	private List< GameObject > mScrollList;
	
	/// <summary>
	/// Copies of the Panel-Popup local scale, refreshed at the start of each Show call and used to
	/// scale offsets, the clip size and the grid.
	/// </summary>
	private float ratioScaleX;
	private float ratioScaleY;

	public WorldRankingScrollList(){
	}

	/// <summary>
	/// Creates the row list only the first time, so repeated calls keep the rows already tracked.
	/// </summary>
	public void InitInstance(){
		if( mScrollList == null ){ mScrollList = new List<GameObject>();}
	}

	/// <summary>
	/// Coroutine, to be run with StartCoroutine because it yields while each row's flag and car
	/// icon load. The keys of rankDic are not read; rows are created in the dictionary's
	/// enumeration order before UIGrid.Reposition lays them out.
	/// </summary>
	public IEnumerator ShowWorldRankingScrollList( Dictionary< int, tellalix.protocol.player_world_rank_info > rankDic  ){
		InitInstance();
		// Clearing before the new layout makes a second call replace the rows instead of adding to
		// them.
		RemoveScrollList();

		// For example, a popup scale of 0.8 gives posX 6.4 and a clip region of 960 by 188.8
		// below, while posY stays 57 because it is not scaled.
		ratioScaleX  = (float) (GameObject.Find("Panel-Popup").gameObject.transform.localScale.x);
		ratioScaleY  = (float) (GameObject.Find("Panel-Popup").gameObject.transform.localScale.y);

		// Scroll View => GrayBox 좌표계 재설정
		float posX = 8 * ratioScaleX;
		float posY = 57 * 1;
		this.transform.parent.localPosition = new Vector3( posX, posY, 0.0f );			// Scroll View 재설정
		UIPanel panel = this.transform.parent.GetComponent<UIPanel>();
		// baseClipRegion is center x, center y, width and height, so the visible area grows with
		// the popup scale.
		panel.baseClipRegion = new Vector4(0, 21, 1200*ratioScaleX, 236*ratioScaleY);
		
		// Grid 좌표, 크기 재설정
		this.transform.localScale = new Vector3( ratioScaleX, ratioScaleY, 0 );
		this.transform.localPosition = new Vector3( 21*ratioScaleX, 97*ratioScaleY, 0.0f );	// Grid 재설정
		
		int cnt = 0;
		UITexture flagIcon;
		
		foreach( KeyValuePair<int, tellalix.protocol.player_world_rank_info> pair in rankDic ) {
            // The row is parented after instantiation; resetting localScale to 1 makes it take the
            // grid's ratio scale rather than keep the compensating scale from reparenting.
            GameObject obj = Instantiate( Item, new Vector3(0,0,0), Quaternion.identity ) as GameObject;
            obj.transform.parent = this.transform;
            obj.transform.localScale = new Vector3(1,1,1);

            tellalix.protocol.player_world_rank_info info = pair.Value;

			GameObject carInfo	 			= obj.transform.Find("CarInfo").gameObject;			
			UISprite background1 			= obj.transform.Find("Background1").GetComponent<UISprite>();
			UISprite background2 			= obj.transform.Find("Background2").GetComponent<UISprite>();	
			UILabel labelNickName			= obj.transform.Find("Label-NickName").GetComponent<UILabel>();

			labelNickName.text = info.GetTextTable( 403 );

			uint high = (uint)info.GetPropTable( 213 );
			uint low = (uint)info.GetPropTable( 212 );
			// Each property value is cast to uint before widening, so it fills exactly 32 bits
			// without sign extension. High 1 and low 5 give 4294967301, and low -1 becomes
			// 4294967295 instead of setting all the upper bits.
			long player_no = ( ((long)high << 32) | (long)low );

			GameObject goForNormal			= obj.transform.Find("ForNormal").gameObject;
			GameObject goForTop123			= obj.transform.Find("ForTop123").gameObject;
			UILabel labelRankNormal			= goForNormal.transform.Find("Label_rank_normal").GetComponent<UILabel>();
			UILabel labelRankNormalTh		= goForNormal.transform.Find("Label_th").GetComponent<UILabel>();			
			UILabel labelRankingTop123		= goForTop123.transform.Find("Label-Ranking_top123").GetComponent<UILabel>();
			UILabel labelRankingTop123Th	= goForTop123.transform.Find("Label_th").GetComponent<UILabel>();
			UISprite spriteTopTrophy		= goForTop123.transform.Find( "Sprite_top_trophy" ).GetComponent<UISprite>();
			UILabel labelTime				= obj.transform.Find("Label-Time").GetComponent<UILabel>();

			int playerRank	= info.GetPropTable( 435 );
			int raceTime	= info.GetPropTable( 361 );

			// Ranks below 4 use the trophy layout; the switch sets the sprite and suffix only for
			// 1, 2 and 3.
			if( playerRank < 4 ) {
				labelRankingTop123.text = string.Format("{0:n0}", playerRank );

				switch( playerRank ) {
				case 1:
					spriteTopTrophy.spriteName = "lque_record_list_1st";
					labelRankingTop123Th.text  = "ST";
					break;
				case 2:
					spriteTopTrophy.spriteName = "lque_record_list_2nd";
					labelRankingTop123Th.text  = "ND";
					break;
				case 3:
					spriteTopTrophy.spriteName = "lque_record_list_3rd";
					labelRankingTop123Th.text  = "RD";					
					break;
				}

				goForTop123.SetActive(true);
				goForNormal.SetActive(false);
			} else {
				labelRankNormal.text = string.Format("{0:n0}", playerRank );
				
				Vector3 pos = labelRankNormalTh.transform.localPosition;
				
				// Rough width of the rank text, used to place the suffix just right of it. Rank 57
				// gives width 48, so the suffix sits 24 + 5 units right of the rank label; ranks
				// above 5000 leave the width at 0.
				int width = 0;
				if( playerRank < 10 ) {
					width = 24;
				} else if( 10 <= playerRank && playerRank < 100  ) {
					width = 24*2;
				} else if( 100 <= playerRank && playerRank < 1000  ) {
					width = 24*4;
				} else if( 1000 <= playerRank && playerRank <= 5000  ) {
					width = 24*8;
				}			
				
				pos.x = width/2 + labelRankNormal.transform.localPosition.x+5; 
				labelRankNormalTh.transform.localPosition = pos;				
				
				goForTop123.SetActive(false);
				goForNormal.SetActive(true);
			}
				
			labelTime.text = Common.Util.RaceTimeToString( raceTime );
			
			// 국가코드
			string countryCode              = info.GetTextTable( 356 );
			UILabel labelCountry 			= obj.transform.Find("Label_country").GetComponent<UILabel>();
			labelCountry.text = countryCode;			
			
			// 국기 출력
			flagIcon = obj.transform.Find("Texture-Flag").GetComponent<UITexture>();
			
			// The load is awaited before the loop moves on, so a callback that runs during that
			// wait writes to this row. flagIcon is declared outside the loop, so a callback
			// running later would see the next row's texture instead.
			yield return StartCoroutine(
				AssetBundleManager.instance.LoadTexture( "NationalFlag", countryCode, (Texture2D texture) => {
					// Each load creates a new Material with this shader for the row's texture.
					flagIcon.material = new Material (Shader.Find ("Unlit/Transparent Colored"));
					flagIcon.mainTexture = texture as Texture;
				})
			);			
			
			// Only the local player's row, matched by its 64-bit number against
			// AuthConnector.playerID, shows Background2; every other row shows Background1.
			if( player_no == AuthConnector.playerID ) {
				NGUITools.SetActive( background1.gameObject, false );
				NGUITools.SetActive( background2.gameObject, true );
			} else {
				NGUITools.SetActive( background1.gameObject, true );
				NGUITools.SetActive( background2.gameObject, false );	
			}
		
			UITexture carIcon = carInfo.transform.Find("Texture-CarIcon").GetComponent<UITexture>();
			
			int carNo = info.GetPropTable( 303 );
			// Integer division by 1000 gives the grade, so car 3012 gives grade 3 and only Type3
			// below stays active; grades outside 1 to 5 hide all five icons.
			int carGrade = carNo / 1000;			
			string carIconFilePath	= string.Format( "parts_car_{0}", carNo );			
			
			// A car number of 0 skips the icon load and leaves the prefab's texture; its grade is
			// 0, so the loop below hides every Type icon.
			if( carNo != 0 ) {
				yield return StartCoroutine( LoadPartsIcon( carIcon, carIconFilePath ) );
			}
			
			for( int i = 0; i < 5; ++i ) {
				string key = string.Format( "Type{0}", (i+1)  );
				UISprite carGradeIcon = carInfo.transform.Find( key ).GetComponent<UISprite>();
				
				if( carGrade == (i+1) ) {
					NGUITools.SetActive( carGradeIcon.gameObject, true );
				} else {
					NGUITools.SetActive( carGradeIcon.gameObject, false );
				}
			}
			
			int carLv						= info.GetPropTable( 324 );
			UILabel labelCarLvl 			= carInfo.transform.Find("Label-Lv").GetComponent<UILabel>();
			labelCarLvl.text				= string.Format( "{0}", carLv );
			
			// A level of 0 hides the label, though its text is still set above.
			if( carLv == 0 ) {
				labelCarLvl.gameObject.SetActive(false);
			}

			CarDetailInfoScrollItemTrigger carTrigger = obj.GetComponent<CarDetailInfoScrollItemTrigger>();
			// The trigger gets both values narrowed to short.
			carTrigger.carLv = (short)carLv;
			carTrigger.carNo = (short)carNo;

			// Tracked so that RemoveScrollList destroys this row on the next build.
			mScrollList.Add( obj );
        	++cnt;
		}

		// Grid Reposition 지정
		this.GetComponent<UIGrid>().Reposition();
		
		// 3개 미만으로 꽉 차지 않으면 스크롤 금지
		if( cnt < 3 ) {
			// With fewer than three rows, for example two or none, scrolling is turned off.
			this.transform.parent.gameObject.GetComponent<UIScrollView>().enabled = false;
		} else {
			this.transform.parent.gameObject.GetComponent<UIScrollView>().enabled = true;
		}
		
		if( onListReady != null ) {
			onListReady();
			onListReady = null;
		}
    }

	/// <summary>
	/// Builds rows the same way as ShowWorldRankingScrollList but uses a different scroll view
	/// offset and clip and raises no onListReady. As a final step it scrolls to the local player's
	/// row.
	/// </summary>
	public IEnumerator ShowPlayerRankingScrollList( Dictionary< int, tellalix.protocol.player_world_rank_info> rankDic ) {
		InitInstance();
		RemoveScrollList();

		GameObject targetObj = null;
		int targetObjRank = 0;

		ratioScaleX  = (float) (GameObject.Find("Panel-Popup").gameObject.transform.localScale.x);
		ratioScaleY  = (float) (GameObject.Find("Panel-Popup").gameObject.transform.localScale.y);

		// Scroll View => GrayBox 좌표계 재설정
		float posX = 32 * ratioScaleX;
		// The vertical offset is fixed rather than scaled, unlike posX.
		float posY = -220.0f; 
		this.transform.parent.localPosition = new Vector3( posX, posY, 0.0f );			// Scroll View 재설정
		UIPanel panel = this.transform.parent.GetComponent<UIPanel>();
		panel.baseClipRegion = new Vector4( 0, -18, 1200*ratioScaleX, 236*ratioScaleY );
		
		// Grid 좌표, 크기 재설정
		this.transform.localScale = new Vector3( ratioScaleX, ratioScaleY, 0 );
		this.transform.localPosition = new Vector3( (0)*ratioScaleX, 60.24f*ratioScaleY, 0.0f );	// Grid 재설정
		
		int cnt = 0;
		UITexture flagIcon;

		foreach( KeyValuePair<int, tellalix.protocol.player_world_rank_info> pair in rankDic ) {
            GameObject obj = Instantiate( Item, new Vector3(0,0,0), Quaternion.identity ) as GameObject;
            obj.transform.parent = this.transform;
            obj.transform.localScale = new Vector3(1,1,1);

            tellalix.protocol.player_world_rank_info info = pair.Value;
			
			GameObject carInfo	 			= obj.transform.Find("CarInfo").gameObject;			
			UISprite background1 			= obj.transform.Find("Background1").GetComponent<UISprite>();
			UISprite background2 			= obj.transform.Find("Background2").GetComponent<UISprite>();	
			UILabel labelNickName			= obj.transform.Find("Label-NickName").GetComponent<UILabel>();

			labelNickName.text = info.GetTextTable( 403 );

			uint high = (uint)info.GetPropTable( 213 );
			uint low = (uint)info.GetPropTable( 212 );
			long player_no = ( ((long)high << 32) | (long)low );				
				
			GameObject goForNormal			= obj.transform.Find("ForNormal").gameObject;
			GameObject goForTop123			= obj.transform.Find("ForTop123").gameObject;
			UILabel labelRankNormal			= goForNormal.transform.Find("Label_rank_normal").GetComponent<UILabel>();
			UILabel labelRankNormalTh		= goForNormal.transform.Find("Label_th").GetComponent<UILabel>();			
			UILabel labelRankingTop123		= goForTop123.transform.Find("Label-Ranking_top123").GetComponent<UILabel>();
			UILabel labelRankingTop123Th	= goForTop123.transform.Find("Label_th").GetComponent<UILabel>();
			UISprite spriteTopTrophy		= goForTop123.transform.Find( "Sprite_top_trophy" ).GetComponent<UISprite>();
			UILabel labelTime				= obj.transform.Find("Label-Time").GetComponent<UILabel>();

			int playerRank	= info.GetPropTable( 435 );
			int raceTime	= info.GetPropTable( 361 );
				
			if( playerRank < 4 ) {
				labelRankingTop123.text = string.Format("{0:n0}", playerRank );

				switch( playerRank ) {
				case 1:
					spriteTopTrophy.spriteName = "lque_record_list_1st";
					labelRankingTop123Th.text  = "ST";
					break;
				case 2:
					spriteTopTrophy.spriteName = "lque_record_list_2nd";
					labelRankingTop123Th.text  = "ND";
					break;
				case 3:
					spriteTopTrophy.spriteName = "lque_record_list_3rd";
					labelRankingTop123Th.text  = "RD";					
					break;
				}

				goForTop123.SetActive(true);
				goForNormal.SetActive(false);
			} else {
				labelRankNormal.text = string.Format("{0:n0}", playerRank );
				
				Vector3 pos = labelRankNormalTh.transform.localPosition;
				
				int width = 0;
				if( playerRank < 10 ) {
					width = 24;
				} else if( 10 <= playerRank && playerRank < 100  ) {
					width = 24*2;
				} else if( 100 <= playerRank && playerRank < 1000  ) {
					width = 24*4;
				} else if( 1000 <= playerRank && playerRank <= 5000  ) {
					width = 24*8;
				}			
				
				
				pos.x = width/2 + labelRankNormal.transform.localPosition.x+5; 
				labelRankNormalTh.transform.localPosition = pos;				
				
				goForTop123.SetActive(false);
				goForNormal.SetActive(true);
			}
				
			labelTime.text = Common.Util.RaceTimeToString( raceTime );
			
			// 국가코드
			string countryCode              = info.GetTextTable( 356 );
			UILabel labelCountry 			= obj.transform.Find("Label_country").GetComponent<UILabel>();
			labelCountry.text = countryCode;			
			
			// 국기 출력
			flagIcon = obj.transform.Find("Texture-Flag").GetComponent<UITexture>();
			
			yield return StartCoroutine(
				AssetBundleManager.instance.LoadTexture( "NationalFlag", countryCode, (Texture2D texture) => {
					flagIcon.material = new Material (Shader.Find ("Unlit/Transparent Colored"));
					flagIcon.mainTexture = texture as Texture;
				})
			);				
				
			if( player_no == AuthConnector.playerID ) {
				// Keeps the last row whose player number matches, for centering after layout.
				targetObj = obj;				
				targetObjRank = playerRank;
				NGUITools.SetActive( background1.gameObject, false );
				NGUITools.SetActive( background2.gameObject, true );
			} else {
				NGUITools.SetActive( background1.gameObject, true );
				NGUITools.SetActive( background2.gameObject, false );	
			}
			
			UITexture carIcon = carInfo.transform.Find("Texture-CarIcon").GetComponent<UITexture>();
			
			int carNo = info.GetPropTable( 303 );
			int carGrade = carNo / 1000;			
			string carIconFilePath	= string.Format( "parts_car_{0}", carNo );			
			
			if( carNo != 0 ) {
				yield return StartCoroutine( LoadPartsIcon( carIcon, carIconFilePath ) );
			}
			
			for( int i = 0; i < 5; ++i ) {
				string key = string.Format( "Type{0}", (i+1)  );
				UISprite carGradeIcon = carInfo.transform.Find( key ).GetComponent<UISprite>();
				
				if( carGrade == (i+1) ) {
					NGUITools.SetActive( carGradeIcon.gameObject, true );
				} else {
					NGUITools.SetActive( carGradeIcon.gameObject, false );
				}
			}
			
			int carLv						= info.GetPropTable( 324 );
			UILabel labelCarLvl 			= carInfo.transform.Find("Label-Lv").GetComponent<UILabel>();
			labelCarLvl.text				= string.Format( "{0}", carLv );
			
			if( carLv == 0 ) {
				labelCarLvl.gameObject.SetActive(false);
			}
			
			CarDetailInfoScrollItemTrigger carTrigger = obj.GetComponent<CarDetailInfoScrollItemTrigger>();
			carTrigger.carLv = (short)carLv;
			carTrigger.carNo = (short)carNo;
			
			mScrollList.Add( obj );
			++cnt;
		}

		// 아이템을 Center로 이동시킨
		UICenterOnChild center = this.GetComponent<UICenterOnChild>();
		
		// Grid Reposition 지정
		this.GetComponent<UIGrid>().Reposition();
		
		// 플레이어 아이템이 중간에서 시작하도록 함
		if( targetObj != null && targetObjRank != 1 ) {			
			// Centering runs after Reposition, so it uses the row's final grid position; a rank-1
			// player is left at the top where ResetPosition put the list.
			center.CenterOn(targetObj.transform);			
		}
		
		// 로딩후 스크롤이 움직이지 않도록 CenterOnChild 기능 Off
		center.enabled = false;
		
		// 3개 미만으로 꽉 차지 않으면 스크롤 금지
		if( cnt < 3 ) {
			this.transform.parent.gameObject.GetComponent<UIScrollView>().enabled = false;
		} else {
			this.transform.parent.gameObject.GetComponent<UIScrollView>().enabled = true;
		}
    }

	/// <summary>
	/// Loads a car icon from the "PartsCar" bundle into the given texture. The null check skips the
	/// assignment if the texture is gone by the time the callback runs, since Unity's null
	/// comparison also treats destroyed objects as null.
	/// </summary>
	private IEnumerator LoadPartsIcon( UITexture carTexture, string fileName ) {
		yield return StartCoroutine(
			AssetBundleManager.instance.LoadTexture( "PartsCar", fileName, (Texture2D texture) => {
				if( carTexture != null ) {
					carTexture.material = new Material (Shader.Find ("Unlit/Transparent Colored"));
					carTexture.mainTexture = texture as Texture;
				}
			})
		);
	}

	/// <summary>
	/// Destroys every tracked row through NGUITools.Destroy and empties the list, then moves the
	/// parent scroll view back to its start; before InitInstance has run, only the reset happens.
	/// The parent must carry a UIScrollView, because the lookup result is used directly.
	/// </summary>
	public void RemoveScrollList(){
		if( mScrollList != null ){
			foreach( GameObject item in mScrollList ){
				NGUITools.Destroy(item);
			}
			mScrollList.Clear();
		}
		
		UIScrollView panel = this.transform.parent.GetComponent<UIScrollView>();
		panel.ResetPosition();
	}
}
