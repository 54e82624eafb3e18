/*
 * Wraps the gacha, car build, over-limit and coin-shop server calls behind one lazily created
 * shared instance. Each Request method fills a request info with numbered properties, attaches the
 * player's money info where the call needs it, and sends it through a NetSender whose callback
 * passes the answer to a matching handler. A handler treats result 1 as success, copies the
 * answer's money, level, car and card tables into DataManager, then raises the matching success
 * event; other codes go to errorResult or to the caller's OnComplete. The coin-shop table is kept
 * here between calls, and StartOverLimiteCar leaves mIsUniqueCard set for its answer handler to
 * report.
 */
using UnityEngine;
using System.Collections.Generic;
using tellalix.protocol;
public class GachaDataManager
{
	private DataManager dataMan;
	
	private static GachaDataManager m_instance = null;

	public delegate void GachaListSuccess ();
	public delegate void GachaResultSuccess (int result, int cardNo, int luckyPoint);
	public delegate void BuildCardSuccess ();
	public delegate void OverLimitResultSuccess (bool isUseUniqueCard);
	public delegate void ErrorResult (int errorCode);

	public event GachaListSuccess gachaListSuccess;
	public event GachaResultSuccess gachaResultSuccess;
	public event BuildCardSuccess buildCardSuccess;
	public event OverLimitResultSuccess overLimitResultSuccess;
	public event ErrorResult errorResult;

	/// <summary>
	/// Set by StartOverLimiteCar and read back by OverLimitCarResultHandler, so it always reflects
	/// the most recent over-limit request sent.
	/// </summary>
	private bool mIsUniqueCard;
	/// <summary>
	/// Max level read from property 325 of the car just before an over-limit request is sent, so it
	/// still holds the value from before the request after the answer refreshes the car tables.
	/// </summary>
	public int oldCarMaxLevel = 0;

	public GachaDataManager ()
	{
		// Captures DataManager.instance once, when the first use of instance builds this object,
		// so DataManager's instance must already be available by then.
		dataMan = DataManager.instance;
	}
	     
	//instance
	public static GachaDataManager instance 
	{    
		get 
		{
			// Created on first access and reused afterwards; nothing here ever resets it.
			if (m_instance == null) {
				m_instance = new GachaDataManager();
			}         
       		return m_instance;     
       	}
 	} 

