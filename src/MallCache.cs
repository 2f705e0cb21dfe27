/// <summary>
/// The mall: what its shop lists.
/// </summary>
public class MallCache
{
	public ShopData ShopData = new ShopData();
}
