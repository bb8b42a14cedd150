/*
 * Holds one game client's TCP connection to the server, plus a large set of server-supplied
 * settings and status values that are exposed as plain public fields or as properties whose
 * accessors take a lock. TheInit starts an asynchronous IPv4 TCP connect. When it completes,
 * connectCallback starts a foreground receive thread running processRecv, creates a 1-second timer
 * and a 20 ms timer, fills the mDict/mDict2 tables and reports success or failure through
 * InterClientEvent.Call_NOTIFY_CONNECT. Each request method builds a ByteArray for one command
 * number, appends its arguments in a fixed order and hands it to SendMsg. DestroyTheEnd undoes the
 * setup: it stops the receive thread first, then releases the timers and shared objects.
 */
using System;

using System.Collections.Generic;

using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Threading;
using System.Timers;

namespace InterMsg {
    public partial class InterClient {
        // config
        public int mCharListChinaLimit = 0;
        public uint mCharListChinaLimitTick = 0;
        public uint mVcoinShopNpcID = 0;
        public int mMoveStep = 0;
        public int mMoveStepRes = 0;
        public int mFreeDirectFly = 0;
        public int mWarState = 0;
        public int mInpositionReliveLevel = 0;
        public int mChinaLimitLv = 0;
        public int mChinaLimitTime = 0;
        public uint mChinaLimitTimeTick = 0;
        public int mOfflineTime = 0;
        public int mOfflineTimeValide = 0;
        public int mOfflineTimeValideMax = 0;
        public int mOfflineExp = 0;
        public int mOfflinePrice1 = 0;
        public int mOfflinePrice2 = 0;
        public int mOfflinePrice4 = 0;
        public int mChartType = 0;
        public int mChartPage = 0;
        public int mChartMyRank = 0;
        public int mConsignBuyType = 0;
        public int mConsignBuyPage = 0;
        public int mHuntType = 0;
        public int mFreeHuntTimes = 0;
        public int mHuntLifeTimes = 0;
        public int mHuntBuyTimes = 0;
        public int mLightHuntTimes = 0;
        public int mProsperity = 0;
        public int mProsperityNext = 0;
        public int mInfoItemExchangeResult = 0;
        public int mInfoItemExchangePos = 0;
        public int mInfoItemExchangeTypeID = 0;
        public int mBlackBoardFlags = 0;
        public int mStatusQiseshendanAC = 0;
        public int mStatusQiseshendanACMax = 0;
        public int mStatusQiseshendanMAC = 0;
        public int mStatusQiseshendanMACMax = 0;
        public int mStatusQiseshendanDC = 0;
        public int mStatusQiseshendanDCMax = 0;
        public int mStatusQiseshendanMC = 0;
        public int mStatusQiseshendanMCMax = 0;
        public int mStatusQiseshendanSC = 0;
        public int mStatusQiseshendanSCMax = 0;
        public int mStatusQiseshendanHpmaxBase = 0;
        public int mStatusQiseshendanHpmaxGap = 0;
        public int mStatusQiseshendanMpmaxBase = 0;
        public int mStatusQiseshendanMpmaxGap = 0;
        public int mStatusYuanshenhutiAC = 0;
        public int mStatusYuanshenhutiACMax = 0;
        public int mStatusYuanshenhutiMAC = 0;
        public int mStatusYuanshenhutiMACMax = 0;
        public int mStatusYuanshenhutiDC = 0;
        public int mStatusYuanshenhutiDCMax = 0;
        public int mStatusYuanshenhutiMC = 0;
        public int mStatusYuanshenhutiMCMax = 0;
        public int mStatusYuanshenhutiSC = 0;
        public int mStatusYuanshenhutiSCMax = 0;
        public int mStatusVipAC = 0;
        public int mStatusVipACMax = 0;
        public int mStatusVipMAC = 0;
        public int mStatusVipMACMax = 0;
        public int mStatusVipDC = 0;
        public int mStatusVipDCMax = 0;
        public int mStatusVipMC = 0;
        public int mStatusVipMCMax = 0;
        public int mStatusVipSC = 0;
        public int mStatusVipSCMax = 0;
        public int mStatusVipHp = 0;
        public int mStatusBaqihutiAC = 0;
        public int mStatusBaqihutiACMax = 0;
        public int mStatusBaqihutiMAC = 0;
        public int mStatusBaqihutiMACMax = 0;
        public int mStatusBaqihutiDC = 0;
        public int mStatusBaqihutiDCMax = 0;
        public int mStatusBaqihutiMC = 0;
        public int mStatusBaqihutiMCMax = 0;
        public int mStatusBaqihutiSC = 0;
        public int mStatusBaqihutiSCMax = 0;
        public int mDeleteExchangeUpdFromEquip = 0;
        public int mDieDropBagProb = 0;
        public int mDieDropLoadProb = 0;
        /// <summary>
        /// Ping bookkeeping is kept as uint, the same type getcurtime returns, so values from both
        /// can be compared without conversion.
        /// </summary>
        public uint mPingTick = 0;
        public uint mPingTime = 0;
        public uint mPingWatchDog = 0;
        public int mUpstoneSuitSetMinLevel = 0;
        public int mTradeLimitVcoinDay = 0;
        public int mGemStoneFusionNum = 0;
        public int mUpStoneMaxLevel = 0;
        public int mGemStoneMaxLevel = 0;
        public int mGemStoneDebrislType = 0;
        public int mGemStoneTypeMax = 0;
        public int mFusionPriorityBindFlag = 0;
        public int mMaxWarEmailNum = 0;
        public int mRunTag = 0;
        /// <summary>
        /// The single socket that TheInit creates; connectCallback receives the same object back
        /// through the AsyncState of the connect call.
        /// </summary>
        private Socket mSock;
        private string mServer;
        private string mPort;
        private string mSessionID;
        private string mMainCharacterName;
        /// <summary>
        /// connectCallback creates this with a 1000 ms interval and the SpringBeauty handler but
        /// does not start it; DestroyTheEnd stops it and unhooks the handler.
        /// </summary>
        private System.Timers.Timer mBeautyTimer;
        /// <summary>
        /// Because these are static, every InterClient instance in the process shares the same two
        /// values.
        /// </summary>
        private static uint mBeautySrcId;
        private static uint mTempSrcId;
        private bool mMsgLengthReaded;
        private int mMsgLength;
        private int mLastCommand;
        /// <summary>
        /// The receive thread started by connectCallback; DestroyTheEnd only tears anything down
        /// while this thread exists and is alive.
        /// </summary>
        private Thread thread;
        /// <summary>
        /// Base instant for getcurtime; every millisecond tick it returns is measured from here.
        /// </summary>
        private DateTime startdt;
        /// <summary>
        /// Created in connectCallback with a 20 ms interval and started immediately; its Elapsed
        /// handler is processDelayTimerSafe.
        /// </summary>
        private System.Timers.Timer mDelayTimer;
        private System.Timers.Timer mRunResDelayTimer;
        public int StrengthenNum = 0;