	public void RequestGachaList () {
		game_request_info request_info  = new game_request_info();
		NetSender< gc_ls_game_gacha_table_req, gc_ls_game_gacha_table_ans > sender 
		= new NetSender< gc_ls_game_gacha_table_req, gc_ls_game_gacha_table_ans >();
		sender.GetReq().SetRequestInfo(request_info);
		sender.Send((gc_ls_game_gacha_table_ans answer) => {GachaListHandler( answer);});
	}
	/// <summary>
	/// Returns the cars in carNoArray whose grade appears in filterList and whose brand matches
	/// brandIndex (4 requires brand 2, 3 requires brand 3, any other index skips the brand check).
	/// A car must also have at least one of the spec flags named in specList. An empty filterList
	/// returns an empty list at once, and an empty specList adds nothing.
	/// </summary>
	public List<short> GetCarList(short[] carNoArray, List<int> filterList, List<int> specList, int brandIndex) {
		
		List<short> availableList = new List<short>();
		int filterBrandCheck = 0;
		if (brandIndex == 4) {
			filterBrandCheck = 2;
		} else if (brandIndex == 3) {
			filterBrandCheck = 3;
		}
		foreach(short carNo in carNoArray) {
			int carGrade = GarageDataManager.GetCarGrade(carNo);
			
			if (filterList.Count == 0) return availableList;
			if (filterBrandCheck == 0 || filterBrandCheck == GarageDataManager.GetCarBrand(carNo)) {
				foreach(int filterGrade in filterList) {
					if (filterGrade == carGrade) { 
						
						game_car_info gameCarInfo = GarageDataManager.instance.GetGameCarInfo(carNo);
						// Spec numbers 1 to 4 select property keys 472 to 475; the first selected
						// key equal to 1 adds the car and stops the spec loop, e.g. specList {3,1}
						// on a car with only key 472 set checks 474, then 472, and adds the car
						// once.
						foreach(int specNo in specList) {
							if (specNo == 1) {
								if (gameCarInfo.GetPropTable(472) == 1 ) {
									availableList.Add(carNo);
									break;
								} 
							} else if (specNo == 2) {
								if (gameCarInfo.GetPropTable(473) == 1 ) {
									availableList.Add(carNo);
									break;
								} 
							} else if (specNo == 3) {
								if (gameCarInfo.GetPropTable(474) == 1 ) {
									availableList.Add(carNo);
									break;
								} 
							} else if (specNo == 4) {
								if (gameCarInfo.GetPropTable(475) == 1 ) {
									availableList.Add(carNo);
									break;
								} 
							}
						}
					}
				}
			}
		}
		return availableList;
	}
	public void GachaListHandler(gc_ls_game_gacha_table_ans ans) {
		
		// The gacha table is stored before gachaListSuccess fires, so listeners read the new
		// table.
		int result = ans.GetResult ();
		if(result == 1){
			dataMan.UpdateGachaList(ans.GetGachaTableInfo().GetGachaTable());
			gachaListSuccess();
		}
		else {
			errorResult(result);
		}
	}	
	//가챠 구매 요청
	public void RequestStartGacha (int gachaNo, int gachaPoolNo) {
		// The gacha number and pool number travel as properties 161 and 219 of the request info.
		player_request_info request_info  = new player_request_info();
		request_info.SetPropTable(161, gachaNo);
		request_info.SetPropTable(219, gachaPoolNo);
		NetSender< gc_ls_player_gacha_run_req, gc_ls_player_gacha_run_ans > sender 
		= new NetSender< gc_ls_player_gacha_run_req, gc_ls_player_gacha_run_ans >();
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		sender.GetReq().SetRequestInfo(request_info);
		sender.Send((gc_ls_player_gacha_run_ans answer) => {GachaResultHandler( answer);});
	}
	//가챠구매 결과
	public void GachaResultHandler(gc_ls_player_gacha_run_ans ans) {
		int result = ans.GetResult ();
		if(result == 1){
			// A positive value under key 15235 is forwarded to GoogleAchieveManager; zero or less
			// sends nothing.
			int achievement = ans.GetAnswerInfo().GetPropTable(15235);
			if(achievement > 0) {GoogleAchieveManager.SendAchievement(achievement);}
			int cardNo = ans.GetAnswerInfo().GetPropTable(302);
			int luckyPoint = ans.GetAnswerInfo().GetPropTable(747);
			dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
			dataMan.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());
			gachaResultSuccess(result, cardNo, luckyPoint);
		}  else if (result == 23401 || result == 23402) {
           	int cardNo = ans.GetAnswerInfo().GetPropTable(302);
			int luckyPoint = ans.GetAnswerInfo().GetPropTable(747);
			dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
			gachaResultSuccess(result, cardNo, luckyPoint);
        } 
		else {
			errorResult(result);
		}
	}
	//제작 요청
	public void RequestBuildCard (int cardNo) {
		player_request_info request_info  = new player_request_info();
		NetSender< gc_ls_player_car_make_req, gc_ls_player_car_make_ans > sender 
		= new NetSender< gc_ls_player_car_make_req, gc_ls_player_car_make_ans >();
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		// The card to build goes under key 652, the same key StartOverLimiteCar uses for the card
		// it spends.
		request_info.SetPropTable(652, cardNo);
		sender.GetReq().SetRequestInfo(request_info);
		sender.Send((gc_ls_player_car_make_ans answer) => {CarBuildResult(answer);});
	}
	//제작 결과
	public void CarBuildResult(gc_ls_player_car_make_ans ans) {
		int result = ans.GetResult ();
		if(result == 1){
			DataManager.instance.tutorial = ans.GetAnswerInfo().GetPropTable(761);
			dataMan.UpdatePlayerLevelInfo(ans.GetLevelInfo().GetPropTable());
			dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
			dataMan.UpdatePlayerCarInfoDic(ans.GetCarTableInfo().GetCarTable());
			// Clearing first drops any card the answer's table does not resend; the car dictionary
			// is not cleared in this handler.
			dataMan.playerCardDictionary.Clear();
			dataMan.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());
			buildCardSuccess();
		}
		else {
			errorResult(result);
		}
	}
	//리밋한계 초과
	public void StartOverLimiteCar(short carNo, int cost, bool isJokerCard, bool isUniqueCard) {
		player_car_info carInfo = GarageDataManager.instance.GetPlayerCarInfo(carNo);
		oldCarMaxLevel = carInfo.GetPropTable(325);
		
		// Integer division keeps all but the last digit, so for car 1234 the check compares with
		// 1232; a car number ending in 2, or an explicit isUniqueCard, marks the request as
		// unique.
		if (carNo == (short)(carNo / 10 * 10 + 2) || isUniqueCard) {
			mIsUniqueCard = true;
		} else {
			mIsUniqueCard = false;
		}
		int  carGrade = GarageDataManager.GetCarGrade(carNo);
						
		player_request_info request_info  = new player_request_info();
		request_info.SetPropTable(366, cost);
        request_info.SetPropTable(303,(int)carNo);
		// The card spent is chosen in the order joker, unique, normal: the joker card for the
		// car's grade, else the number ending in 2, else the number ending in 1 (car 1234 gives
		// 1232 or 1231).
		if (isJokerCard) {
			short jokerCardNo = GarageDataManager.instance.GetJokerCardNo(carGrade);
			request_info.SetPropTable(652, (int)jokerCardNo);
		} else if (isUniqueCard) {
			short uniqueCarNo = (short)(carNo / 10 * 10 + 2);
			request_info.SetPropTable(652, (int)uniqueCarNo);
		}
		else {
			short normalCarNo = (short)(carNo / 10 * 10 + 1);
			request_info.SetPropTable(652, (int)normalCarNo);
		}

		NetSender< gc_ls_player_car_limit_req, gc_ls_player_car_limit_ans > sender 
		= new NetSender< gc_ls_player_car_limit_req, gc_ls_player_car_limit_ans >();
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		sender.GetReq().SetRequestInfo(request_info);
		sender.Send((gc_ls_player_car_limit_ans answer) => {OverLimitCarResultHandler(answer);});
	}	
	
	//리밋한계 초과
	public void OverLimitCarResultHandler(gc_ls_player_car_limit_ans ans) {
		int result = ans.GetResult ();
		if(result == 1){		
			int achievement = ans.GetAnswerInfo().GetPropTable(15235);
			if(achievement > 0) {GoogleAchieveManager.SendAchievement(achievement);}
			dataMan.UpdatePlayerLevelInfo(ans.GetLevelInfo().GetPropTable());
 			dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
			// Both the car and the card dictionaries are cleared before refilling, so they end up
			// holding only what the answer's tables supply.
			dataMan.playerCarDictionary.Clear();
			dataMan.UpdatePlayerCarInfoDic(ans.GetCarTableInfo().GetCarTable());
			dataMan.playerCardDictionary.Clear();
			dataMan.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());
			// Reports the uniqueness stored when the request was sent, not a value taken from the
			// answer.
			overLimitResultSuccess(mIsUniqueCard);
		}
		else {
			errorResult(result);
		}
	}
	
		// Coin Shop Info Dic
	private Dictionary <short, player_card_coin_shop_info > mCoinShopInfoDic;
	/// <summary>
	/// Static, so the flag computed by CheckCoinShopNewIcon can be read without this instance.
	/// </summary>
	public static bool isNewCoinShop = false;
	public Dictionary <short, player_card_coin_shop_info > coinShopInfoDic
	{
		get{ return mCoinShopInfoDic;}
	}
	
	public bool isCoinShopNeedNewBtn = false;
	/// <summary>
	/// Sets isNewCoinShop to true as soon as one entry has its level requirement (key 841) met by
	/// the player's level and key 842 still 0, otherwise to false. coinShopInfoDic is null until
	/// RequestCoinShopInfo succeeds, so that call must come first.
	/// </summary>
	public void CheckCoinShopNewIcon()
	{
		foreach( KeyValuePair <short, player_card_coin_shop_info> pair in coinShopInfoDic)
		{
			player_card_coin_shop_info info = pair.Value;
			
			// insert new icon when Not Bought Yet!
			int playerLevel = PlayerDataManager.instance.GetPlayerLevel();
			
			if( playerLevel >= info.GetPropTable(841) )
			{
				if( info.GetPropTable(842) == 0)
				{
					isNewCoinShop = true;
					return;
				}
			}
		}
		
		isNewCoinShop = false;
	}

	public void RequestCoinShopInfo( System.Action <int> OnComplete)
	{
		player_request_info request_info  = new player_request_info();
		NetSender< gc_ls_player_coin_shop_item_req, gc_ls_player_coin_shop_item_ans > sender 
		= new NetSender< gc_ls_player_coin_shop_item_req, gc_ls_player_coin_shop_item_ans >();
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());
		sender.GetReq().SetRequestInfo(request_info);
       	sender.Send( (gc_ls_player_coin_shop_item_ans ans) => 
        {
			int result = ans.GetResult ();
			if(result == 1){
				// The old dictionary is replaced only on success; on failure it stays as it was,
				// and OnComplete still receives the code.
				if(mCoinShopInfoDic != null)
				{
					mCoinShopInfoDic.Clear();
					mCoinShopInfoDic = null;
				}
				
				// Copies the answer's table into a new dictionary rather than keeping the answer's
				// own.
				mCoinShopInfoDic = new Dictionary< short, player_card_coin_shop_info >(ans.GetCoinShopTableInfo().GetCoinShopTable());
			}

			OnComplete(result);
		}
       	);
	}
	
	public void RequestCoinShopBuyItem(int index, short cardNo, int cost, System.Action <int, int > OnComplete) {
		
		player_request_info request_info  = new player_request_info();
		NetSender< gc_ls_player_buy_coin_shop_card_req, gc_ls_player_buy_coin_shop_card_ans > sender 
		= new NetSender< gc_ls_player_buy_coin_shop_card_req, gc_ls_player_buy_coin_shop_card_ans >();
		sender.GetReq().SetMoneyInfo(PlayerDataManager.instance.Get_player_money_info());

		// Index, card number and cost go under keys 843, 302 and 366; 302 is also the key the
		// answer's card number is read from.
		request_info.SetPropTable(843, index);
		request_info.SetPropTable(302,(int)cardNo);
		request_info.SetPropTable(366, cost);
		
		sender.GetReq().SetRequestInfo(request_info);
       	sender.Send( (gc_ls_player_buy_coin_shop_card_ans ans) => 
        {
			int result = ans.GetResult ();
			if(result == 1){
				
				if(mCoinShopInfoDic != null)
				{
					mCoinShopInfoDic.Clear();
					mCoinShopInfoDic = null;
				}
				
				int newCardNo = ans.GetAnswerInfo().GetPropTable(302);
				
				dataMan.UpdatePlayerMoneyInfo(ans.GetMoneyInfo().GetPropTable());
				dataMan.UpdatePlayerCardInfoDic(ans.GetCardTableInfo().GetCardTable());
				
				// The refreshed shop table replaces the old one and the new-item flag is
				// recomputed before OnComplete, so the caller sees the updated state.
				mCoinShopInfoDic = new Dictionary< short, player_card_coin_shop_info >(ans.GetCoinShopTableInfo().GetCoinShopTable());
				CheckCoinShopNewIcon();
				
				OnComplete(result, newCardNo);
			}
			else
			{
				// On failure the card number passed is 0, and no local data changes.
				OnComplete(result, 0);
			}
		}
       	);
	}
}
