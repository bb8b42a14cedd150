/*
 * Decodes server notification messages for mail, mounts, NPC names, skill text, item strengthening
 * and talisman stats, suit sets, appearance and rearm results. Each handler reads its fields from
 * the ByteArray one after another, so the order of the read calls must match the order of fields
 * in the message. Some handlers pack the values into dictionaries and pass them to an
 * InterClientEvent callback. Others write into shared state: mMountDesp, mMap.mGhosts,
 * mMap.mMiniGhosts, the main character's items and trade lists, mStrongData and mSuitSetDesp,
 * mostly under a lock on the collection they change. netNotifyMountChange looks up mount
 * definitions in mMountDesp, which netNotifyMountDesp fills.
 */
using System.Collections.Generic;
namespace InterMsg
{
	public partial class InterClient
	{
		/// <summary>
		/// Reads a count n, then n records of four ints in the order index, istate, mailtime,
		/// content_type. Each record becomes its own dictionary in the list sent to NOTIFY_MAIL. A
		/// count of 0 sends an empty list, and nothing is cached on the client.
		/// </summary>
		private void netNotifyMail (ByteArray mMsg) {
	List<Dictionary<string,int>> items = new List<Dictionary<string,int>>();
	int imaildatasize = mMsg.readInt();
	for (int i = 0; i < imaildatasize; ++i)
	{
			Dictionary<string,int> maildatainfo = new Dictionary<string,int>();
					int	index	 = mMsg.readInt();
		int	istate	 = mMsg.readInt();
		int	mailtime	 = mMsg.readInt();
		int	content_type	 = mMsg.readInt();
					maildatainfo.Add("index",index);
			maildatainfo.Add("istate", istate);
					maildatainfo.Add("mailtime", mailtime);
					maildatainfo.Add("content_type", content_type);
					items.Add(maildatainfo);
	}
	InterClientEvent.Call_NOTIFY_MAIL(items);
		}
		/// <summary>
		/// Decodes one mail header, which is two ints followed by a title string, and forwards it
		/// without storing anything.
		/// </summary>
		private void netNotifyMailTitle (ByteArray mMsg) {
			Dictionary<string,object> items = new Dictionary<string,object>();
			int index	 = mMsg.readInt();
int istate	 = mMsg.readInt();
string strTitle  = readString(mMsg);
			items.Add("index", index);
			items.Add("istate", istate);
			items.Add("strTitle", strTitle);

				InterClientEvent.Call_NOTIFY_MAIL_TITLE(items);
		}
		
		
		/// <summary>
		/// The message starts with the content string, followed by index, istate and recivetime,
		/// then a count-prefixed list of attachment triples. All of these are combined into one
		/// object-valued dictionary for NOTIFY_MAIL_DATA.
		/// </summary>
		private void netNotifyMailData (ByteArray mMsg) {
			Dictionary<string, object> item = new Dictionary<string, object>();
			List<Dictionary<string, int>> items = new List<Dictionary<string, int>>();
					string strContent  = readString(mMsg);
		int index	 = mMsg.readInt();
		int istate	 = mMsg.readInt();
		int recivetime	 = mMsg.readInt();
// Each attachment takes three ints, so a gooddatasize of 2 consumes six more ints. A size of 0
// leaves "items" as an empty list.
int gooddatasize = mMsg.readInt();
for (int i = 0; i < gooddatasize; ++i)
{
			Dictionary<string, int> maildatas = new Dictionary<string, int>();
			int	type_id	 = mMsg.readInt();
int	num	 = mMsg.readInt();
int	flag	 = mMsg.readInt();
					maildatas.Add("type_id", type_id);
			maildatas.Add("num", num);
			maildatas.Add("flag", flag);
			items.Add(maildatas);
}
			item.Add("strContent", strContent);
			item.Add("index", index);
			item.Add("istate", istate);
			item.Add("recivetime", recivetime);
			item.Add("items", items);
				InterClientEvent.Call_NOTIFY_MAIL_DATA(item);
		}
		/// <summary>
		/// Three ints for one mail entry's open and new state are forwarded as they arrive.
		/// </summary>
		private void netNotifyMailItem (ByteArray mMsg) {
			Dictionary<string,int> req = new Dictionary<string,int>();
			int index	 = mMsg.readInt();
int openstate	 = mMsg.readInt();
int mailnewstate	 = mMsg.readInt();
			req.Add("index",index);
			req.Add("openstate", openstate);
			req.Add("mailnewstate", mailnewstate);
				InterClientEvent.Call_NOTIFY_MAIL_ITEM(req);
		}
		
