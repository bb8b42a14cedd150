/*
 * Holds the client's user-facing text and item-tooltip colors as public static members of one
 * class. Nearly all members are fixed Chinese strings: whole messages, window help texts, and
 * fragments that other code joins with numbers or names to build a sentence. The only shared state
 * is cTipsColorList, a dictionary from tooltip element keys to hex color strings. InitTipsColor
 * fills it and GetTipsColor reads it, and a lookup made before InitTipsColor returns the key
 * itself rather than a color. Some strings carry inline markup of their own: bracketed hex color
 * tags closed by [-], and <br> line breaks.
 */
using System.Collections.Generic;


namespace InterMsg
{
    /// <summary>
    /// Static-only container, so nothing here needs an instance. Every string is an ordinary public
    /// static field, not const or readonly, so any code can reassign one at runtime and later reads
    /// see the new text.
    /// </summary>
    public class PromptString
    {
        /// <summary>
        /// Process-wide map from a tooltip element key such as "i_name" to a six-hex-digit color
        /// string with no '#' and no brackets. It starts empty, and InitTipsColor is the only code
        /// here that writes to it.
        /// </summary>
        public static Dictionary<string, string> cTipsColorList = new Dictionary<string, string>();
        #region  item
        /// <summary>
        /// Fills cTipsColorList with the default item-tooltip colors. The whole block is guarded by
        /// one check on "i_name", so a second call writes nothing and keeps any colors changed
        /// since the first call. If some other code had already stored "i_name", none of the
        /// remaining keys get written.
        /// </summary>
        public static void InitTipsColor()
        {
            if (!cTipsColorList.ContainsKey("i_name"))
            {
                cTipsColorList["i_name"] = "fedc33"; //装备名
                cTipsColorList["i_name_upgrade_lv"] = "ffffff";
                cTipsColorList["i_weight"] = "ffffff"; //装备重量
                cTipsColorList["i_flag"] = "ccbb77"; //绑定
                cTipsColorList["i_sell_price"] = "dc9855"; // 卖给商店价格
                cTipsColorList["i_desp"] = "ffff00";//物品说明
                // Keys come in state pairs (need_ok/need_fail here, the plus_succ/plus_fail sets
                // below). The caller picks the key from whether a condition holds and reads a
                // different color for each outcome.
                cTipsColorList["i_need_ok"] = "00ff00";//装备使用需求满足  
                cTipsColorList["i_need_fail"] = "ff0000";//装备使用需求不满足
                cTipsColorList["i_duration"] = "ffffff";//持久属性
                cTipsColorList["i_domain_base"] = "87ba55";//基础属性范围
                cTipsColorList["i_value_base"] = "ffffff";//基础属性值
                cTipsColorList["i_validate"] = "ffffff";
                cTipsColorList["i_upgrade_star"] = "ffff00";//已强化星
                cTipsColorList["i_value_add"] = "3386b9";//装备属性附加值
                cTipsColorList["i_domain_adv"] = "ed6655";//装备极品属性
                cTipsColorList["i_value_jiping"] = "3386b9";//极品属性值
                cTipsColorList["i_value_upgrade"] = "87ba55";//强化属性值
                cTipsColorList["i_title_upgrade"] = "ccbb77";//强化属性
                cTipsColorList["i_title_jiping"] = "ccbb77";//极品属性
                cTipsColorList["i_title_plus_succ"] = "ffff00";//用于追加已激活部位的颜色
                // All three *_plus_fail keys hold the same value, the gray named at
                // i_domain_plus_fail, so inactive add-on lines look alike whether they are a
                // title, a value or a range.
                cTipsColorList["i_title_plus_fail"] = "aaaaaa";//用于追加属性未激活部分的颜色
                cTipsColorList["i_value_plus_succ"] = "ffffff";//追加属性已激活属性
                cTipsColorList["i_value_plus_fail"] = "aaaaaa";//追加属性未激活属性
                cTipsColorList["i_domain_plus_succ"] = "ffff00";//追加属性已激活范围
                cTipsColorList["i_domain_plus_fail"] = "aaaaaa";//追加属性未激活范围（灰色）
                cTipsColorList["i_invalidate"] = "ffffff";
                cTipsColorList["i_gray"] = "666666";//灰色
            }
        }
        /// <summary>
        /// Looks up a tooltip color by key. A present key returns the stored hex string; any other
        /// key comes back unchanged. For example, GetTipsColor("i_name") gives "fedc33" after
        /// InitTipsColor but "i_name" before it, and an unknown key "x" gives "x". A null key makes
        /// Dictionary.ContainsKey throw ArgumentNullException.
        /// </summary>
        public static string GetTipsColor(string colorKey)
        {
            // Starting from the key is what gives the pass-through fallback: when the branch below
            // is skipped, the key is returned as is.
            string colorValue = colorKey;
            if (cTipsColorList.ContainsKey(colorKey))
            {
                colorValue = cTipsColorList[colorKey];
            }
            return colorValue;
        }

        private static string processLan(string lan)
        {
            return null;
        }
        #endregion