        /// <summary>
        /// Each string property locks the object currently held in its backing field, so a get and
        /// a set on the same property are serialized while that field keeps the same reference.
        /// </summary>
        public string mGuildCondition {
            get { lock(_mGuildCondition) { return _mGuildCondition;} }
            set { lock(_mGuildCondition) { _mGuildCondition = value;}}
        }
        public string mRegURL{
            get { lock(_mRegURL) { return _mRegURL;} }
            set { lock(_mRegURL) { _mRegURL = value;}}
        }
        public string mLoginURL{
            get { lock(_mLoginURL) { return _mLoginURL;} }
            set { lock(_mLoginURL) { _mLoginURL = value;}}
        }
        public string mPayURL{
            get { lock(_mPayURL) { return _mPayURL;} }
            set { lock(_mPayURL) { _mPayURL = value;}}
        }
        public string mWebhomeURL{
            get { lock(_mWebhomeURL) { return _mWebhomeURL;} }
            set { lock(_mWebhomeURL) { _mWebhomeURL = value;}}
        }
        public string mBBSURL{
            get { lock(_mBBSURL) { return _mBBSURL;} }
            set { lock(_mBBSURL) { _mBBSURL = value;}}
        }
        public string mDownloadURL{
            get { lock(_mDownloadURL) { return _mDownloadURL;} }
            set { lock(_mDownloadURL) { _mDownloadURL = value;}}
        }
        public string mKefuURL{
            get { lock(_mKefuURL) { return _mKefuURL;} }
            set { lock(_mKefuURL) { _mKefuURL = value;}}
        }
        public string mFangchmURL{
            get { lock(_mFangchmURL) { return _mFangchmURL;} }
            set { lock(_mFangchmURL) { _mFangchmURL = value;}}
        }
        public string mInfoItemExchangeMsg{
            get { lock(_mInfoItemExchangeMsg) { return _mInfoItemExchangeMsg;} }
            set { lock(_mInfoItemExchangeMsg) { _mInfoItemExchangeMsg = value;}}
        }
        public string mBlackBoardTitle{
            get { lock(_mBlackBoardTitle) { return _mBlackBoardTitle;} }
            set { lock(_mBlackBoardTitle) { _mBlackBoardTitle = value;}}
        }
        public string mBlackBoardMsg{
            get { lock(_mBlackBoardMsg) { return _mBlackBoardMsg;} }
            set { lock(_mBlackBoardMsg) { _mBlackBoardMsg = value;}}
        }
        public string mKingGuild = null;
        public string mResPath{
            get { lock(_mResPath) { return _mResPath;} }
            set { lock(_mResPath) { _mResPath = value;}}
        }