		/// <summary>
		/// Decodes one full mount definition in a fixed layout. It has nine header fields, with
		/// mNextExp read unsigned, then twenty bonus values and nineteen per-upgrade values, then
		/// the name and description strings. The definition is cached in mMountDesp under its type
		/// id, replacing any earlier one for that type.
		/// </summary>
		private void netNotifyMountDesp(ByteArray mMsg) {

			InterMountDef mount = new InterMountDef();
			mount.mType_id = mMsg.readInt();
			mount.mResource_id = mMsg.readInt();
			mount.mCoin_id = mMsg.readInt();
			mount.mNextExp = mMsg.readUnsignedInt();
			mount.mGrade = mMsg.readInt();
			mount.mNeed_player_level = mMsg.readInt();
			mount.mNeed_job = mMsg.readInt();
			mount.mUp_to_type_id = mMsg.readInt();
			mount.mSub_level_num = mMsg.readInt();

			mount.mAdd_hp = mMsg.readInt();
			mount.mAdd_mp = mMsg.readInt();
			mount.mAdd_ac = mMsg.readInt();
			mount.mAdd_acmax = mMsg.readInt();
			mount.mAdd_mac = mMsg.readInt();
			mount.mAdd_macmax = mMsg.readInt();
			mount.mAdd_dc = mMsg.readInt();
			mount.mAdd_dcmax = mMsg.readInt();
			mount.mAdd_mc = mMsg.readInt();
			mount.mAdd_mcmax = mMsg.readInt();
			mount.mAdd_sc = mMsg.readInt();
			mount.mAdd_sc_max = mMsg.readInt();
			mount.mAdd_luck = mMsg.readInt();
			mount.mAdd_crit_rate = mMsg.readInt();
			mount.mAdd_accuracy = mMsg.readInt();
			mount.mAdd_dodge = mMsg.readInt();
			mount.mAdd_xuxue_prob = mMsg.readInt();
			mount.mAdd_xuxue_pre = mMsg.readInt();
			mount.mAdd_Speed = mMsg.readInt();
			mount.mAdd_comat_effectiveness = mMsg.readInt();
			
			
			mount.mAdd_hp_up = mMsg.readInt();
			mount.mAdd_mp_up = mMsg.readInt();
			mount.mAdd_ac_up = mMsg.readInt();
			mount.mAdd_acmax_up = mMsg.readInt();
			mount.mAdd_mac_up = mMsg.readInt();
			mount.mAdd_macmax_up = mMsg.readInt();
			mount.mAdd_dc_up = mMsg.readInt();
			mount.mAdd_dcmax_up = mMsg.readInt();
			mount.mAdd_mc_up = mMsg.readInt();
			mount.mAdd_mcmax_up = mMsg.readInt();
			mount.mAdd_sc_up = mMsg.readInt();
			mount.mAdd_sc_max_up = mMsg.readInt();
			mount.mAdd_luck_up = mMsg.readInt();
			mount.mAdd_crit_rate_up = mMsg.readInt();
			mount.mAdd_accuracy_up = mMsg.readInt();
			mount.mAdd_dodge_up = mMsg.readInt();
			mount.mAdd_xuxue_prob_up = mMsg.readInt();
			mount.mAdd_xuxue_pres_up = mMsg.readInt();
			mount.mAdd_comat_effectiveness_up = mMsg.readInt();
			
			mount.mName = this.readString(mMsg);
			mount.mDesp = this.readString(mMsg);
			
			// netNotifyMountChange reads this cache under the same lock, so a definition being
			// stored cannot overlap a lookup.
			lock(mMountDesp){
			if(mMountDesp.ContainsKey(mount.mType_id))
				mMountDesp[mount.mType_id] = mount;
			else
				mMountDesp.Add(mount.mType_id, mount);
			}
			// The event carries null, so listeners must read the updated definition from
			// mMountDesp.
			InterClientEvent.Call_NOTIFY_MOUNT_DESP(null);
		}
		
		
		/// <summary>
		/// Replaces the main character's mMounts with a new object built from flags, index, type,
		/// sub-level, unsigned exp and nineteen bonus values. It then moves the main character's
		/// ghost to the mount's resource id if that differs.
		/// </summary>
		private void netNotifyMountChange(ByteArray mMsg) {
			InterMount mount = new InterMount();
			mount.mFlags = mMsg.readInt();
			mount.mIndexId = mMsg.readInt();
		    mount.mTypeId = mMsg.readInt();
			mount.mSubLevelNum = mMsg.readInt();
			mount.mUExp = mMsg.readUnsignedInt();
			
			mount.mAdd_hp = mMsg.readInt();
			mount.mAdd_mp = mMsg.readInt();
			mount.mAdd_ac = mMsg.readInt();
			mount.mAdd_acmax = mMsg.readInt();
			mount.mAdd_mac = mMsg.readInt();
			mount.mAdd_macmax = mMsg.readInt();
			mount.mAdd_dc = mMsg.readInt();
			mount.mAdd_dcmax = mMsg.readInt();
			mount.mAdd_mc = mMsg.readInt();
			mount.mAdd_mcmax = mMsg.readInt();
			mount.mAdd_sc = mMsg.readInt();
			mount.mAdd_sc_max = mMsg.readInt();
			mount.mAdd_luck = mMsg.readInt();
			mount.mAdd_crit_rate = mMsg.readInt();
			mount.mAdd_accuracy = mMsg.readInt();
			mount.mAdd_dodge = mMsg.readInt();
			mount.mAdd_xuxue_prob = mMsg.readInt();
			mount.mAdd_xuxue_pres = mMsg.readInt();
			mount.mAdd_comat_effectiveness = mMsg.readInt();


			mMainCharacter.mMounts = mount;

			// The resource id comes from the cached definition for mTypeId, so this handler
			// expects netNotifyMountDesp to have delivered that type first.
			int resid  = 0;
			lock(mMountDesp){
			resid = mMountDesp[mount.mTypeId].mResource_id;
			}
			// The ghost is updated only when the resource id differs from mMainCharacter.mMount
			// and the ghost keyed by the main character's ID string exists. PLAYER_CHANGE fires
			// only in that case, while NOTIFY_MOUNT_CHANGE is raised every time.
			if(mMainCharacter.mMount != resid){
			lock(mMap.mGhosts){
			if(mMap.mGhosts.ContainsKey(mMainCharacter.mID.ToString())){
				mMap.mGhosts[mMainCharacter.mID.ToString()].mMount = resid;
				InterClientEvent.Call_PLAYER_CHANGE(mMainCharacter.mID);
			}
			}
			}
			
			InterClientEvent.Call_NOTIFY_MOUNT_CHANGE(null);
					
		}
		private void netNotifyActivatedMount (ByteArray  mMsg) {
			int iState  = mMsg.readInt();
		}
		