        #region  game message
        /// <summary>
        /// Anti-addiction notices. This one says an unverified account keeps normal gains for 3
        /// hours and is then forced offline. The next one is shown once that limit is hit and says
        /// the connection drops after 10 seconds.
        /// </summary>
        public static string cChinaLimited = "当前账号未及时填写身份信息,已纳入防沉迷系统,3小时内收益经验正常，3小时后将强制下线休息禁止登陆。";
        public static string cChinaLimiting = "您已进入不健康游戏时间,请您暂离游戏进行适当休息和运动,合理安排您的游戏时间,点击确定退出游戏,10秒后自动断开连接.(下线后5小时内不允许登录,请及时填写身份信息)";
        public static string cGameExiting = "游戏退出中...";
        public static string cItemCleanSucc = "装备清洗成功.";
        public static string cItemUpgradeSucc = "装备强化成功.";
        public static string cItemUpgradeFail = "装备强化失败.";
        /// <summary>
        /// Upgrade failures come as one generic text plus variants that name the cause: no upgrade
        /// attempts left, not enough gold, or not enough premium currency.
        /// </summary>
        public static string cItemUpgradeFailNoTimes = "此装备已无强化次数,装备强化失败.";
        public static string cItemUpgradeFailNoGold = "金币不足,装备强化失败.";
        public static string cItemUpgradeFailNoVCoin = "元宝不足,装备强化失败.";
        public static string cItemMergeSteelSucc = "玄铁合成成功.";
        public static string cItemMergeSteelFail = "玄铁合成失败.";
        public static string cItemExchangeUpdSucc = "装备熔合成功.";
        public static string cItemExchangeUpdFail = "装备熔合失败.";
        public static string cItemProtectSucc = "装备神佑成功";
        public static string cItemProtectFail = "装备神佑失败";
        /// <summary>
        /// The three request prompts begin with a verb, so each reads as a sentence only with the
        /// requester's name in front. Each also tells the player how to turn such requests away
        /// automatically.
        /// </summary>
        public static string cTradeInviteMsg = "申请交易，是否同意？（通过关闭快捷栏上方的交易状态可以自动拒绝所有交易申请）";
        public static string cInviteGroupToMemberMsg = "邀请你入队，是否同意？（去掉组队窗口中的允许组队勾选项可以自动拒绝所有组队邀请）";
        public static string cJoinGroupToLeader = "申请入队，是否同意？（去掉组队窗口中的允许组队勾选项可以自动拒绝所有组队邀请）";
        /// <summary>
        /// Gain and loss labels for an amount. Gold and premium currency each have bound and
        /// unbound forms, so the four currencies times gain or loss give eight labels besides the
        /// experience and item ones.
        /// </summary>
        public static string cGetExp = "获得经验";
        public static string cLostExp = "失去经验";
        public static string cGetItem = "获得";
        public static string cGetGameMoney = "获得金币";
        public static string cLostGameMoney = "失去金币";
        public static string cGetVcoin = "获得元宝";
        public static string cLostVcoin = "失去元宝";
        public static string cGetGameMoneyBind = "获得绑定金币";
        public static string cLostGameMoneyBind = "失去绑定金币";
        public static string cGetVcoinBind = "获得绑定元宝";
        public static string cLostVcoinBind = "失去绑定元宝";
        public static string cChatSystem = "系统";
        public static string cLoaderGUI = "正在加载界面文件";
        public static string cLoaderImage = "正在加载图片文件";
        /// <summary>
        /// Both animation loader labels hold the same text, so the two loading stages read alike on
        /// screen.
        /// </summary>
        public static string cLoaderAnimVDA = "正在加载动画文件";
        public static string cLoaderAnim = "正在加载动画文件";
        public static string cLoaderRes = "资料";
        #endregion

        #region  mode game
        /// <summary>
        /// The disconnect prompts in this region spell out both choices: confirm reloads the page,
        /// cancel goes back to the login page.
        /// </summary>
        public static string cModeGameNetError = "网络错误,点击确定刷新页面,点击取消退出至登录页面";
        public static string cModeGameLogouting = "系统登出中....";
        public static string cModeGameSecError = "网络安全错误,点击确定刷新页面,点击取消退出至登录页面";
        public static string cModeGameGameClose = "与服务器断开连接,点击确定刷新页面,点击取消退出至登录页面";
        /// <summary>
        /// Fragments around a level number. cModeGameChartLimit1 + 30 + cModeGameChartLimit2 reads
        /// "等级超过30级才可以访问排行榜". No spaces are added between the parts.
        /// </summary>
        public static string cModeGameChartLimit1 = "等级超过";
        public static string cModeGameChartLimit2 = "级才可以访问排行榜";
        /// <summary>
        /// Guild and team rank names. The leader label keeps a trailing space so text appended
        /// right after it stays apart.
        /// </summary>
        public static string cModeGameNameTeamLeader = "队长 ";//队长 
        public static string cModeGameNameNull = "闲杂人等";
        public static string cModeGameNameEntering = "仰慕者"; //请求加入
        public static string cModeGameNameMember = "成员"; //成员
        public static string cModeGameNameAdv = "大臣";//大臣
        public static string cModeGameNameAdmin = "会长"; //会长
        public static string cModeGameNameKingGuild = "王族";//王行会

        #endregion

        #region  MSCLogin
        public static string cMSCLoading = "正在努力加载中...请稍等...";
        public static string cMSCLogouting = "正在退出游戏...";
        public static string cMSCGameEntering = "正在进入游戏中,请稍等...";
        public static string cMSCConnecting = "正在接入服务器，请稍等...";
        public static string cMSCNoMoreCreate = "您不能创建更多的角色了.";
        public static string cMSCLogining = "正在登录,请稍等...";
        public static string cMSCNetError = "网络错误,请重新登录";
        public static string cMSCSecError = "网络安全错误,请重新登录";
        public static string cMSCDisconnect = "与服务器连接断开";
        public static string cMSCCharListing = "正在加载角色列表,请稍等...";
        public static string cMSCAuthFailSystem = "认证失败,系统错误";
        /// <summary>
        /// Three auth-failure causes (session id, request, type) share one sentence, so the user
        /// sees the same message whichever one failed. Only the timeout variant differs.
        /// </summary>
        public static string cMSCAuthFailSessionIDError = "验证失败,请充官网重新登录";
        public static string cMSCAuthFailReqError = "验证失败,请充官网重新登录";
        public static string cMSCAuthFailTypeError = "验证失败,请充官网重新登录";
        public static string cMSCAuthFailSessionTimeOut = "验证失败,请重新登录";
        public static string cMSCChinaLimit = "您已被纳入防沉迷系统,您的累计离线时间不足5小时,为了保证您正常游戏,请稍后登陆.(10秒后自动跳转至官方网站)";

