/*
 * Checks the tip of a bound HP potion built on a fresh InterClient.
 */
using InterMsg;
using Xunit;

namespace InterMsg.Tests
{
    public class ItemTipTests
    {
        [Fact]
        public void ConsumableTipHasNameNeedDissipativeAndDesp()
        {
            PromptString.InitTipsColor();
            InterClient client = new InterClient();
            InterItemDef potion = new InterItemDef
            {
                mName = "金创药",
                mDesp = "回复生命",
                mTypeID = 10200,
                SubType = (int)InterItemDef.ITEM_SUBTYPE.TYPE_MEDICINE_HP,
                HPChange = 75,
                mNeedParam = 3,
            };
            InterItem item = new InterItem { mTypeID = 10200, mItemFlags = InterItem.ITEM_FLAG_BIND, mDuration = 4, mDuraMax = 4 };

            var tip = client.ItemTip(item, potion, null, null, false, false, false);

            // A consumable tip has exactly these four sections in this order, with no Attribute;
            // HPChange 75 appears under Dissipative.
            Assert.Equal(new[] { "Name", "Need", "Dissipative", "Desp" }, tip.Keys);
            Assert.Contains("金创药(绑)", tip["Name"]);
            Assert.Contains("3", tip["Need"]);
            Assert.Contains("75", tip["Dissipative"]);
            Assert.Contains("回复生命", tip["Desp"]);
            // ITEM_FLAG_USE_BIND changes the name suffix from (绑) to (使用绑定).
            item.mItemFlags = InterItem.ITEM_FLAG_USE_BIND;
            Assert.Contains("金创药(使用绑定)", client.ItemTip(item, potion, null, null, false, false, false)["Name"]);
        }
    }
}