        // status
        public List<InterChar> mCharList {
            // The getter hands back the list reference itself, so any iteration or change a caller
            // makes after the getter returns happens outside this lock.
            get { lock(_mCharList) { return _mCharList;} }
            set { lock(_mCharList) { _mCharList = value;}}
        }
        /// <summary>
        /// Unlike the other properties, this one locks a separate _mMainCharacterLock object, so
        /// the lock object does not change when the character is replaced or set to null, as
        /// DestroyTheEnd does.
        /// </summary>
        public InterCharacter mMainCharacter {
            get { lock(_mMainCharacterLock) { return _mMainCharacter;} }
            set { lock(_mMainCharacterLock) { _mMainCharacter = value;}}
        }
        public List<int> mStrongData {
            get { lock(_mStrongData) { return _mStrongData;} }
            set { lock(_mStrongData) { _mStrongData = value;}}
        }
        public Dictionary<object,InterMountDef> mMountDesp {
            get { lock(_mMountDesp) { return _mMountDesp;} }
            set { lock(_mMountDesp) { _mMountDesp = value;}}
        }
        public Dictionary<string,object> mEnable_Window {
            get { lock(_mEnable_Window) { return _mEnable_Window;} }
            set { lock(_mEnable_Window) { _mEnable_Window = value;}}
        }
        public Dictionary<object,object> mCountDownTime {
            get { lock(_mCountDownTime) { return _mCountDownTime;} }
            set { lock(_mCountDownTime) { _mCountDownTime = value;}}
        }
        public Dictionary<object,object> mGemList {
            get { lock(_mGemList) { return _mGemList;} }
            set { lock(_mGemList) { _mGemList = value;}}
        }
        public Dictionary<object,object> mEquipWindow {
            get { lock(_mEquipWindow) { return _mEquipWindow;} }
            set { lock(_mEquipWindow) { _mEquipWindow = value;}}
        }
        public Dictionary<int,Dictionary<int,InterEquipWindow>> mTargetEquipWindow {
            get { lock(_mTargetEquipWindow) { return _mTargetEquipWindow;} }
            set { lock(_mTargetEquipWindow) { _mTargetEquipWindow = value;}}
        }
        public Dictionary<object,object> mSkillDesp {
            get { lock(_mSkillDesp) { return _mSkillDesp;} }
            set { lock(_mSkillDesp) { _mSkillDesp = value;}}
        }
        public Dictionary<int,object> mSuitSetDesp {
            get { lock(_mSuitSetDesp) { return _mSuitSetDesp;} }
            set { lock(_mSuitSetDesp) { _mSuitSetDesp = value;}}
        }
        public Dictionary<object,object> mVcoinShopItemList {
            get { lock(_mVcoinShopItemList) { return _mVcoinShopItemList;} }
            set { lock(_mVcoinShopItemList) { _mVcoinShopItemList = value;}}
        }
        public List<object> mTreasureList {
            get { lock(_mTreasureList) { return _mTreasureList;} }
            set { lock(_mTreasureList) { _mTreasureList = value;}}
        }
        public List<object> mTreasureRecentList {
            get { lock(_mTreasureRecentList) { return _mTreasureRecentList;} }
            set { lock(_mTreasureRecentList) { _mTreasureRecentList = value;}}
        }
        public List<object> mTreasureFindResult {
            get { lock(_mTreasureFindResult) { return _mTreasureFindResult;} }
            set { lock(_mTreasureFindResult) { _mTreasureFindResult = value;}}
        }
        public List<object> mTreasureFindNews {
            get { lock(_mTreasureFindNews) { return _mTreasureFindNews;} }
            set { lock(_mTreasureFindNews) { _mTreasureFindNews = value;}}
        }
        public Dictionary<string,InterGuild> mGuildList {
            get { lock(_mGuildList) { return _mGuildList;} }
            set { lock(_mGuildList) { _mGuildList = value;}}
        }
        public InterGhost mVcoinShopNpc{
            get { lock(_mVcoinShopNpc) { return _mVcoinShopNpc;} }
            set { lock(_mVcoinShopNpc) { _mVcoinShopNpc = value;}}
        }
        public Dictionary<string,List<string>> mMiniMapConn {
            get { lock(_mMiniMapConn) { return _mMiniMapConn;} }
            set { lock(_mMiniMapConn) { _mMiniMapConn = value;}}
        }
        public List<object> mChatHistroy {
            get { lock(_mChatHistroy) { return _mChatHistroy;} }
            set { lock(_mChatHistroy) { _mChatHistroy = value;}}
        }
        public List<Dictionary<object,object>> mChartData {
            get { lock(_mChartData) { return _mChartData;} }
            set { lock(_mChartData) { _mChartData = value;}}
        }
        public List<object> mConsignBuyData {
            get { lock(_mConsignBuyData) { return _mConsignBuyData;} }
            set { lock(_mConsignBuyData) { _mConsignBuyData = value;}}
        }
        public Dictionary<object,object> mHuntLifeDesp {
            get { lock(_mHuntLifeDesp) { return _mHuntLifeDesp;} }
            set { lock(_mHuntLifeDesp) { _mHuntLifeDesp = value;}}
        }
        public List<object> mHuntData {
            get { lock(_mHuntData) { return _mHuntData;} }
            set { lock(_mHuntData) { _mHuntData = value;}}
        }