        /// <summary>
        /// Page-indicator pieces with their own padding spaces: cMSCDi + 3 + cMSCYe gives "第 3 页".
        /// </summary>
        public static string cMSCDi = "第 ";
        public static string cMSCYe = " 页";
        public static string cMSCOnlineStatus = "";//在线
        /// <summary>
        /// Countdown pieces: the remaining-time prefix, then number and unit pairs. Joined for one
        /// day and two hours they read "剩余:1天2小时".
        /// </summary>
        public static string cMSCRemainTime = "剩余:";
        public static string cMSCDay = "天";
        public static string cMSCHour = "小时";
        public static string cMSCMinite = "分";
        public static string cMSCSecond = "秒";
        /// <summary>
        /// The wait time goes between the two parts. Part 2 opens with "后" (after) and contains a
        /// &lt;br&gt;, so the adult-verification hint starts on its own line.
        /// </summary>
        public static string cMSCChinaLimitOuting1 = "您已被纳入防沉迷系统,您的累计离线时间不足5小时,为了保证您正常游戏,请等候";
        public static string cMSCChinaLimitOuting2 = "后登录<br>如果您是成人用户请进去官方网站填写您的身份认证信息";
        public static string cMSCPKNotifyMsg = "本游戏存在PK内容,您是否同意进入?点击确定进入游戏,点击取消选择其他游戏.";
        public static string cMSCEnterName = "请输入角色名";
        public static string cMSCTooLong = "角色名过长";
        public static string cMSCNameInvalide = "角色名包含非法字符";
        public static string cMSCCharCreate = "角色创建中...";
        public static string cMSCCharCreated = "角色创建成功";
        /// <summary>
        /// Character-creation failures split by cause: system error, character limit reached,
        /// duplicate name, and illegal characters.
        /// </summary>
        public static string cMSCCharCreateFailSystem = "角色创建失败，系统错误";
        public static string cMSCCharCreateFailNomore = "角色创建失败，不能创建更多的人物了。";
        public static string cMSCCharCreateFailDul = "角色创建失败，名称重复";
        public static string cMSCCharCreateFailError = "角色创建失败,名称中包含非法字符";
        #endregion

        #region mircro game
        public static string SplitNumErroe = "输入数字错误";
        /// <summary>
        /// One display name per chat channel: map shout, horn, world, private, guild, normal and
        /// group.
        /// </summary>
        public static string cChatMap = "喊话";
        public static string cChatHorn = "喇叭";
        public static string cChatWorld = "世界";
        public static string cChatPrivate = "私聊";
        public static string cChatGuild = "行会";
        public static string cChatNormal = "普通";
        public static string cChatGroup = "组队";
        #endregion

        #region mscgame list init

        public static string cVcoinShop = "元宝商店";
        /// <summary>
        /// Tooltip labels end with a colon and a space so a value can follow directly:
        /// cItemTipWeight + 5 gives "重量: 5".
        /// </summary>
        public static string cItemTipWeight = "重量: ";
        public static string cItemTipBind = "已绑定";
        public static string cItemTipUseBind = "装备后绑定";
        public static string cItemTipShopSell = "卖给商店: ";

        public static string cItemTipBindGM = "绑定金币";
        public static string cItemTipGM = "金币";
        public static string cItemTipVcoin = "元宝";
        public static string cItemTipVcoinBind = "绑定元宝";

        #region clinet skinmode

        /// <summary>
        /// Requirement labels carry their own color. The [b5894b] tag opens the colored label text
        /// and [-] closes it, so a value appended after the label keeps the surrounding color.
        /// </summary>
        public static string cItemNeedLevel = "[b5894b]需要等级: [-]";
        public static string cItemNeedYuanshenLevel = "[b5894b]需要元神境界等级: [-]"; //需要元神等级: +{0}
        public static string cItemNeedRebornLevel = "[b5894b]需要转生等级: [-]"; //需要转生等级: +{0}
        public static string cItemNeedJob = "[b5894b]职业需求: [-]";//职业需求: 
        /// <summary>
        /// Job names end in a space so several allowed jobs can be joined in a row: cItemNeedDC +
        /// cItemNeedMC gives "战士 法师 ".
        /// </summary>
        public static string cItemNeedDC = "战士 ";
        public static string cItemNeedMC = "法师 ";
        public static string cItemNeedSC = "道士 ";

        public static string cItemNeedGender = "[b5894b]需要性别: [-]"; //需要性别:  
        /// <summary>
        /// Unlike cItemNeedGender, these are complete sentences that already include the gender and
        /// carry no color tag.
        /// </summary>
        public static string cItemNeedGenderMale = "需要性别: 男";
        public static string cItemNeedGenderFamale = "需要性别: 女";

        public static string cItemDura = "[b5894b]耐久: [-]"; //耐久
        public static string cItemBreak = "已破损,请修理";

        public static string cItemInvidation = "物品已过有效时间";

        public static string cItemHPRevo = "恢复生命值: ";//恢复生命值: +{0}
        public static string cItemMPRevo = "恢复魔法值: ";//恢复魔法值: +{0}
        /// <summary>
        /// Use-count texts wrap a number: cItemStellUse + 3 + cItemCi gives "还可以使用: 3 次".
        /// </summary>
        public static string cItemStellUse = "还可以使用: ";//还可以使用: {0}次
        public static string cItemCanUse = "共可以使用: ";//共可以使用: {0}次
        public static string cItemCi = " 次"; 

        public static string cItemHPRevoK = "瞬间恢复生命值: ";//瞬间恢复生命值: +{0}
        public static string cItemMPRevoK = "瞬间恢复魔法值: ";//瞬间恢复魔法值: +{0}
        public static string cItemCanGet = "还可以获得: ";//还可以获得: {0}

        #endregion

        public static string cItemTipContent = "包裹: ";
        public static string cItemTipNumber = "数量: ";//数量:
        public static string cItemTipDownPK = "降低PK值: ";
        public static string cItemTipRevo = "持续恢复";
        /// <summary>
        /// The interval number goes before these prefixes and the amount after, so 5 +
        /// cItemTipHPRevoPSec + 20 gives "5秒恢复HP: 20".
        /// </summary>
        public static string cItemTipHPRevoPSec = "秒恢复HP: ";
        public static string cItemTipMPRevoPSec = "秒恢复MP: ";
        /// <summary>
        /// cItemTipDian and cItemTipFeng below start with a space so a number can sit directly
        /// before them.
        /// </summary>
        public static string cItemTipDuraTime = "持续时间: "; //持续时间: {0} 秒
        public static string cItemTipDian = " 点";
		public static string cItemTipFeng = " 分";

