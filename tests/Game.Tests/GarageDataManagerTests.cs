using Xunit;

public class GarageDataManagerTests
{
	[Fact]
	public void TheBrandOfACarIsTheHundredsDigitOfItsNumber()
	{
		Assert.Equal((int)GarageDataManager.Brand.BRAND_CYLARIX, GarageDataManager.GetCarBrand(3101));
		Assert.Equal((int)GarageDataManager.Brand.BRAND_KIA, GarageDataManager.GetCarBrand(3201));
		Assert.Equal((int)GarageDataManager.Brand.BRAND_CHOROQ, GarageDataManager.GetCarBrand(1302));
	}
}