		/// <summary>
		/// A mount value of 0 leaves the ghosts untouched and reports flags 1. Any other value
		/// updates or creates the ghost for id and reports flags 0.
		/// </summary>
		private void netNotifyOperatorMount (ByteArray  mMsg) {
			int id	 = mMsg.readInt();
			int mount	 = mMsg.readInt();
			Dictionary<string,int> msg= new Dictionary<string,int>();
			if(mount != 0){
			lock(mMap.mGhosts){
			if (mMap.mGhosts.ContainsKey(id.ToString())){
				InterGhost ghost = mMap.mGhosts[id.ToString()];
				// PLAYER_CHANGE is raised only when the stored mount actually changes, so
				// repeating the same value causes no redraw event.
				if(ghost.mMount != mount){
				ghost.mMount = mount;
				InterClientEvent.Call_PLAYER_CHANGE(id);
				}
				}
			else{
			// An unknown id gets a new ghost carrying only its ID and mount, and no PLAYER_CHANGE
			// is raised for it.
			InterGhost ghost = new InterGhost();
			// The key is the uint's string form, which matches id.ToString() for non-negative ids,
			// so later lookups by id string find this entry.
			ghost.mID = (uint)id;
			ghost.mMount = mount;
			mMap.mGhosts.Add(ghost.mID.ToString(), ghost);
			}
			}
			
			msg.Add("id", id);
			msg.Add("flags", 0);
			InterClientEvent.Call_NOTIFY_OPERATOR_MOUNT(msg);
		}
		else{
			msg.Add("id", id);
			msg.Add("flags", 1);
			InterClientEvent.Call_NOTIFY_OPERATOR_MOUNT(msg);
		}
		}
		/// <summary>
		/// Decodes another character's mount and stores it as that character's mInfoMounts in
		/// mMiniGhosts, keyed by (uint)charid. Unlike the main-character version, this layout
		/// carries mIsActivate and no flags.
		/// </summary>
		private void netNotifyInfoMountChange(ByteArray mMsg) {
			InterMount mount = new InterMount();

			int charid  = mMsg.readInt();
			mount.mIndexId = mMsg.readInt();
			mount.mTypeId = mMsg.readInt();
			mount.mSubLevelNum = mMsg.readInt();
			mount.mIsActivate =  mMsg.readInt();
			mount.mUExp = mMsg.readUnsignedInt();

			mount.mAdd_hp = mMsg.readInt();
			mount.mAdd_mp = mMsg.readInt();
			mount.mAdd_ac = mMsg.readInt();
			mount.mAdd_acmax = mMsg.readInt();
			mount.mAdd_mac = mMsg.readInt();
			mount.mAdd_macmax = mMsg.readInt();
			mount.mAdd_dc = mMsg.readInt();
			mount.mAdd_dcmax = mMsg.readInt();
			mount.mAdd_mc = mMsg.readInt();
			mount.mAdd_mcmax = mMsg.readInt();
			mount.mAdd_sc = mMsg.readInt();
			mount.mAdd_sc_max = mMsg.readInt();
			mount.mAdd_luck = mMsg.readInt();
			mount.mAdd_crit_rate = mMsg.readInt();
			mount.mAdd_accuracy = mMsg.readInt();
			mount.mAdd_dodge = mMsg.readInt();
			mount.mAdd_xuxue_prob = mMsg.readInt();
			mount.mAdd_xuxue_pres = mMsg.readInt();
			mount.mAdd_comat_effectiveness = mMsg.readInt();

			lock(mMap.mMiniGhosts){
			if(mMap.mMiniGhosts.ContainsKey((uint)charid)){
				InterMount oldMount = mMap.mMiniGhosts[(uint)charid].mInfoMounts;
				mMap.mMiniGhosts[(uint)charid].mInfoMounts = mount;
				// PLAYER_CHANGE fires only when an old mount exists and the type ids differ after
				// integer division by 10000000. For example, 12000005 and 12000007 both give 1, so
				// no event is raised, while 12000005 against 23000001 gives 1 against 2, so the
				// event is raised.
				if(oldMount != null && oldMount.mTypeId / 10000000 != mount.mTypeId / 10000000)
					InterClientEvent.Call_PLAYER_CHANGE((uint)charid);
			}
			else{
				// A character not yet known gets a fresh InterGhost holding only the mount, and no
				// event is raised.
				mMap.mMiniGhosts[(uint)charid] = new InterGhost();
				mMap.mMiniGhosts[(uint)charid].mInfoMounts = mount;
			}
			}
		}
		/// <summary>
		/// Only the current and next experience values are stored, on the main character's existing
		/// mMounts object. The leading id is consumed but not compared.
		/// </summary>
		private void netNotifyMountExpChange(ByteArray mMsg) {
			int id = mMsg.readInt();
			uint uExp = mMsg.readUnsignedInt();
			uint nextExp = mMsg.readUnsignedInt();
			mMainCharacter.mMounts.mUExp = uExp;
			mMainCharacter.mMounts.mNextExp = nextExp;
		}
		/// <summary>
		/// Renames the ghost keyed by the id string. If no such ghost exists, the name is dropped
		/// and no event fires.
		/// </summary>
		private void netNotifyNPCNameChange (ByteArray mMsg) {
		
			int id  = mMsg.readInt();
			string name  = this.readString(mMsg);
			lock(mMap.mGhosts){
			if(mMap.mGhosts.ContainsKey(id.ToString())){
				mMap.mGhosts[id.ToString()].mName = name;
				InterClientEvent.Call_NOTIFY_NPC_NAME_CHANGE(id);
			}
			}
		}
		/// <summary>
		/// A collection initializer evaluates its entries in the order written. That makes the
		/// reads follow the message order iVersion, iSkillId, iLevel, then two strings, so
		/// reordering the entries would misread the message.
		/// </summary>
		private void netNotifySkillDesp(ByteArray mMsg) {
			InterClientEvent.Call_SKILL_DESP(
				new Dictionary<string,object>() {
					{"iVersion",		mMsg.readInt()},
					{"iSkillId",		mMsg.readInt()},
					{"iLevel",			mMsg.readInt()},
					{"strSkillDesp1",	readString(mMsg)},
					{"strSkillDesp2",	readString(mMsg)}
				}
			);
		}
		/// <summary>
		/// All fifteen ints are read before the lookup, so the whole record is consumed even when
		/// no change is applied. The strengthening values are written to the main character's item
		/// only if its mTypeID equals item_type_id.
		/// </summary>
		private void netNotifyItemStrongChange (ByteArray mMsg) {
			int item_type_id 			 = mMsg.readInt();
			int item_id				 = mMsg.readInt();
			int iUpgradeCount		 = mMsg.readInt();
			int iStrongHp			 = mMsg.readInt();
        	int iStrongMp			 = mMsg.readInt();
        	int iStrongAc			 = mMsg.readInt();
        	int iStrongAcMax		 = mMsg.readInt();
        	int iStrongMac			 = mMsg.readInt();
       		int iStrongMacMax		 = mMsg.readInt();
        	int iStrongDc			 = mMsg.readInt();
        	int iStrongDcMax		 = mMsg.readInt();
        	int iStrongMc			 = mMsg.readInt();
       		int iStrongMcMax 		 = mMsg.readInt();
       		int iStrongSc 		 = mMsg.readInt();
       		int iStrongScMax 		 = mMsg.readInt();
			// The lock on mItems keeps the type check and all thirteen writes together as one step
			// for other code locking the same collection.
			lock(mMainCharacter.mItems){
			InterItem item = (InterItem)mMainCharacter.mItems[item_id];
			if(item.mTypeID == item_type_id)
			{
				item.mUpgradeCount =iUpgradeCount;
        		item.mStrongHp =			 iStrongHp;
        		item.mStrongMp =			 iStrongMp;
        		item.mStrongAc =			 iStrongAc;
        		item.mStrongAcMax =			 iStrongAcMax;
        		item.mStrongMac =			 iStrongMac;
       			item.mStrongMacMax =		 iStrongMacMax;
        		item.mStrongDc =			 iStrongDc;
        		item.mStrongDcMax =			 iStrongDcMax;
        		item.mStrongMc =			 iStrongMc;
       			item.mStrongMcMax =	 iStrongMcMax;
       			item.mStrongSc =	 iStrongSc;
       			item.mStrongScMax =	 iStrongScMax;
			}
			}
		}
		/// <summary>
		/// The read order is type id, item id, level, exp, hp, then ac, mac, dc, mc and sc, each
		/// followed by its "m" partner. The values go to the main character's item only when the
		/// type id matches.
		/// </summary>
		private void netNotifyItemTalismanChange (ByteArray mMsg) {
			int item_type_id 		    = mMsg.readInt();
			int item_id				    = mMsg.readInt();
			int iTalismanLevel			= mMsg.readInt();
			int iTalismanExp			= mMsg.readInt();
                        int iTalismanHp 			= mMsg.readInt();
        	int iTalismanAc				= mMsg.readInt();
        	int iTalismanAcm			= mMsg.readInt();
			int iTalismanMac			= mMsg.readInt();
        	int iTalismanMacm			= mMsg.readInt();
        	int iTalismanDc				= mMsg.readInt();
       		int iTalismanDcm			= mMsg.readInt();
        	int iTalismanMc				= mMsg.readInt();
        	int iTalismanMcm			= mMsg.readInt();
        	int iTalismanSc				= mMsg.readInt();
        	int iTalismanScm			= mMsg.readInt();
			lock(mMainCharacter.mItems){
			InterItem item = (InterItem)mMainCharacter.mItems[item_id];
			if(item.mTypeID == item_type_id)
			{
				// The assignments are in a different order from the reads, but each field takes
				// the local read for it, so the order here has no effect.
				item.mTalisman_level		= iTalismanLevel;
				item.mTalisman_exp			= iTalismanExp;
                                item.mTalisman_hp			= iTalismanHp;
				item.mTalisman_ac			= iTalismanAc;
				item.mTalisman_acm			= iTalismanAcm;
				item.mTalisman_mac			= iTalismanMac;
				item.mTalisman_macm		    = iTalismanMacm;
				item.mTalisman_dc		    = iTalismanDc;
				item.mTalisman_dcm		    = iTalismanDcm;
				item.mTalisman_sc		    = iTalismanSc;
				item.mTalisman_scm		    = iTalismanScm;
				item.mTalisman_mc		    = iTalismanMc;
				item.mTalisman_mcm		    = iTalismanMcm;
			}
			}
		}
		/// <summary>
		/// This is the same layout as the main-character strengthening message, prefixed with
		/// player_id. The target is that player's mInfoItems inside mMiniGhosts, guarded by the
		/// lock on mMiniGhosts.
		/// </summary>
		private void netNotifyInfoItemStrongChange (ByteArray mMsg) {
			int player_id  		 = mMsg.readInt();
			int item_type_id 			 = mMsg.readInt();
			int item_id				 = mMsg.readInt();
			int iUpgradeCount		 = mMsg.readInt();
			int iStrongHp			 = mMsg.readInt();
        	int iStrongMp			 = mMsg.readInt();
        	int iStrongAc			 = mMsg.readInt();
        	int iStrongAcMax		 = mMsg.readInt();
        	int iStrongMac			 = mMsg.readInt();
       		int iStrongMacMax		 = mMsg.readInt();
        	int iStrongDc			 = mMsg.readInt();
        	int iStrongDcMax		 = mMsg.readInt();
        	int iStrongMc			 = mMsg.readInt();
       		int iStrongMcMax 		 = mMsg.readInt();
       		int iStrongSc 		 = mMsg.readInt();
       		int iStrongScMax 		 = mMsg.readInt();
			lock(mMap.mMiniGhosts){
			InterItem item = (InterItem)mMap.mMiniGhosts[(uint)player_id].mInfoItems[item_id];
			if(item.mTypeID == item_type_id)
			{
				item.mUpgradeCount =iUpgradeCount;
        		item.mStrongHp =			 iStrongHp;
        		item.mStrongMp =			 iStrongMp;
        		item.mStrongAc =			 iStrongAc;
        		item.mStrongAcMax =			 iStrongAcMax;
        		item.mStrongMac =			 iStrongMac;
       			item.mStrongMacMax =		 iStrongMacMax;
        		item.mStrongDc =			 iStrongDc;
        		item.mStrongDcMax =			 iStrongDcMax;
        		item.mStrongMc =			 iStrongMc;
       			item.mStrongMcMax =	 iStrongMcMax;
       			item.mStrongSc =	 iStrongSc;
       			item.mStrongScMax =	 iStrongScMax;
			}
			}
		}
		/// <summary>
		/// This is the talisman counterpart for another player. It has the player_id prefix and the
		/// same type-id check before any field is written.
		/// </summary>
		private void netNotifyInfoItemTalismanChange (ByteArray mMsg) {
			int player_id  		 = mMsg.readInt();
			int item_type_id 	     	 = mMsg.readInt();
			int item_id			     = mMsg.readInt();
			int iTalismanLevel	     = mMsg.readInt();
			int iTalismanExp	     = mMsg.readInt();
                        int iTalismanHp		     = mMsg.readInt();
          		int iTalismanAc		     = mMsg.readInt();
       			int iTalismanAcm	     = mMsg.readInt();
			int iTalismanMac	     = mMsg.readInt();
     			int iTalismanMacm	     = mMsg.readInt();
        		int iTalismanDc		     = mMsg.readInt();
       			int iTalismanDcm	     = mMsg.readInt();
        		int iTalismanMc		     = mMsg.readInt();
        		int iTalismanMcm	     = mMsg.readInt();
        		int iTalismanSc		     = mMsg.readInt();
        		int iTalismanScm	     = mMsg.readInt();
			lock(mMap.mMiniGhosts){	
			InterItem item = (InterItem)mMap.mMiniGhosts[(uint)player_id].mInfoItems[item_id];
			if(item.mTypeID == item_type_id)
			{
				item.mTalisman_level		= iTalismanLevel;
				item.mTalisman_exp			= iTalismanExp;
                                item.mTalisman_hp			= iTalismanHp;
				item.mTalisman_ac			= iTalismanAc;
				item.mTalisman_acm			= iTalismanAcm;
				item.mTalisman_mac			= iTalismanMac;
				item.mTalisman_macm		    = iTalismanMacm;
				item.mTalisman_dc		    = iTalismanDc;
				item.mTalisman_dcm		    = iTalismanDcm;
				item.mTalisman_sc		    = iTalismanSc;
				item.mTalisman_scm		    = iTalismanScm;
				item.mTalisman_mc		    = iTalismanMc;
				item.mTalisman_mcm		    = iTalismanMcm;
			}
			}
		}
		/// <summary>
		/// type selects the trade list: 100 means the own side's mThisTradeItems and 101 the other
		/// side's mDesTradeItems. For any other value the record is consumed but nothing changes.
		/// </summary>
		private void netNotifyTradeItemStrongChange (ByteArray mMsg) {
			int type 			 = mMsg.readInt();
			int item_type_id 			 = mMsg.readInt();
			int item_id				 = mMsg.readInt();
			int iUpgradeCount		 = mMsg.readInt();
			int iStrongHp			 = mMsg.readInt();
        	int iStrongMp			 = mMsg.readInt();
        	int iStrongAc			 = mMsg.readInt();
        	int iStrongAcMax		 = mMsg.readInt();
        	int iStrongMac			 = mMsg.readInt();
       		int iStrongMacMax		 = mMsg.readInt();
        	int iStrongDc			 = mMsg.readInt();
        	int iStrongDcMax		 = mMsg.readInt();
        	int iStrongMc			 = mMsg.readInt();
       		int iStrongMcMax 		 = mMsg.readInt();
       		int iStrongSc 		 = mMsg.readInt();
       		int iStrongScMax 		 = mMsg.readInt();
			if(type == 100) //己方
			{
				var mTradeItems = mMainCharacter.mThisTradeItems;
				// The item must already be in the chosen trade list and match item_type_id before
				// its strengthening fields are overwritten.
				if(mTradeItems.ContainsKey(item_id)){
				lock(mMainCharacter.mThisTradeItems){
				InterItem item = (InterItem)mTradeItems[item_id];
				if(item.mTypeID == item_type_id)
				{
					item.mUpgradeCount =iUpgradeCount;
					item.mStrongHp =			 iStrongHp;
					item.mStrongMp =			 iStrongMp;
					item.mStrongAc =			 iStrongAc;
					item.mStrongAcMax =			 iStrongAcMax;
					item.mStrongMac =			 iStrongMac;
					item.mStrongMacMax =		 iStrongMacMax;
					item.mStrongDc =			 iStrongDc;
					item.mStrongDcMax =			 iStrongDcMax;
					item.mStrongMc =			 iStrongMc;
					item.mStrongMcMax =	 iStrongMcMax;
					item.mStrongSc =	 iStrongSc;
					item.mStrongScMax =	 iStrongScMax;
				}
				}
				}
			}
			else if(type == 101) //对方
			{
				var mTradeItems = mMainCharacter.mDesTradeItems;
				if(mTradeItems.ContainsKey(item_id)){
				lock(mMainCharacter.mDesTradeItems){
				InterItem item = (InterItem)mTradeItems[item_id];
				if(item.mTypeID == item_type_id)
				{
					item.mUpgradeCount =iUpgradeCount;
					item.mStrongHp =			 iStrongHp;
					item.mStrongMp =			 iStrongMp;
					item.mStrongAc =			 iStrongAc;
					item.mStrongAcMax =			 iStrongAcMax;
					item.mStrongMac =			 iStrongMac;
					item.mStrongMacMax =		 iStrongMacMax;
					item.mStrongDc =			 iStrongDc;
					item.mStrongDcMax =			 iStrongDcMax;
					item.mStrongMc =			 iStrongMc;
					item.mStrongMcMax =	 iStrongMcMax;
					item.mStrongSc =	 iStrongSc;
					item.mStrongScMax =	 iStrongScMax;
				}
				}
				}
			}
		}
		/// <summary>
		/// This is the talisman variant of the trade update. It uses the same 100/101 side selector
		/// and the same presence and type checks.
		/// </summary>
		private void netNotifyTradeItemTalismanChange (ByteArray mMsg) {
			int type 			= mMsg.readInt();
			int item_type_id 	     	 = mMsg.readInt();
			int item_id				 = mMsg.readInt();
			int iTalismanLevel		    = mMsg.readInt();
			int iTalismanExp			= mMsg.readInt();
            int iTalismanHp		     	= mMsg.readInt();
        	int iTalismanAc				= mMsg.readInt();
        	int iTalismanAcm			= mMsg.readInt();
       		int iTalismanMac			= mMsg.readInt();
        	int iTalismanMacm			= mMsg.readInt();
        	int iTalismanDc				= mMsg.readInt();
       		int iTalismanDcm			= mMsg.readInt();
        	int iTalismanMc				= mMsg.readInt();
       		int iTalismanMcm			= mMsg.readInt();
        	int iTalismanSc				= mMsg.readInt();
        	int iTalismanScm			= mMsg.readInt();
			if(type == 100) //己方
			{
				var mTradeItems = mMainCharacter.mThisTradeItems;
				if(mTradeItems.ContainsKey(item_id)){
				lock(mMainCharacter.mThisTradeItems){
				InterItem item = (InterItem)mTradeItems[item_id];
				if(item.mTypeID == item_type_id)
				{
					
					item.mTalisman_level		= iTalismanLevel;
					item.mTalisman_exp			= iTalismanExp;
                                        item.mTalisman_hp			= iTalismanHp;
					item.mTalisman_ac			= iTalismanAc;
					item.mTalisman_acm			= iTalismanAcm;
					item.mTalisman_mac			= iTalismanMac;
					item.mTalisman_macm		    = iTalismanMacm;
					item.mTalisman_dc		    = iTalismanDc;
					item.mTalisman_dcm		    = iTalismanDcm;
					item.mTalisman_sc		    = iTalismanSc;
					item.mTalisman_scm		    = iTalismanScm;
					item.mTalisman_mc		    = iTalismanMc;
					item.mTalisman_mcm		    = iTalismanMcm;
				}
				}
				}
			}
			else if(type == 101) //对方
			{
				var mTradeItems = mMainCharacter.mDesTradeItems;
				if(mTradeItems.ContainsKey(item_id)){
				lock(mMainCharacter.mDesTradeItems){
				InterItem item = (InterItem)mTradeItems[item_id];
				if(item.mTypeID == item_type_id)
				{
					item.mTalisman_level		= iTalismanLevel;
					item.mTalisman_exp			= iTalismanExp;
                                        item.mTalisman_hp			= iTalismanHp;
					item.mTalisman_ac			= iTalismanAc;
					item.mTalisman_acm			= iTalismanAcm;
					item.mTalisman_mac			= iTalismanMac;
					item.mTalisman_macm		    = iTalismanMacm;
					item.mTalisman_dc		    = iTalismanDc;
					item.mTalisman_dcm		    = iTalismanDcm;
					item.mTalisman_sc		    = iTalismanSc;
					item.mTalisman_scm		    = iTalismanScm;
					item.mTalisman_mc		    = iTalismanMc;
					item.mTalisman_mcm		    = iTalismanMcm;
				}
				}
				}
			}
		}
		/// <summary>
		/// Decodes item_id, eleven bonus ints, a name, an icon id and a quality for one player's
		/// item. It writes them to the main character's items or to another player's mInfoItems,
		/// depending on player_id. Unlike the strengthening handlers, there is no type-id check,
		/// and the name, icon and quality are overwritten too.
		/// </summary>
		private void netNotifyMountEquipChange(ByteArray mMsg) {
			int player_id 		 = mMsg.readInt();
			int item_id				 = mMsg.readInt();
        	int iAddHp				 = mMsg.readInt();
        	int iAddAC				 = mMsg.readInt();
        	int iAddACMax			 = mMsg.readInt();
       		int iAddMAC				 = mMsg.readInt();
        	int iAddMACMax			 = mMsg.readInt();
        	int iAddDC				 = mMsg.readInt();
       		int iAddDCMax			 = mMsg.readInt();
        	int iAddMC				 = mMsg.readInt();
        	int iAddMCMax			 = mMsg.readInt();
			int iAddSC				 = mMsg.readInt();
			int iAddSCMax			 = mMsg.readInt();
			string name				 = this.readString(mMsg);
			int iconid				 = mMsg.readInt();
			int iQuility            = mMsg.readInt();
			// Widening mID to long lets it be compared by value with the signed player_id.
			if((long)mMainCharacter.mID == player_id){
			lock(mMainCharacter.mItems){
			InterItem item = (InterItem)mMainCharacter.mItems[item_id];
				item.mAddHp = iAddHp;
				item.mAddAC = iAddAC;
				item.mAddACMax = iAddACMax;
				item.mAddMAC = iAddMAC;
				item.mAddMACMax = iAddMACMax;
				item.mAddDC = iAddDC;
				item.mAddDCMax = iAddDCMax;
				item.mAddMC = iAddMC;
				item.mAddMCMax = iAddMCMax;
				item.mAddSC = iAddSC;
				item.mAddSCMax = iAddSCMax;
				item.mName = name;
				item.mIconID = iconid;
				item.mQuality = iQuility;
			}
			}else{
			lock(mMap.mMiniGhosts){
			InterItem item = (InterItem)mMap.mMiniGhosts[(uint)player_id].mInfoItems[item_id];
				item.mAddHp = iAddHp;
				item.mAddAC = iAddAC;
				item.mAddACMax = iAddACMax;
				item.mAddMAC = iAddMAC;
				item.mAddMACMax = iAddMACMax;
				item.mAddDC = iAddDC;
				item.mAddDCMax = iAddDCMax;
				item.mAddMC = iAddMC;
				item.mAddMCMax = iAddMCMax;
				item.mAddSC = iAddSC;
				item.mAddSCMax = iAddSCMax;
				item.mName = name;
				item.mIconID = iconid;
				item.mQuality = iQuility;
			}
			}
		}
		