        public static string cItemTipPingJi = "品级: ";//品级: 
        public static string cItemTipAddProb = "提升成功率: ";//提升成功率: 

        public static string cItemTipPower = "战斗力";
        /// <summary>
        /// Full stat names used in tooltips. The shorter two-character forms below cover the same
        /// five stats on activation lines.
        /// </summary>
        public static string cItemTipAC = "物理防御";
        public static string cItemTipMAC = "魔法防御";
        public static string cItemTipDC = "物理攻击";
        public static string cItemTipMC = "魔法攻击";
        public static string cItemTipSC = "道术攻击";

        public static string cItemTipActivateAC = "物防";
        public static string cItemTipActivateMAC = "魔防";
        public static string cItemTipActivateDC = "物攻";
        public static string cItemTipActivateMC = "魔攻";
        public static string cItemTipActivateSC = "道攻";

        public static string cItemTipLuck = "幸运";//幸运:
        public static string cItemTipUnluck = "诅咒";//诅咒:
        public static string cItemTipDodge = "闪避";//闪避:
        public static string cItemTipVampire = "吸血百分比";//吸血百分比:
        public static string cItemTipVampireTrigger = "吸血概率";//吸血概率:

        public static string cItemTipAcc = "精确";//精确:
        public static string cItemTipMDodge = "魔法闪避";//魔法闪避:
        public static string cItemTipPosionDodge = "中毒闪避";//中毒闪避:
        public static string cItemTipHpRecover = "生命恢复";//生命恢复:
        public static string cItemTipMPRecover = "魔法恢复";//魔法恢复:
        public static string cItemTipPosionRecover = "中毒恢复";
        public static string cItemTipMaxHp = "生命上限";//生命上限:
        public static string cItemTipMaxMp = "魔法上限";//魔法上限:

        public static string cSplitInfo = "按住Shift点击物品可拆解物品";

        /// <summary>
        /// Maximum-value variants of the five stats, each being the matching full stat name with 最大
        /// in front.
        /// </summary>
        public static string cItemTipMaxAC = "最大物理防御";
        public static string cItemTipMaxMAC = "最大魔法防御";
        public static string cItemTipMaxDC = "最大物理攻击";
        public static string cItemTipMaxMC = "最大魔法攻击";
        public static string cItemTipMaxSC = "最大道术攻击";

        public static string cItemTipAddProp = "极品属性";//极品属性
        public static string cItemTipUpdProp = "强化属性";//强化属性

        public static string cItemTipAutoFight = "自动挂机选项";
        #endregion

        #region  InterMsg
        /// <summary>
        /// Private chat pieces. cChatYouTo + name + cChatSay gives "你对&lt;name&gt;说" for a sent
        /// message, and name + cChatToYouSay covers a received one.
        /// </summary>
        public static string cChatYouTo = "你对";//你对
        public static string cChatSay = "说";
        public static string cChatToYouSay = "对你说";
        public static string cChatMsgInvalide = "消息包含欺骗性信息,请修改后发送";

        public static string cOnlineTimeMsg = "您的累计在线时间:";
        public static string cChinaLimitEnterName = "请填写姓名";
        public static string cChinaLimitTooLong = "名称过长";
        public static string cChinaLimitEnterID = "请填写身份证号码";
        /// <summary>
        /// The required ID length of 18 digits is written into the text itself.
        /// </summary>
        public static string cChinaLimitErrorIDlen = "身份证号码长度不正确,请填写18位身份证号码";
        public static string cChinaLimit18Age = "您未满18岁,您将被纳入防沉迷系统.";
        public static string cChinaLimitErrorID = "身份证号码信息错误,请检查重新填写.";
        /// <summary>
        /// The amount goes between the two parts. Part 2 starts straight with the currency word, so
        /// any spacing comes only from how the amount is formatted.
        /// </summary>
        public static string cChinaLimitDepotUpgrade1 = "升级仓库需要";//升级仓库需要 10.00 元宝,是否确认升级?
        public static string cChinaLimitDepotUpgrade2 = "元宝,是否确认升级?";

        public static string cExchangeUpdNotEnouphGM = "金币不足";
        public static string cExchangeUpdNotEnouphVB = "绑定元宝不足";
        /// <summary>
        /// Three-part warning built as msg1 + percent + msg2 + levels + msg3. The % sign opens part
        /// 2, so the percent is passed as a bare number: 30 and 2 give
        /// "有30%的几率会降低强化品级，最多可能降低2级，是否继续？…".
        /// </summary>
        public static string cExchangeUpdDownMsg1 = "有";//有{0}%的几率会降低强化品级，最多可能降低{1}
        public static string cExchangeUpdDownMsg2 = "%的几率会降低强化品级，最多可能降低";
        public static string cExchangeUpdDownMsg3 = "级，是否继续？（可以通过放入神符保护不降级）";
        public static string cExchangeUpdNeedHighStone = "请放入更高级的保护神符";
        public static string cExchangeUpdInputEquipFirst = "请先放入装备";
        public static string cExchangeUpdNeedLeveledEquip = "请放入强化过的装备";
        public static string cExchangeUpdNeedSameEquip = "请放入同类装备";
        public static string cExchangeUpdNeedUnlevelEquip = "请放入未经过强化的装备";
        public static string cExchangeUpdPanel = "装备融合窗口";

        public static string cFriendFriend = "好友";
        public static string cFriendEnemy = "仇人";
        public static string cFriendBlock = "黑名单";
        public static string cGroupOffline = "离线";//离线
        public static string cGroupOnline = "在线";
        public static string cGroupDead = "死亡";
        public static string cGroupPanel = "组队窗口";

