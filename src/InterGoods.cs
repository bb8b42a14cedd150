/*
 * One shop entry: slot, item and type ids, stack count, price with its currency type and an
 * earlier price, plus purchase-limit and requirement parameters. InterGhost.mNpcGoods holds a list
 * of these.
 */
namespace InterMsg
{
public class InterGoods 
{
public int pos = 0;
public int good_id = 0;
public int type_id = 0;
public int number = 0;
public int price_type = 0;
public int price = 0;
public int oldprice = 0;
public int limit_type = 0;
public int limit_param = 0;
public int need_param = 0;
}
}