		/// <summary>
		/// Replaces mStrongData with a count-prefixed list of ints, kept in the order received. A
		/// count of 0 leaves the list empty. No event is raised.
		/// </summary>
		private void netNotifyUpGradeLevelAddRate (ByteArray  mMsg) {
			mStrongData.Clear();
			int count = mMsg.readInt();
			int value = 0;
			for (int i=0; i<count; i++) {
			value = mMsg.readInt();
			mStrongData.Add(value);
			}
		}
		 
		/// <summary>
		/// Decodes a suit set in this order: id, name, iAllSetNum, a count-prefixed list of
		/// equipment ids, then iSize blocks of suitNum, an attribute string and a count-prefixed
		/// int list. The result is stored in mSuitSetDesp under iSuitSetId, replacing any earlier
		/// entry.
		/// </summary>
		private void netNotifySuitSetDesp(ByteArray  mMsg) {
			Dictionary<string,object> info = new Dictionary<string,object>();	
			Dictionary<string,object> paramInfo = null;		
			List<Dictionary<string,object>> paramlist = new List<Dictionary<string,object>>();	
			int iSuitSetId = mMsg.readInt();
			string name = this.readString(mMsg);
			int iAllSetNum = mMsg.readInt();
			int equipSize  = mMsg.readInt();
			List<int> equipIDList = new List<int>();
			for(int i = 0;i< equipSize;i++){
				int id  = mMsg.readInt();
				equipIDList.Add(id);
			}
			int iSize = mMsg.readInt();
			
			int suitNum = 0;
			string strAttribs = "";		
			int size = 0;
			List<int> iValue=null;
			// Each block is read in full before the next begins. For example, iSize 2 with inner
			// sizes 3 and 1 reads two ints, two strings and two more ints, plus four values.
			for(int i = 0;i< iSize;i++){
				paramInfo = new Dictionary<string,object>();
			    suitNum = mMsg.readInt();
			    strAttribs = this.readString(mMsg);
			    size = mMsg.readInt();
			    iValue = new List<int>();
				for(int j = 0;j< size;j++){
				    iValue.Add(mMsg.readInt());
			   }
			    paramInfo.Add("suitNum",suitNum);
			    paramInfo.Add("strAttribs",strAttribs);
			    // The stored counts ("size", "equipSize", "iSize") always equal the lengths of the
			    // lists stored beside them, because those lists are filled by exactly that many
			    // reads.
			    paramInfo.Add("size",size);
			    paramInfo.Add("iValue",iValue);
			    paramlist.Add(paramInfo);
			}
			info.Add("iSuitSetId",iSuitSetId);
			info.Add("name",name);
			info.Add("iAllSetNum",iAllSetNum);
			info.Add("equipSize",equipSize);
			info.Add("equipIDList",equipIDList);
			info.Add("iSize",iSize);
			info.Add("paramlist",paramlist);
			if(mSuitSetDesp.ContainsKey(iSuitSetId)){
			mSuitSetDesp[iSuitSetId] = info;
			}else{
			mSuitSetDesp.Add(iSuitSetId,info);
		}
		}
		