        public static string cGuildTitleOut = "局外人";//局外人
        public static string cGuildTitleEntering = "申请加入中";
        public static string cGuildTitleMember = "行会会员";
        public static string cGuildTitleAdv = "行会长老";
        public static string cGuildTitleAdmin = "行会会长";
        public static string cGuildEnterGuildName = ",请输入行会名字：";
        public static string cGuildNameProhibitedChar = "行会名包含非法字符";
        public static string cGuildLeaveConfirm = "是否确认要退出行会？";
        public static string cSystemOut = "系统暂未开放";
        /// <summary>
        /// Abdication confirm built as part 1, then the member's name, then part 2 or part 3. The
        /// two endings differ only in the rank the current leader drops to: honorary elder or
        /// ordinary member.
        /// </summary>
        public static string cGuildChuanweiConfirm1 = "是否传位给";
        public static string cGuildChuanweiConfirm2 = "? 传位后你将变成荣誉长老职位";
        public static string cGuildChuanweiConfirm3 = "? 传位后你将变成行会会员职位";
        public static string cGuildPanel = "行会窗口";

        /// <summary>
        /// Tooltip header that ends in &lt;br&gt;, so the item text starts on the next line.
        /// </summary>
        public static string cItemTipEquiped = "已装备的道具<br>";
        public static string cItemTipHorn = "选择喇叭聊天通道发送消息即可使用喇叭道具";
        public static string cItemBindConfirm = "使用后将自动绑定,是否确认使用?";
        public static string cItemSplitConfirm = "请输入物品拆分物品的数量：<br>";
        public static string cItemDestroyConfirm = "物品销毁将永久消失，不可以找回，是否销毁该物品？";
        /// <summary>
        /// Window help text. The title is padded with spaces before the first &lt;br&gt;, and each
        /// usage hint after it is its own &lt;br&gt;-separated line.
        /// </summary>
        public static string cItemPanel = "包裹窗口                        <br>装备类物品左键双击使用，也可以拖拽至人物属性窗口中使用<br>消耗类物品左键双击使用，也可以拖拽至快捷栏后通过相应的快捷键使用<br>拖拽物品至聊天窗口可以在聊天内容中展示物品<br>按下Ctrl键后鼠标左键点击物品可以在聊天内容中展示物品";

        public static string cItemExchangeCanNotExchange = "该物品不可以兑换";
        public static string cItemExchangePanel = "装备兑换窗口";
        public static string cItemProtectPanel = "装备神佑窗口";
        public static string cItemTalk = "对话窗口";

        public static string cMergeSteelNotEnouphGM = "金币不足";
        /// <summary>
        /// The % sign is inside part 2, so the rate is passed bare: 80 gives "成功率只有80%,…".
        /// cUpgradeEquipConfirm1/2 below use the same layout but warn that different things are
        /// lost on failure.
        /// </summary>
        public static string cMergeSteelCofirm1 = "成功率只有";//成功率只有 100%, 如果失败所有玄铁将消失，是否继续？（可以通过放入天工神符提高成功率）
        public static string cMergeSteelCofirm2 = "%,如果失败所有玄铁将消失，是否继续？（可以通过放入天工神符提高成功率）";
        public static string cMergeSteelNeedSameLevelSteel = "请放入同品级的玄铁！";
        public static string cMergeSteelPanel = "玄铁合成窗口";

        public static string cMergeEquipPanel = "装备合成窗口";

        public static string cCurrentFindTarget = "当前寻路目标";
        public static string cPlayerTalkPanel = "对话窗口";

        public static string cReliveNeed1 = "需要";
        public static string cReliveNeedFree = "级前免费";

        public static string cRerandAddNeedHighLevelStone = "请放入高级祈灵玉";
        public static string cRerandAddNeedLowLevelStone = "请放入低级祈灵玉";
        public static string cRerandAddNeedEquip = "请先放入装备";
        public static string cRerandAddPanel = "装备祈灵窗口";

        public static string cShopPrice = "价格";
        public static string cShopSelectItem = "请先选择商品!";
        public static string cShopPanel = "商店窗口                        <br>购买方式:<br>    1.双击要购买的物品<br>    2.拖拽物品至包裹窗口中<br>出售方式:<br>    从包裹窗口拖拽物品至商店窗口";
        /// <summary>
        /// Same text as cShopPanel, so both shop kinds show identical help.
        /// </summary>
        public static string cShopVcoinPanel = "商店窗口                        <br>购买方式:<br>    1.双击要购买的物品<br>    2.拖拽物品至包裹窗口中<br>出售方式:<br>    从包裹窗口拖拽物品至商店窗口";

        public static string cShortcutText = "快捷键：";

        /// <summary>
        /// Same layout as the other panel texts: a space-padded title, then &lt;br&gt;-separated
        /// steps for equipping and for removing gear.
        /// </summary>
        public static string cShowPanel = "人物装备窗口                    <br>使用装备方式:<br>    1.双击物品栏中要使用的装备<br>    2.拖拽装备至相应种类位置<br>卸载装备方式:<br>    1.双击要卸载的装备<br>    2.拖拽装备至物品栏或仓库";
        public static string cShowJobZhanshi = "战士";
        public static string cShowJobFashi = "法师";
        public static string cShowJobDaoshi = "道士";
        public static string cShowGenderMan = "男";
        public static string cShowGenderFamale = "女";
        public static string cShowUseBindConfirm = "使用后将自动绑定,是否确认使用?";

        /// <summary>
        /// Reborn and attribute-reset refusals, one per cause, each naming what is lacking or why
        /// nothing happened.
        /// </summary>
        public static string cShowRebornClearPropLackAttrPoint = "你没有分配过属性点，不需要清洗属性。";
        public static string cShowRebornLackVcoin = "元宝不足，请充值。";
        public static string cShowRebornLackGameMoney = "金币不足！打怪可以获得金钱的哦亲~~";
        public static string cShowRebornLackLevel = "你的等级不足，加油升级哦亲！~~";
        public static string cShowRebornConfirmPropFailNoChange = "属性未改变!";
        public static string cShowRebornFailMaxLevelLimit = "你已不能转生到更高等级！";

