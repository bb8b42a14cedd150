/*
 * Funnels every client event to a single static `OnEvent`. Each wrapper passes a fixed name and a
 * typed payload, and subscribers get them back as a `(string, object)` pair. A subscriber must
 * switch on the name and cast the argument to the exact type that wrapper takes. Handlers run
 * synchronously on the raising thread, in subscription order. If one throws, the rest are skipped
 * and the exception reaches the code that raised the event. With no subscriber, events are simply
 * dropped.
 */
using System;
using System.Collections.Generic;

namespace InterMsg
{
    //客户端事件: 每个事件以名称和参数交给库的调用者
    public static class InterClientEvent
    {
        /// <summary>
        /// Subscriptions live for the whole process because the event is static. A handler stays
        /// attached until removed with `-=` using the same delegate instance, so an inline lambda
        /// can never be detached.
        /// </summary>
        public static event Action<string, object> OnEvent;

        private static void Call(string name, object arg)
        {
            // Copying to a local first keeps a concurrent unsubscribe between the null test and
            // the call from causing a `NullReferenceException`.
            Action<string, object> handler = OnEvent;
            if (handler != null)
            {
                handler(name, arg);
            }
        }

        /// <summary>
        /// These two names differ only in case, and string comparison with `==` is case-sensitive.
        /// `DEBUG` always carries a string, while `debug` may carry any object.
        /// </summary>
        public static void DEBUG(string arg) { Call("DEBUG", arg); }
        public static void debug(object arg) { Call("debug", arg); }
        /// <summary>
        /// From here on, each `Call_` wrapper raises exactly its own suffix as the name, so
        /// `Call_X` raises "X". Subscribers such as `Program` match these literal strings, so
        /// renaming the string in a wrapper silently breaks them. Most wrappers take
        /// `Dictionary&lt;object, object&gt;`, and generic types are invariant. Casting one of
        /// these to `Dictionary&lt;string, object&gt;` throws `InvalidCastException`, and `as`
        /// yields null, even when every key is a string.
        /// </summary>
        public static void Call_ALERT_NOTIFY(Dictionary<object, object> arg) { Call("ALERT_NOTIFY", arg); }
        public static void Call_ATTACK(Dictionary<object, object> arg) { Call("ATTACK", arg); }
        public static void Call_ATTRIBUTE_CHANGE(Dictionary<object, object> arg) { Call("ATTRIBUTE_CHANGE", arg); }
        /// <summary>
        /// The int is boxed, and unboxing needs the exact type. `(int)arg` works, but `(long)arg`
        /// or `(uint)arg` throws `InvalidCastException`.
        /// </summary>
        public static void Call_AUTHENTICATED(int arg) { Call("AUTHENTICATED", arg); }
        public static void Call_BLACK_BOARD_NOTIFY(object arg) { Call("BLACK_BOARD_NOTIFY", arg); }
        public static void Call_CHANGE_ATTACK_MODE_RES(object arg) { Call("CHANGE_ATTACK_MODE_RES", arg); }
        /// <summary>
        /// The `InterCharacter` reference itself is passed, not a copy, so later changes made by
        /// the raiser are visible through a stored argument.
        /// </summary>
        public static void Call_CHARACTER_LOAD(InterCharacter arg) { Call("CHARACTER_LOAD", arg); }
        /// <summary>
        /// This one carries a list of object-keyed dictionaries, not a single dictionary.
        /// </summary>
        public static void Call_CHART_INFO(List<Dictionary<object, object>> arg) { Call("CHART_INFO", arg); }
        public static void Call_CHINA_LIMIT_LV(string arg) { Call("CHINA_LIMIT_LV", arg); }
        public static void Call_CONSIGN_BUY_INFO(object arg) { Call("CONSIGN_BUY_INFO", arg); }
        public static void Call_CONSIGN_ITEM_CHANGE(object arg) { Call("CONSIGN_ITEM_CHANGE", arg); }
        public static void Call_CONSIGN_ITEM_STATUS_CHANGE(object arg) { Call("CONSIGN_ITEM_STATUS_CHANGE", arg); }
        public static void Call_COUNT_DOWN(Dictionary<object, object> arg) { Call("COUNT_DOWN", arg); }
        /// <summary>
        /// This payload uses string keys, unlike the object-keyed majority, so it must be cast to
        /// `Dictionary&lt;string, object&gt;`.
        /// </summary>
        public static void Call_CREATE_CHARACTER(Dictionary<string, object> arg) { Call("CREATE_CHARACTER", arg); }
        public static void Call_DELETE_CHARACTER(int arg) { Call("DELETE_CHARACTER", arg); }
        public static void Call_DIE(Dictionary<object, object> arg) { Call("DIE", arg); }
        /// <summary>
        /// For wrappers typed `object`, the compiler fixes no payload type. A handler has to test
        /// with `is` or `as` before using the argument.
        /// </summary>
        public static void Call_ENABLE_WINDOW(object arg) { Call("ENABLE_WINDOW", arg); }
        public static void Call_ENTER_GAME(int arg) { Call("ENTER_GAME", arg); }
        public static void Call_EXP_CHANGE(Dictionary<object, object> arg) { Call("EXP_CHANGE", arg); }
        public static void Call_FB_COUNT_DOWN(Dictionary<object, object> arg) { Call("FB_COUNT_DOWN", arg); }
        public static void Call_FIND_ROAD_GOTO(Dictionary<object, object> arg) { Call("FIND_ROAD_GOTO", arg); }
        public static void Call_FORCE_MOVE(Dictionary<object, object> arg) { Call("FORCE_MOVE", arg); }
        public static void Call_GAMEMONEY_CHANGE(Dictionary<object, object> arg) { Call("GAMEMONEY_CHANGE", arg); }
        public static void Call_GET_GUILD_INFO(object arg) { Call("GET_GUILD_INFO", arg); }
        public static void Call_GHOST_GUILD_INFO(Dictionary<object, object> arg) { Call("GHOST_GUILD_INFO", arg); }
        public static void Call_GHOST_MODE_NOTIFY(object arg) { Call("GHOST_MODE_NOTIFY", arg); }
        public static void Call_GROUP_CHAT(Dictionary<object, object> arg) { Call("GROUP_CHAT", arg); }
        public static void Call_GROUP_INFO(Dictionary<object, object> arg) { Call("GROUP_INFO", arg); }
        public static void Call_GROUP_INFO_CHANGE(object arg) { Call("GROUP_INFO_CHANGE", arg); }
        public static void Call_GROUP_STATE(object arg) { Call("GROUP_STATE", arg); }
        public static void Call_GUILD_CHAT(Dictionary<object, object> arg) { Call("GUILD_CHAT", arg); }
        public static void Call_GUILD_INFO(object arg) { Call("GUILD_INFO", arg); }
        public static void Call_GUI_SHOW_MERGE_EQUIP(Dictionary<object, object> arg) { Call("GUI_SHOW_MERGE_EQUIP", arg); }
        public static void Call_HORN_CHAT(Dictionary<object, object> arg) { Call("HORN_CHAT", arg); }
        public static void Call_HPMP_CHANGE(Dictionary<object, object> arg) { Call("HPMP_CHANGE", arg); }
        public static void Call_HUNTLIFE_ADD_ATTRINFO(object arg) { Call("HUNTLIFE_ADD_ATTRINFO", arg); }
        public static void Call_HUNTLIFE_INFO(object arg) { Call("HUNTLIFE_INFO", arg); }
        public static void Call_HUNTLIFE_SUC(int arg) { Call("HUNTLIFE_SUC", arg); }
        public static void Call_INFO_PLAYER(Dictionary<object, object> arg) { Call("INFO_PLAYER", arg); }
        public static void Call_INJURY(Dictionary<object, object> arg) { Call("INJURY", arg); }
        public static void Call_INTER_SLOW_WALK(Dictionary<object, object> arg) { Call("INTER_SLOW_WALK", arg); }
        public static void Call_INTER_TURN(Dictionary<object, object> arg) { Call("INTER_TURN", arg); }
        public static void Call_INTER_WALK(Dictionary<object, object> arg) { Call("INTER_WALK", arg); }
        public static void Call_INVITE_GROUP_TO_MEMBER(Dictionary<object, object> arg) { Call("INVITE_GROUP_TO_MEMBER", arg); }
        /// <summary>
        /// The values here are unboxed ints, so a lookup returns `int` directly and needs no cast
        /// from `object`.
        /// </summary>
        public static void Call_ITEM_CHANGE(Dictionary<string, int> arg) { Call("ITEM_CHANGE", arg); }
        public static void Call_ITEM_TALK(Dictionary<object, object> arg) { Call("ITEM_TALK", arg); }
        public static void Call_JOIN_GROUP_TO_LEADER(string arg) { Call("JOIN_GROUP_TO_LEADER", arg); }
        public static void Call_LEVEL_CHANGE(object arg) { Call("LEVEL_CHANGE", arg); }
        public static void Call_LIST_CHARACTER(int arg) { Call("LIST_CHARACTER", arg); }
        public static void Call_LIST_GUILD(object arg) { Call("LIST_GUILD", arg); }
        public static void Call_LIST_GUILD_ENEMY(object arg) { Call("LIST_GUILD_ENEMY", arg); }
        public static void Call_LIST_GUILD_FRIEND(object arg) { Call("LIST_GUILD_FRIEND", arg); }
        public static void Call_LIST_GUILD_MEMBER(object arg) { Call("LIST_GUILD_MEMBER", arg); }
        /// <summary>
        /// This is the only payload that is a `List&lt;int&gt;`.
        /// </summary>
        public static void Call_LOAD_PLAYSETTING(List<int> arg) { Call("LOAD_PLAYSETTING", arg); }
        public static void Call_LOAD_SHORTCUT(Dictionary<object, object> arg) { Call("LOAD_SHORTCUT", arg); }
        /// <summary>
        /// Payloads typed `uint` unbox only as `uint`: `(uint)arg` works, but `(int)arg` throws
        /// `InvalidCastException`. The same holds for `MONSTER_ADD_INFO`, `NAME_ADD`,
        /// `NOTIFY_NEW_REBORNATTRIBUTE_CHANGE`, `PKSTATE_CHANGE` and `PLAYER_ADD_INFO`.
        /// </summary>
        public static void Call_MAP_BYE(uint arg) { Call("MAP_BYE", arg); }
        public static void Call_MAP_CHAT(Dictionary<object, object> arg) { Call("MAP_CHAT", arg); }
        /// <summary>
        /// This and the next five wrappers pass library objects (`InterMapConn`, `InterMap`,
        /// `InterGhost`, `InterMapSafeArea`) by reference, so handlers see the raiser's live
        /// instances.
        /// </summary>
        public static void Call_MAP_CONN(InterMapConn arg) { Call("MAP_CONN", arg); }
        public static void Call_MAP_ENTER(InterMap arg) { Call("MAP_ENTER", arg); }
        public static void Call_MAP_LEAVE(InterGhost arg) { Call("MAP_LEAVE", arg); }
        public static void Call_MAP_MEET(InterGhost arg) { Call("MAP_MEET", arg); }
        public static void Call_MAP_OPTION(object arg) { Call("MAP_OPTION", arg); }
        public static void Call_MAP_SAFEAREA(InterMapSafeArea arg) { Call("MAP_SAFEAREA", arg); }
        public static void Call_MONSTER_ADD_INFO(uint arg) { Call("MONSTER_ADD_INFO", arg); }
        public static void Call_MONSTER_CHAT(Dictionary<object, object> arg) { Call("MONSTER_CHAT", arg); }
        public static void Call_MOVE_RES_TIME_OUT(object arg) { Call("MOVE_RES_TIME_OUT", arg); }
        public static void Call_NAME_ADD(uint arg) { Call("NAME_ADD", arg); }
        public static void Call_NORMAL_CHAT(Dictionary<object, object> arg) { Call("NORMAL_CHAT", arg); }
        public static void Call_NOTIFY_ACHIEVE_DONE(Dictionary<object, object> arg) { Call("NOTIFY_ACHIEVE_DONE", arg); }
        public static void Call_NOTIFY_ACH_COUNT(Dictionary<object, object> arg) { Call("NOTIFY_ACH_COUNT", arg); }
        public static void Call_NOTIFY_ACTIVITY_LEVEL(Dictionary<string, object> arg) { Call("NOTIFY_ACTIVITY_LEVEL", arg); }
        public static void Call_NOTIFY_AUTO_FIGHT(Dictionary<object, object> arg) { Call("NOTIFY_AUTO_FIGHT", arg); }
        public static void Call_NOTIFY_CHART_PLAYER_FACADE(Dictionary<string, int> arg) { Call("NOTIFY_CHART_PLAYER_FACADE", arg); }
        /// <summary>
        /// `Program` waits for this name before it calls `Authenticate`.
        /// </summary>
        public static void Call_NOTIFY_CONNECT(int arg) { Call("NOTIFY_CONNECT", arg); }
        public static void Call_NOTIFY_DELETE_MESSAGES(Dictionary<string, object> arg) { Call("NOTIFY_DELETE_MESSAGES", arg); }
        /// <summary>
        /// A string payload, unlike the int carried by `NOTIFY_CONNECT`; handlers covering both
        /// must cast per name.
        /// </summary>
        public static void Call_NOTIFY_DISCONNECT(string arg) { Call("NOTIFY_DISCONNECT", arg); }
        public static void Call_NOTIFY_EQUIP_CHANGE(object arg) { Call("NOTIFY_EQUIP_CHANGE", arg); }
        public static void Call_NOTIFY_EQUIP_RES(Dictionary<object, object> arg) { Call("NOTIFY_EQUIP_RES", arg); }
        public static void Call_NOTIFY_EVERY_DAY_WINDOWID(int arg) { Call("NOTIFY_EVERY_DAY_WINDOWID", arg); }
        public static void Call_NOTIFY_FAST_STRENGTHEN(Dictionary<string, int> arg) { Call("NOTIFY_FAST_STRENGTHEN", arg); }
        public static void Call_NOTIFY_GEM_FUSION_INFO(Dictionary<object, object> arg) { Call("NOTIFY_GEM_FUSION_INFO", arg); }
        public static void Call_NOTIFY_GUILD_LEVEL(object arg) { Call("NOTIFY_GUILD_LEVEL", arg); }
        /// <summary>
        /// This is the only dictionary whose values are typed (`InterGoods`); its keys are still
        /// `object`.
        /// </summary>
        public static void Call_NOTIFY_GUILD_SHOP(Dictionary<object, InterGoods> arg) { Call("NOTIFY_GUILD_SHOP", arg); }
        public static void Call_NOTIFY_GUILD_SHOP_UPDATE(Dictionary<string, int> arg) { Call("NOTIFY_GUILD_SHOP_UPDATE", arg); }
        public static void Call_NOTIFY_GUI_OPEN_PANEL(int arg) { Call("NOTIFY_GUI_OPEN_PANEL", arg); }
        public static void Call_NOTIFY_GUI_SHOW_TAG(int arg) { Call("NOTIFY_GUI_SHOW_TAG", arg); }
        public static void Call_NOTIFY_HAVE_VIP_PROPS(Dictionary<object, object> arg) { Call("NOTIFY_HAVE_VIP_PROPS", arg); }
        public static void Call_NOTIFY_HIGH_FOCUS(Dictionary<object, object> arg) { Call("NOTIFY_HIGH_FOCUS", arg); }
        public static void Call_NOTIFY_IF_VIP(Dictionary<object, object> arg) { Call("NOTIFY_IF_VIP", arg); }
        public static void Call_NOTIFY_ITEM_STRONG_INFO(Dictionary<object, object> arg) { Call("NOTIFY_ITEM_STRONG_INFO", arg); }
        public static void Call_NOTIFY_LIST_TALK_CONTENT(string arg) { Call("NOTIFY_LIST_TALK_CONTENT", arg); }
        public static void Call_NOTIFY_LIST_TALK_LIST(string arg) { Call("NOTIFY_LIST_TALK_LIST", arg); }
        public static void Call_NOTIFY_LIST_TALK_TITLE(Dictionary<object, object> arg) { Call("NOTIFY_LIST_TALK_TITLE", arg); }
        /// <summary>
        /// A list of string-keyed int dictionaries, so each element can be indexed by string with
        /// no casts.
        /// </summary>
        public static void Call_NOTIFY_MAIL(List<Dictionary<string, int>> arg) { Call("NOTIFY_MAIL", arg); }
        public static void Call_NOTIFY_MAIL_DATA(Dictionary<string, object> arg) { Call("NOTIFY_MAIL_DATA", arg); }
        public static void Call_NOTIFY_MAIL_ITEM(Dictionary<string, int> arg) { Call("NOTIFY_MAIL_ITEM", arg); }
        public static void Call_NOTIFY_MAIL_TITLE(Dictionary<string, object> arg) { Call("NOTIFY_MAIL_TITLE", arg); }
        public static void Call_NOTIFY_MAIN_PLAYER_POSITION(Dictionary<string, int> arg) { Call("NOTIFY_MAIN_PLAYER_POSITION", arg); }
        public static void Call_NOTIFY_MOUNT_CHANGE(object arg) { Call("NOTIFY_MOUNT_CHANGE", arg); }
        public static void Call_NOTIFY_MOUNT_DESP(object arg) { Call("NOTIFY_MOUNT_DESP", arg); }
        public static void Call_NOTIFY_NEW_FUNCTION(Dictionary<string, object> arg) { Call("NOTIFY_NEW_FUNCTION", arg); }
        public static void Call_NOTIFY_NEW_MAIL(Dictionary<string, object> arg) { Call("NOTIFY_NEW_MAIL", arg); }
        public static void Call_NOTIFY_NEW_REBORNATTRIBUTE_CHANGE(uint arg) { Call("NOTIFY_NEW_REBORNATTRIBUTE_CHANGE", arg); }
        public static void Call_NOTIFY_NPC_NAME_CHANGE(int arg) { Call("NOTIFY_NPC_NAME_CHANGE", arg); }
        public static void Call_NOTIFY_ONEWORLD_DIRECTFLY(Dictionary<object, object> arg) { Call("NOTIFY_ONEWORLD_DIRECTFLY", arg); }
        public static void Call_NOTIFY_OPERATOR_MOUNT(Dictionary<string, int> arg) { Call("NOTIFY_OPERATOR_MOUNT", arg); }
        public static void Call_NOTIFY_REARM_FINISHED_CONFIRM(Dictionary<object, object> arg) { Call("NOTIFY_REARM_FINISHED_CONFIRM", arg); }
        public static void Call_NOTIFY_REARM_RESULT(Dictionary<object, object> arg) { Call("NOTIFY_REARM_RESULT", arg); }
        public static void Call_NOTIFY_REFRESH_GUILD_SHOP(object arg) { Call("NOTIFY_REFRESH_GUILD_SHOP", arg); }
        public static void Call_NOTIFY_SECRET_PARAM(Dictionary<string, object> arg) { Call("NOTIFY_SECRET_PARAM", arg); }
        public static void Call_NOTIFY_SECRET_RESULT(Dictionary<string, object> arg) { Call("NOTIFY_SECRET_RESULT", arg); }
        public static void Call_NOTIFY_SECRET_TYPE(int arg) { Call("NOTIFY_SECRET_TYPE", arg); }
        public static void Call_NOTIFY_SHOW_GIFT_LIST(Dictionary<object, object> arg) { Call("NOTIFY_SHOW_GIFT_LIST", arg); }
        public static void Call_NOTIFY_SHOW_ICON(Dictionary<object, object> arg) { Call("NOTIFY_SHOW_ICON", arg); }
        public static void Call_NOTIFY_SLAVE_DIE(int arg) { Call("NOTIFY_SLAVE_DIE", arg); }
        public static void Call_NOTIFY_TREASURE_DEPOT_UPDATE(object arg) { Call("NOTIFY_TREASURE_DEPOT_UPDATE", arg); }
        public static void Call_NOTIFY_TREASURE_FIND_NEWS(object arg) { Call("NOTIFY_TREASURE_FIND_NEWS", arg); }
        public static void Call_NOTIFY_VIPDRAW_STATUS(Dictionary<object, object> arg) { Call("NOTIFY_VIPDRAW_STATUS", arg); }
        public static void Call_NOTIFY_VIP_CHANGE(Dictionary<object, object> arg) { Call("NOTIFY_VIP_CHANGE", arg); }
        public static void Call_NOTIFY_VIP_INFO(Dictionary<object, object> arg) { Call("NOTIFY_VIP_INFO", arg); }
        public static void Call_NOTIFY_WASH_RES(Dictionary<object, object> arg) { Call("NOTIFY_WASH_RES", arg); }
        public static void Call_NPC_BUY(Dictionary<object, object> arg) { Call("NPC_BUY", arg); }
        public static void Call_NPC_NAME(Dictionary<object, object> arg) { Call("NPC_NAME", arg); }
        public static void Call_NPC_SHOP(Dictionary<object, object> arg) { Call("NPC_SHOP", arg); }
        /// <summary>
        /// This passes an `InterGhost` by reference, the same type as `MAP_LEAVE` and `MAP_MEET`.
        /// </summary>
        public static void Call_NPC_SHOW_FLAGS(InterGhost arg) { Call("NPC_SHOW_FLAGS", arg); }
        public static void Call_NPC_TALK(Dictionary<object, object> arg) { Call("NPC_TALK", arg); }
        public static void Call_NPC_TALKWINDOW(Dictionary<object, object> arg) { Call("NPC_TALKWINDOW", arg); }
        public static void Call_PKSTATE_CHANGE(uint arg) { Call("PKSTATE_CHANGE", arg); }
        public static void Call_PLAYER_ADD_INFO(uint arg) { Call("PLAYER_ADD_INFO", arg); }
        public static void Call_PLAYER_CHANGE(object arg) { Call("PLAYER_CHANGE", arg); }
        public static void Call_PLAYER_TALK(Dictionary<object, object> arg) { Call("PLAYER_TALK", arg); }
        public static void Call_PLAYER_TITLE(Dictionary<object, object> arg) { Call("PLAYER_TITLE", arg); }
        public static void Call_PLAY_EFFECT(Dictionary<object, object> arg) { Call("PLAY_EFFECT", arg); }
        public static void Call_PRIVATE_CHAT(Dictionary<object, object> arg) { Call("PRIVATE_CHAT", arg); }
        public static void Call_PROSPERITY_CHANGE(object arg) { Call("PROSPERITY_CHANGE", arg); }
        public static void Call_REBORNATTRIBUTE_CHANGE(object arg) { Call("REBORNATTRIBUTE_CHANGE", arg); }
        public static void Call_RELIVE_NOTIFY(Dictionary<object, object> arg) { Call("RELIVE_NOTIFY", arg); }
        public static void Call_RES_ACH_RES(Dictionary<object, object> arg) { Call("RES_ACH_RES", arg); }
        public static void Call_RES_CLEAN(int arg) { Call("RES_CLEAN", arg); }
        public static void Call_RES_DISPOSE_FLAG(Dictionary<string, int> arg) { Call("RES_DISPOSE_FLAG", arg); }
        public static void Call_RES_EXCHANGE_UPGRADE(int arg) { Call("RES_EXCHANGE_UPGRADE", arg); }
        public static void Call_RES_FRIEND_FRESH(object arg) { Call("RES_FRIEND_FRESH", arg); }
        public static void Call_RES_GEM_STONE_FUSION(Dictionary<object, object> arg) { Call("RES_GEM_STONE_FUSION", arg); }
        public static void Call_RES_GEM_STONE_INLAY(Dictionary<object, object> arg) { Call("RES_GEM_STONE_INLAY", arg); }
        /// <summary>
        /// The `RES_*_CHAT` wrappers carry strings, except `RES_PRIVATE_CHAT`, which carries an
        /// object-keyed dictionary.
        /// </summary>
        public static void Call_RES_GROUP_CHAT(string arg) { Call("RES_GROUP_CHAT", arg); }
        public static void Call_RES_GUILD_CHAT(string arg) { Call("RES_GUILD_CHAT", arg); }
        public static void Call_RES_HORN_CHAT(string arg) { Call("RES_HORN_CHAT", arg); }
        public static void Call_RES_INFO_ITEM_EXCHANGE(Dictionary<object, object> arg) { Call("RES_INFO_ITEM_EXCHANGE", arg); }
        public static void Call_RES_ITEM_EXCHANGE(Dictionary<object, object> arg) { Call("RES_ITEM_EXCHANGE", arg); }
        public static void Call_RES_MAP_CHAT(string arg) { Call("RES_MAP_CHAT", arg); }
        public static void Call_RES_MERGE_STEEL(int arg) { Call("RES_MERGE_STEEL", arg); }
        /// <summary>
        /// `Program` blocks on this name after calling `NormalChat`.
        /// </summary>
        public static void Call_RES_NORMAL_CHAT(string arg) { Call("RES_NORMAL_CHAT", arg); }
        public static void Call_RES_PRIVATE_CHAT(Dictionary<object, object> arg) { Call("RES_PRIVATE_CHAT", arg); }
        public static void Call_RES_PROTECT_ITEM(int arg) { Call("RES_PROTECT_ITEM", arg); }
        public static void Call_RES_RERANDADD(int arg) { Call("RES_RERANDADD", arg); }
        public static void Call_RES_SCREEN_COUNT_DOWN(Dictionary<object, object> arg) { Call("RES_SCREEN_COUNT_DOWN", arg); }
        public static void Call_RES_UPGRADE_EQUIP(int arg) { Call("RES_UPGRADE_EQUIP", arg); }
        public static void Call_RES_UPGRADE_NOGOLD(int arg) { Call("RES_UPGRADE_NOGOLD", arg); }
        public static void Call_RES_USE_SKILL(Dictionary<object, object> arg) { Call("RES_USE_SKILL", arg); }
        public static void Call_RES_WORLD_CHAT(string arg) { Call("RES_WORLD_CHAT", arg); }
        public static void Call_RUN(Dictionary<object, object> arg) { Call("RUN", arg); }
        public static void Call_RUN_RES(Dictionary<object, object> arg) { Call("RUN_RES", arg); }
        public static void Call_SESSION_CLOSED(string arg) { Call("SESSION_CLOSED", arg); }
        public static void Call_SET_MODEL(object arg) { Call("SET_MODEL", arg); }
        public static void Call_SIGN_TIME(Dictionary<object, object> arg) { Call("SIGN_TIME", arg); }
        public static void Call_SKILL_CHANGE(Dictionary<object, object> arg) { Call("SKILL_CHANGE", arg); }
        public static void Call_SKILL_DESP(Dictionary<string, object> arg) { Call("SKILL_DESP", arg); }
        public static void Call_SLOT_ADD(object arg) { Call("SLOT_ADD", arg); }
        public static void Call_STATUS_CHANGE(Dictionary<string, object> arg) { Call("STATUS_CHANGE", arg); }
        /// <summary>
        /// This passes an `InterTask` by reference; `TASK_DESP` just below carries only an int.
        /// </summary>
        public static void Call_TASK_CHANGE(InterTask arg) { Call("TASK_CHANGE", arg); }
        public static void Call_TASK_DESP(int arg) { Call("TASK_DESP", arg); }
        public static void Call_TEAM_INFO(int arg) { Call("TEAM_INFO", arg); }
        public static void Call_TRADE_INFO(object arg) { Call("TRADE_INFO", arg); }
        public static void Call_TRADE_INVITE(string arg) { Call("TRADE_INVITE", arg); }
        public static void Call_UPDATE_TICKET(object arg) { Call("UPDATE_TICKET", arg); }
        public static void Call_USE_SKILL(Dictionary<object, object> arg) { Call("USE_SKILL", arg); }
        /// <summary>
        /// This is the only mixed-case event name, so matching must use "UseSkill_Ex" exactly.
        /// </summary>
        public static void Call_UseSkill_Ex(Dictionary<object, object> arg) { Call("UseSkill_Ex", arg); }
        public static void Call_VCOIN_SHOP_LIST(object arg) { Call("VCOIN_SHOP_LIST", arg); }
        public static void Call_WALK_RES(Dictionary<object, object> arg) { Call("WALK_RES", arg); }
        public static void Call_WAR_INFO(object arg) { Call("WAR_INFO", arg); }
        public static void Call_WORLD_CHAT(Dictionary<object, object> arg) { Call("WORLD_CHAT", arg); }
        /// <summary>
        /// This closes the list; like the other `object`-typed wrappers, its payload type is set
        /// only by the code that raises it.
        /// </summary>
        public static void Call_YOUKE_SESSIONID(object arg) { Call("YOUKE_SESSIONID", arg); }
    }
}