        /// <summary>
        /// Returns the milliseconds elapsed since startdt as a uint, e.g. 2.5 seconds after startdt
        /// it returns 2500; the uint range covers roughly 49.7 days of milliseconds.
        /// </summary>
        private uint getcurtime() {
            return (uint)(DateTime.Now.ToLocalTime() - startdt).TotalMilliseconds;
        }
        /// <summary>
        /// Only starts the connection: the result arrives later on a thread-pool thread in
        /// connectCallback, which raises NOTIFY_CONNECT with 0 or 1.
        /// </summary>
        public void TheInit(string server, int port) {
            // Sets mMsg to little-endian, matching the ByteArray that Authenticate builds by hand.
            mMsg.endian = Endian.LITTLE_ENDIAN;
            mSock = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
            // IPAddress.Parse accepts only a literal IP address string and throws FormatException
            // for a host name; port must lie in the valid TCP port range or IPEndPoint throws.
            IPEndPoint connip = new IPEndPoint(IPAddress.Parse(server),port);
            // BeginConnect returns at once, so code after it runs before the socket is connected.
            mSock.BeginConnect(connip,new AsyncCallback(connectCallback),mSock);
            // Runs right away without waiting for the connection, so tip colours are initialized
            // even if the connect later fails.
            PromptString.InitTipsColor();
        }
        /// <summary>
        /// Does nothing unless the receive thread is alive, so calling it a second time, or after a
        /// failed connect, is a no-op.
        /// </summary>
        public void DestroyTheEnd() {
            if (thread!=null && thread.IsAlive) {
                // Clears threadRecflag before Join, which blocks the caller until processRecv has
                // returned on the receive thread.
                threadRecflag = false;
                thread.Join();
                thread = null;
                // Closed runs only after the receive thread has finished, and before the timers
                // are released.
                Closed();
                mDelayTimer.Stop();
                // Removing a freshly created delegate works because delegates compare equal when
                // they have the same target and method, so this unhooks the handler added in
                // connectCallback.
                mDelayTimer.Elapsed -= new System.Timers.ElapsedEventHandler(processDelayTimerSafe);
                mDelayTimer = null;
                mBeautyTimer.Stop();
                mBeautyTimer.Elapsed -= new System.Timers.ElapsedEventHandler(SpringBeauty);
                mBeautyTimer = null;
                // Dropping these references comes last, after the receive thread has ended and
                // both timers are stopped.
                mMainCharacter = null;
                mMap = null;
                mMsg = null;
            }
        }
        /// <summary>
        /// Copies mMoveStep into mMoveStepRes whenever the two differ, e.g. a step of 7 against a
        /// result of 5 leaves both at 7, and then raises MOVE_RES_TIME_OUT with a null argument.
        /// </summary>
        public void processMoveCheckTimer(object source,System.Timers.ElapsedEventArgs e) {
            if (mMoveStepRes != mMoveStep) {
                mMoveStepRes = mMoveStep;
            }
            InterClientEvent.Call_MOVE_RES_TIME_OUT(null);
        }
        /// <summary>
        /// Runs once the asynchronous connect finishes; any exception anywhere in the setup,
        /// including a failed EndConnect, is reported as NOTIFY_CONNECT(1) instead of 0.
        /// </summary>
        private void connectCallback(IAsyncResult asyncConnect) {
            try {
                Socket sock = (Socket)asyncConnect.AsyncState;
                // EndConnect throws a SocketException when the connect failed, which sends control
                // straight to the catch block before any thread or timer is created.
                sock.EndConnect(asyncConnect);
                thread = new Thread(new ThreadStart(processRecv));
                // A foreground thread keeps the process running until it ends, which is why
                // DestroyTheEnd joins it; it also runs at the highest thread priority.
                thread.IsBackground = false;
                thread.Priority = ThreadPriority.Highest;
                thread.Start();
                mBeautyTimer = new System.Timers.Timer(1000);
                mBeautyTimer.Elapsed += new System.Timers.ElapsedEventHandler(SpringBeauty);
                mDelayTimer = new System.Timers.Timer(20);
                mDelayTimer.Elapsed += new System.Timers.ElapsedEventHandler(processDelayTimerSafe);
                mDelayTimer.Start();
                // Builds a rotation table: mDict[i] = (i + 50) % 256, e.g. mDict[10] = 60 and
                // mDict[210] = 4.
                for (int i = 0;i < 256;i++) {
                    mDict[i] = (i + 50) % 256;
                }
                // Fills mDict2 with the inverse of mDict, e.g. mDict2[4] = 210. This works only
                // because the first loop has already filled every entry of mDict.
                for (int i = 0;i < 256;i++) {
                    mDict2[mDict[i]] = i;
                }
                InterClientEvent.Call_NOTIFY_CONNECT(0);
            }
            catch (System.Exception) {
                InterClientEvent.Call_NOTIFY_CONNECT(1);
            }
        }