        public static string cSkillTypeZhudong = "主动技能";
        public static string cSkillTypeBeidong = "被动技能(无需快捷键)";
        public static string cSkillCurLevel = "等级:";
        public static string cSkillUnit = "级";
        public static string cSkillUnlearn = "未修炼";
        public static string cSkillCurAttr = "当前等级属性:";
        public static string cSkillTrainPres = "熟 练 度";
        public static string cSkillNextLevel = "下一级等级属性:";

        public static string cSkillNeedLevel = "下一修炼等级 ";
        public static string cSkillPanel = "技能窗口                        <br>已学习技能彩色显示<br>未学习技能以灰色显示<br>设置快捷键方式:<br>    1.点击技能在弹出框中设置<br>    2.拖拽技能至快捷栏";

        /// <summary>
        /// Same number-between layout as cModeGameChartLimit1/2, but this pair says 达到 (reaches)
        /// where that one says 超过 (exceeds).
        /// </summary>
        public static string cChartLevelLimitAlert1 = "等级达到";
        public static string cChartLevelLimitAlert2 = "级才可以访问排行榜";
        #region state
        public static string cStatePanel = "人物属性窗口";
        #endregion


        //BUFF
        public static string cStatusFashenlindun = "法神灵盾";//法神灵盾
        /// <summary>
        /// Buff and status labels, one short description per effect.
        /// </summary>
        public static string cStatusYingshen = "隐身";
        public static string cStatusMoshenpihu = "魔法防御增强";
        public static string cStatusDoushenpihu = "物理防御增强";
        public static string cStatusZhongdu = "中毒，持续伤害";
        public static string cStatusZhongduJianshaofangyu = "中毒，防御降低";
        public static string cStatusHuifuHPMP = "生命魔法恢复加速";
        public static string cStatusHuifuHP = "每秒生命恢复";
        public static string cStatusHuifuMP = "每秒魔法恢复";
        public static string cStatusExpMul = "经验加成";
        public static string cStatusACAdd = "物理防御提升";
        public static string cStatusMACAdd = "魔法防御提升";
        public static string cStatusDCAdd = "物理攻击提升";
        public static string cStatusMCAdd = "魔法攻击提升";
        public static string cStatusSCAdd = "道术攻击提升";
        public static string cStatusMonDropAddProb = "怪物掉极品几率提升";
        public static string cStatusPaoDian = "经验持续增长中~~";
        /// <summary>
        /// This label and the death-protection label both end in 几率 (chance) with no number, so
        /// they read complete only with a probability appended.
        /// </summary>
        public static string cStatusWudi = "无敌状态,忽略所有伤害,几率";
        public static string cStatusYingshengBig = "全隐身模式";
        public static string cStatusSiwangwupingbaohu = "死亡时包裹物品不会掉落,几率";
        public static string cStatusPKDown1 = "PK值下降速度提升,提升";//PK值下降速度提升,提升{0}{1},时间{2}
        /// <summary>
        /// Only the unit 倍 (times); the multiplier value comes right before it.
        /// </summary>
        public static string cStatusPKDown2 = "倍";
        public static string cStatusQiseshendan = "七色神丹";//七色神丹,对生命值，魔法值恢复速度和各项属性进行加成,时间{0},{1}
        /// <summary>
        /// These labels end in a colon with no space, unlike the item tooltip labels, so an
        /// appended value follows with no gap.
        /// </summary>
        public static string cStatusQiseshendanAC = "物理防御提升:";//物理防御提升:{0}
        public static string cStatusQiseshendanMAC = "魔法防御提升:";//魔法防御提升:{0}
        public static string cStatusQiseshendanDC = "攻击属性提升:";//攻击属性提升:{0}
        public static string cStatusQiseshendanMC = "魔法属性提升:";//魔法属性提升:{0}
        public static string cStatusQiseshendanSC = "道术属性提升:";//道术属性提升:{0}
        public static string cStatusQiseshendanHPMax = "HP最大值提升:";
        public static string cStatusQiseshendanMPMax = "MP最大值提升:";//HP/MP 最大值提升:{0}
        public static string cStatusMabi = "麻痹";
        public static string cStatusYuanshenhuti = "元神护体";
        #endregion

        #region steel equipment
        public static string cSteelEquipPanel = "装备拆解窗口";
        /// <summary>
        /// Warns that dismantling yields the matching steel but removes the item's upgrade stats.
        /// </summary>
        public static string cSteelEquipConfirm = "装备拆解获得对应玄铁的同时,装备的强化属性也会消失,是否确认拆解?";

        #endregion

        #region  system
        public static string cSystemLogouting = "正在退出至登录,请稍等...";
        public static string cSystemLogoutToSelect = "正在退出至选择角色,请稍等...";
        public static string cSystemLogoutToSelectNewJob = "正在退出至选择角色,准备选择您的新职业吧!请稍等...";
        public static string cNPCTalk = "NPC对话窗口";

        /// <summary>
        /// The text of cTargetAddFriend is a trade-request notice. The next two cover a group join
        /// request and a group invite.
        /// </summary>
        public static string cTargetAddFriend = "交易请求已发送,等待对方回复";
        public static string cTargetJoinGroup = "组队申请已发送,等待队长回复";
        public static string cTargetInviteGroup = "组队邀请已发送,等待对方回复";
        public static string cNoDownLoad = "请使用微端登陆游戏后领取奖励";
        public static string cTaksPanel = "任务窗口<br>点击任务名称可以获得详细的任务描述<br>点击任务描述中的连接可以帮你自动寻路到相应的NPC或地点";

        public static string cTaskMainTask = "主线任务";
        public static string cTaskSecTask = "支线任务";
        #endregion

        #region trade
        public static string cTradeInputGM = "请输入您要交易的金币数量:";
        public static string cTradeInputVcoin = "请输入您要交易的元宝数量:";
        /// <summary>
        /// Trade help: the other side's offer is shown above and yours below, and items placed in
        /// the trade cannot be taken back without reopening the trade.
        /// </summary>
        public static string cTradePanel = "交易窗口<br>交易对象的物品和金币等信息在上方，你的下方<br>拖拽物品至本窗口进行交易<br>点击放入金币按钮增加交易金币<br>点击放入元宝按钮增加交易元宝<br>为了交易安全，放入交易的物品不可取会，如需取会请重新开启交易<br>对方确认后会显示已确认字样";

