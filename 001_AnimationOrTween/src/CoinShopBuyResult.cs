/// <summary>
/// Result of a coin shop purchase; 1 is success, as in DataManager's answers.
/// </summary>
public enum CoinShopBuyResult
{
	SUCCESS = 1
}
