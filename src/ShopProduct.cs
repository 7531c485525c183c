/// <summary>
/// Lists the shop's products: six coin items, followed by three cars.
/// </summary>
public enum ShopProduct
{
    Small_Coin, Medium_Coin, Large_Coin, VeryLarge_Coin, VeryVeryLarge_Coin, Custom_Coin,
    Lamburgini_Car, Pegou206_Car, Nissan_Car
}