        #endregion

        #region  upgraditem

        public static string cUpgradeEquipPanel = "装备升级窗口";
        public static string cUpgradeEquipNotEnouphGM = "金币不足";
        /// <summary>
        /// The % sign opens part 2, as with cMergeSteelCofirm2. Here the text says only the
        /// equipment survives a failure.
        /// </summary>
        public static string cUpgradeEquipConfirm1 = "成功率只有";
        public static string cUpgradeEquipConfirm2 = "%,如果失败除装备外所有材料将消失，是否继续？（可以通过放入天工神符提高成功率）";
        #endregion


        #region datareciver
        public static string cMapInfoLoading = "地图素材加载中";
        /// <summary>
        /// One auth-failure text per cause. In the MSC login group, by contrast, three causes share
        /// a single text.
        /// </summary>
        public static string cRecverAuthFailSystem = "认证失败,系统错误";
        public static string cRecverAuthSessionIDError = "认证失败,会话编号错误";
        public static string cRecverAuthReqError = "认证失败,请求信息错误";
        public static string cRecverAuthAuthTypeError = "认证失败,认证类型错误";
        public static string cRecverAuthSessionTimeOut = "认证失败,会话过期,请重新登录";
        public static string cRecverEGFailSystem = "系统错误,请重新登录";
        public static string cRecverEGFailAuth = "认证系统错误,请重新登录.";
        public static string cRecverEGFailWaiting = "";
        public static string cRecverEGFailLoad = "您的用户数据加载失败,请联系客服.";
        public static string cRecverEGFailDeny = "您的帐户已被禁止登录.";
        public static string cRecverAutoRelive = "自动复活，请稍等...";

        /// <summary>
        /// The price per extra reborn (999 premium currency) is part of the text rather than a
        /// separate value, so changing the price means editing this string.
        /// </summary>
        public static string cRebornAddTimes="增加一次转生次数需要999元宝<br>请输入你要增加的转生次数？";

        /// <summary>
        /// Attack mode names. cAttackModeTeam is the camp mode, which its comment calls the forced
        /// mode.
        /// </summary>
        public static string cAttackModeAll = "全体";
        public static string cAttackModePeace = "和平";
        public static string cAttackModeGroup = "组队";
        public static string cAttackModeGuild = "行会";
        public static string cAttackModePK = "善恶";
        public static string cAttackModeTeam = "阵营";//强制模式

        /// <summary>
        /// Prefix ending in a colon; it reads complete with one of the cAttackMode* names after it.
        /// </summary>
        public static string cRecverAttackModeCur = "当前攻击模式为:";
        public static string cWorldMapLoading = "地图加载中";
        public static string cWorldMapLoadPres = "地图文件加载进度 ";
        #endregion

        #region  main cs
        /// <summary>
        /// Yes/no confirmations for dropping, selling and upgrading an item, plus labels for a
        /// premium-currency cost and the current protection value.
        /// </summary>
        public static string cDropItemConfirm = "是否丢弃物品?";
        public static string cSellItemConfirm = "是否出售物品?";
        public static string cUpgradeItemConfirm = "是否强化该物品?";
        public static string cNeedVcion = "需要元宝:";
        public static string cCurProtectValue = "当前神佑值:";
        #endregion
        #region SkillInfo

