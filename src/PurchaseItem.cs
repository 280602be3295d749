/// <summary>
/// A store purchase handed to the platform SDK and waiting for its answer: the goods and the
/// server's order id (RpcRecharge step one), with the count, price and name given to the store.
/// </summary>
public class PurchaseItem
{
    public GoodsInfoData goods;
    public string orderId;
    public int count;
    public int price;
    public string name;

    public PurchaseItem(GoodsInfoData goods, string orderId, int count, int price, string name)
    {
        this.goods = goods;
        this.orderId = orderId;
        this.count = count;
        this.price = price;
        this.name = name;
    }
}