        /// <summary>
        /// Returns the session id stored by the last Authenticate call, or null if Authenticate has
        /// not been called yet.
        /// </summary>
        public string SessionID() {
            return mSessionID;
        }

        /// <summary>
        /// Stores the session id and sends command 0x3000 with authType, the session string,
        /// authseed and authid, in that order.
        /// </summary>
        public void Authenticate(int authType,string session_id,int authseed,int authid) {
            mSessionID = session_id;
            // Unlike the other requests, this one builds its ByteArray directly instead of through
            // BuildBA, so it sets the byte order and writes the command number itself.
            ByteArray bar = new ByteArray();
            bar.endian = Endian.LITTLE_ENDIAN;

            // The command number is written as a 16-bit value ahead of the payload.
            bar.writeShort(0x3000);
            bar.writeInt(authType);
            writeString(bar,mSessionID);
            bar.writeInt(authseed);
            if (mSessionID == "qwer")
                authid = 12;
            if (mSessionID == "asdf")
                authid = 11;
            bar.writeInt(authid);
            SendMsg(bar);
        }
        /// <summary>
        /// Records the chosen character name before sending command 0x3040, so mMainCharacterName
        /// holds it even before the server replies.
        /// </summary>
        public void EnterGame(string character_name) {
            mMainCharacterName = character_name;
            ByteArray bar = BuildBA(0x3040);
            writeString(bar,mMainCharacterName);
            SendMsg(bar);
        }