        /// <summary>
        /// Skill names. Entries ending in '-' carry that hyphen in the text itself. Names run A to
        /// AH plus CA and descriptions run AI to BP, and no field here links a name to its
        /// description.
        /// </summary>
        public static string cSkillTipA = "普通攻击";
        public static string cSkillTipB = "基础剑法";
        public static string cSkillTipC = "攻杀剑法";
        public static string cSkillTipD = "刺杀剑法";
        public static string cSkillTipE = "半月斩";
        public static string cSkillTipF = "野蛮冲击";
        public static string cSkillTipG = "烈火斩";
        public static string cSkillTipH = "小火球";
        public static string cSkillTipI = "抗拒之环";
        public static string cSkillTipJ = "迷幻诱惑-";
        public static string cSkillTipK = "黑狱之火-";
        public static string cSkillTipL = "闪电术";
        public static string cSkillTipM = "瞬间移动";
        public static string cSkillTipN = "火焰飞轮-";
        public static string cSkillTipO = "爆裂烈焰";
        public static string cSkillTipP = "火墙术";
        public static string cSkillTipQ = "疾光闪电";
        public static string cSkillTipR = "地狱雷霆";
        public static string cSkillTipS = "魔法护盾";
        public static string cSkillTipT = "魔神指引-";
        public static string cSkillTipU = "大冰咆哮";
        public static string cSkillTipV = "治疗术";
        public static string cSkillTipW = "道术精通";
        public static string cSkillTipX = "施毒道术";
        public static string cSkillTipY = "灵魂道符";
        public static string cSkillTipZ = "召唤术";
        public static string cSkillTipAA = "单体隐身术";
        public static string cSkillTipAB = "群体隐身术";
        public static string cSkillTipAC = "神圣物防术";
        public static string cSkillTipAD = "幽灵魔防术";
        public static string cSkillTipAE = "心灵启示-";
        public static string cSkillTipAF = "困魔诅咒-";
        public static string cSkillTipAG = "群体治疗术";
        public static string cSkillTipAH = "无极召唤-";
        public static string cSkillTipCA = "群体施毒术";
        /// <summary>
        /// Skill descriptions, which may mention fixed figures such as a 3X3 area or five target
        /// cells.
        /// </summary>
        public static string cSkillTipAI = "根据修炼等级不同，攻击命中率将会得到提高。";
        public static string cSkillTipAJ = "根据修炼等级的不同，攻击命中率和破坏力将会得到提高。";
        public static string cSkillTipAK = "攻击前方一条直线上的敌人，无视相距一格的敌人防御。";
        public static string cSkillTipAL = "";
        public static string cSkillTipAM = "前方180度的敌人，都是此技能喋血的祭品。";
        public static string cSkillTipAN = "";
        public static string cSkillTipAO = "迅速冲锋到目标身边，并造成一次伤害。";
        public static string cSkillTipAP = "";
        public static string cSkillTipAQ = "能够召唤火精灵附在剑上，从而造成额外伤害。";
        public static string cSkillTipAR = "";
        public static string cSkillTipAS = "杀伤力会随着训练等级的提高而提升。";
        public static string cSkillTipAT = "允许英雄将身边的人或者怪兽驱逐开，但没有伤害力。";
        public static string cSkillTipAU = "召唤黑狱火焰依次攻击前方5格目标。";
        public static string cSkillTipAV = "从空中召唤一道雷电攻击怪物。";
        public static string cSkillTipAW = "随机传送的法术，通过传送术返回城镇的可能性，会随着训练等级的提高而提高。";
        public static string cSkillTipAX = "召唤火焰飞轮对目标生物进行攻击。";
        public static string cSkillTipAY = "一种能够产生高热火焰的法术，这种法术的攻击范围可以达到3X3。";
        public static string cSkillTipAZ = "攻击范围是2X2，火墙中受到攻击的生物都将受到平常两到三倍强的伤害。随着训练等级的提高，火墙的燃烧时间也将会延长。";
        public static string cSkillTipBA = "打出一条耀眼强光，使所有波及的物体受伤。";
        public static string cSkillTipBB = "伤害所有围在身边的敌人，单人伤害能力比较低，非常消耗魔法值的技能。";
        public static string cSkillTipBC = "可以产生一个魔法盾来减低物理攻击和魔法攻击对施法者的伤害。";
        public static string cSkillTipBD = "这个法术召唤强力的暴风雪，可以极大的伤害法术区域内的任何生物。";
        public static string cSkillTipBE = "根据修炼等级的不同，可以恢复自己或者他人的HP。";
        public static string cSkillTipBF = "根据修炼等级的不同，可以提高战斗时的命中率。";
        public static string cSkillTipBG = "根据修炼等级的不同，可以延长毒药的有效时间。";
        public static string cSkillTipBH = "和火球术一样的远程法术，通过驱使护身符来攻击敌人。";
        public static string cSkillTipBI = "召唤出的异空间生物成为道士最忠诚的跟随者。";
        public static string cSkillTipBJ = "隐身术使怪物无法察觉英雄的存在。";
        public static string cSkillTipBK = "更加强大的隐身术，能够隐藏3X3范围内的全体玩家。";
        public static string cSkillTipBL = "能够提高魔法防御力。它的有效时间随着训练等级的提高而延长。";
        public static string cSkillTipBM = "能够提高物理防御力，它的有效时间随训练等级的提高。";
        public static string cSkillTipBN = "能够恢复自己和周围所有玩家的体力，治疗效果随等级增长。";
        public static string cSkillTipBO = "召唤烈焰神兽并肩战斗";
        public static string cSkillTipBP = "对3*3范围内的敌人进行毒术攻击，减缓移动速度并造成伤害。";
        public static string cSkillTipDian = "点";

        #endregion

        #region  miresend gift
        /// <summary>
        /// The required free slot count of 6 is written into the text.
        /// </summary>
        public static string cItemGifTip = "您背包空格不足6格,请先清理背包再领取";
        public static string cGiftInputTip = "请输入领奖号码:";
        #endregion

        #region gem add

        /// <summary>
        /// Gem fusion and inlay refusals, each naming the missing item or the rule that was broken.
        /// </summary>
        public static string cNotEnoughGemStone = "您没有足够的该类型宝石哦."; 
        public static string cAlreadyLevelTenGemStone = "该宝石已经是顶级宝石了，无需再合成.";
        public static string cItemIsNotGemStone = "换一个吧!该物品不是宝石哦.";
        public static string cItemHasNoGemStone ="连宝石都没有就想让给你合成额.";
        public static string cItemHasNoGemStoneToInlay = "连宝石木有哎，肿么镶嵌呢?.";  
        public static string cItemHasNoEquipmentToInlay = "装备呢?这木有装备不能镶嵌的额.";
        public static string cItemInlayIsNoMatchRule = "当前宝石和等级和装备中已经嵌入的宝石等级不符合镶嵌规则哦.";
        public static string cItemFusionIsNoMatchRule = "选择的宝石不符合合成规则哦.";
        public static string cItemInlay = "镶嵌";
        public static string cItemAddAttribute = "相应属性点增加:+";
        public static string cItemOneGemStone = "镶嵌一颗宝石.";
        /// <summary>
        /// Carries its own color tag, like the requirement labels, so it can be shown without
        /// further wrapping.
        /// </summary>
        public static string cItemNullGemStone = "[ffff00]未镶嵌宝石[-]";
        public static string cItemCriteRate = "暴击";

        /// <summary>
        /// Section headers: a bracketed title inside a color tag, followed by &lt;br&gt;. The
        /// gem-inlay header has two &lt;br&gt;, so an empty line follows it.
        /// </summary>
        public static string cTipBaseAttribute = "[fdf7dd][基础属性][-]<br>";
        public static string cTipActivateAtrribute = "[fdf7dd][可激活属性][-]<br>";
        public static string cTipGemInaly = "[fdf7dd][宝石镶嵌][-]<br><br>";
        public static string cTipEquipMent = "[fdf7dd][强化][-]<br>";
        public static string cTipItemDescription = "[fdf7dd][物品说明][-]<br>";
        public static string cInheritageNotSame = "擦,传承装备和被传承装备不能一样额."; 

        /// <summary>
        /// Bare hex color values in the same form as cTipsColorList's entries, with no brackets.
        /// cColorStrongAndGem has the same value as i_domain_base and i_value_upgrade.
        /// </summary>
        public static string cColorValueBaseNew = "fcebc6";
        public static string cColorValueAdv = "d80bd6";
        public static string cColorEquipMentTips = "ffcc00";
        public static string cColorStrongAndGem = "87ba55";//基础属性值绿色
        #endregion

    }
}