		/// <summary>
		/// Eight appearance ints are forwarded in fixed order to NOTIFY_CHART_PLAYER_FACADE, with
		/// nothing cached.
		/// </summary>
		private void netNotifyChartPlayerFacade(ByteArray  mMsg) {
			int cloth =  mMsg.readInt();
			int weapon = mMsg.readInt();
			int mount = mMsg.readInt();
			int wing  = mMsg.readInt();
			int helmet = mMsg.readInt();
			int auratype = mMsg.readInt();
			int addparam1 = mMsg.readInt();
			int addparam2 = mMsg.readInt();
			InterClientEvent.Call_NOTIFY_CHART_PLAYER_FACADE(new Dictionary<string,int>() {
				{"cloth", cloth}, 
				{"weapon", weapon}, 
				{"mount", mount}, 
				{"wing", wing}, 
				{"helmet", helmet}, 
				{"auratype", auratype}, 
				{"addparam1", addparam1},
				{"addparam2", addparam2}
			});
		}
        
        /// <summary>
        /// Reads type, totalNum and num, then a count-prefixed list of (type_id, good_name, others)
        /// records. The list goes into "good_array", and all keys are object-typed.
        /// </summary>
        private void netNotifyRearmResult(ByteArray  mMsg) {
            int size = 0;
            Dictionary<object,object> rearmInfo = new Dictionary<object,object>();
            Dictionary<object, object> itemInfo;
            List<object> reItems = new List<object>();
            rearmInfo.Add("type", mMsg.readInt());
            rearmInfo.Add("totalNum", mMsg.readInt());
            rearmInfo.Add("num", mMsg.readInt());
            size = mMsg.readInt();
            for(int i = 0; i < size; i++)
            {
                itemInfo = new Dictionary<object,object>();
                itemInfo.Add("type_id", mMsg.readInt());
                itemInfo.Add("good_name", this.readString(mMsg));
                itemInfo.Add("others", mMsg.readInt());
                reItems.Add(itemInfo);
            }
            // remain_time and exp_add come after the item list in the message, so they must be
            // read after the loop even though they sit in the top-level dictionary.
            rearmInfo.Add("remain_time", mMsg.readInt());
            rearmInfo.Add("exp_add", mMsg.readInt());
            rearmInfo.Add("good_array", reItems);
            InterClientEvent.Call_NOTIFY_REARM_RESULT(rearmInfo);
        }
	}
}