        /// <summary>
        /// Sends command 0x3b20 with no payload beyond what BuildBA writes.
        /// </summary>
        public void UpdateTicket() {
            ByteArray bar = BuildBA(0x3b20);
            SendMsg(bar);
        }
        /// <summary>
        /// Writes three ints after command 0x34c4 in the order item position, blackid, item
        /// position of the probability item; the receiver reads them in this order.
        /// </summary>
        public void netReqDestroyStone(int itempos, int blackid, int probItemPos) {
            ByteArray bar = BuildBA (0x34c4);
            bar.writeInt (itempos);
            bar.writeInt (blackid);
            bar.writeInt (probItemPos);
            SendMsg (bar); 
        }
        /// <summary>
        /// Sends command 0x3450 with the seed as an int followed by the message string.
        /// </summary>
        public void PlayerTalk(int seed,string msg) {
            ByteArray bar = BuildBA(0x3450);
            bar.writeInt(seed);
            writeString(bar,msg);
            SendMsg(bar);
        }
        public void GuideTalk(string msg) {
            ByteArray bar = BuildBA(0x34b2);
            writeString (bar, msg);
            SendMsg (bar);
        }
        /// <summary>
        /// Same layout as PlayerTalk, an int seed and then a string, but under command 0x3f93.
        /// </summary>
        public void VipTalk(int seed,string msg) {
            ByteArray bar = BuildBA(0x3f93);
            bar.writeInt(seed);
            writeString(bar,msg);
            SendMsg(bar);
        }
        /// <summary>
        /// ReqAch, TagsTalkOpen, ShowPanel, GetGift, ReqAchGift and GetReward all send one int
        /// after their own command number.
        /// </summary>
        public void ReqAch(int type) {
            ByteArray bar = BuildBA(0x34b5);
            bar.writeInt(type);
            SendMsg(bar);
        }

        public void TagsTalkOpen(int type) {
            ByteArray bar = BuildBA(0x34b0);
            bar.writeInt(type);
            SendMsg(bar);
        }

        public void ShowPanel(int type) {
            ByteArray bar = BuildBA(0x3f96);
            bar.writeInt(type);
            SendMsg(bar);
        }
        public void GetGift(int type) {
            ByteArray bar = BuildBA(0x3f98);
            bar.writeInt(type);
            SendMsg(bar);
        }

        public void ReqAchGift(int type) {
            ByteArray bar = BuildBA(0x34b7);
            bar.writeInt(type);
            SendMsg(bar);
        }


        public void GetReward(int type) {
            ByteArray bar = BuildBA(0x34b3);
            bar.writeInt(type);
            SendMsg(bar);
        }

        /// <summary>
        /// Sends two ints after command 0x3f92: the seed first, then the type.
        /// </summary>
        public void ListTalk(int seed,int type) {
            ByteArray bar = BuildBA(0x3f92);
            bar.writeInt(seed);
            bar.writeInt(type);
            SendMsg(bar);
        }
        /// <summary>
        /// Asks for the character list of one area by sending the area id after command 0x3010.
        /// </summary>
        public void ListCharacter(int areaid) {
            ByteArray bar = BuildBA(0x3010);
            bar.writeInt(areaid);
            SendMsg(bar);
        }
        /// <summary>
        /// OpenAchieve and CountDownFinish send only their command number, with no payload.
        /// </summary>
        public void OpenAchieve(){
            ByteArray bar = BuildBA(0x3320);
            SendMsg(bar);
        }
        /// <summary>
        /// Sends the name of the member to remove as a string after command 0x3880.
        /// </summary>
        public void GroupKickMember(string mname){
            ByteArray bar = BuildBA(0x3880);
            writeString(bar,mname);
            SendMsg(bar);
        }
        /// <summary>
        /// Overwrites mMainCharacterName with the new name before the server answers. Fields go out
        /// as name, job, gender, area id and then the youke string.
        /// </summary>
        public void CreateCharacter(string chrname,int job,int gender,int areaid,string youke) {
            mMainCharacterName = chrname;
            ByteArray bar = BuildBA(0x3020);
            writeString(bar,chrname);
            bar.writeInt(job);
            bar.writeInt(gender);
            bar.writeInt(areaid);
            writeString(bar,youke);
            SendMsg(bar);
        }
        public void CountDownFinish() {
            ByteArray bar = BuildBA(0x3330);
            SendMsg(bar);
        }

        /// <summary>
        /// Sends command 0x3030 with the name; it leaves mMainCharacterName unchanged even when the
        /// deleted character has that name.
        /// </summary>
        public void DeleteCharacter(string chrname) {
            ByteArray bar = BuildBA(0x3030);
            writeString(bar,chrname);
            SendMsg(bar);
        }
    }
}
