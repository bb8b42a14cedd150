/*
 * Runs the client's receive loop and its delayed-event timer. processRecv polls the socket and
 * reads a four-byte masked length header. Once the whole body is buffered, it unmasks the body
 * into mMsg and hands it to ParseMsg one message at a time. mMsgLengthReaded and mMsgLength carry
 * a half-read frame across loop passes. On any exception the loop reports a disconnect once and
 * idles until threadRecflag is cleared. processDelayTimer applies queued injury and death entries
 * from mDelayMsg to ghost hit points once they are due, then raises the matching events.
 */
using System.Net.Sockets;
using System.Collections.Generic;
using System;
using System.Threading;

namespace InterMsg
{
	public partial class InterClient
	{
        //处理接收线程
        private void processRecv()
        {
            // Scratch buffer for the header; little-endian order fixes how the four reordered
            // bytes combine into one int and later split into two shorts.
            ByteArray tmpByte = new ByteArray();
            tmpByte.endian = Endian.LITTLE_ENDIAN;
            while (threadRecflag)
            {
                try {
            		Byte[] tmpdata = new Byte[0];
                    // Poll takes microseconds, so each pass waits up to 20 ms for readable data.
                    if (mSock != null && mSock.Poll(1000 * 20, SelectMode.SelectRead))
                    {
                        mSock.Receive(tmpdata);
                        // A socket that polls readable but has no buffered data has been closed by
                        // the peer; throwing sends that case to the catch block's disconnect
                        // handling.
                        if (mSock.Available == 0) throw new SocketException((int)SocketError.ConnectionReset);
                        // Keeps going while a new header can be read or a header already read is
                        // still waiting for its body.
                        while (mSock != null && (mSock.Available > HEAD_Length || mMsgLengthReaded))
                        {
                            if (!mMsgLengthReaded)
                            {
                                int mtmpLength = 0;
                                int mtmpLengthCheck = 0;
                                byte[] bytes = readByteBySocket(mSock, 4);
                                // The first byte is moved to the end before the int is read, so
                                // the header bytes are rotated left by one.
                                int tmpb = bytes[0];
                                int tmpc = bytes[1];
                                int tmpd = bytes[2];
                                int tmpe = bytes[3];
                                tmpByte.length = 0; 
                                tmpByte.writeByte(tmpc);
                                tmpByte.writeByte(tmpd);
                                tmpByte.writeByte(tmpe);
                                tmpByte.writeByte(tmpb);
                                //length先转换成数字。
                                tmpByte.position = 0;
                                int tmpInt = tmpByte.readInt();
                                tmpInt = (int)(tmpInt ^ 0xC5F8B67F);
                                tmpByte.length = 0; ;
                                tmpByte.writeInt(tmpInt);
                                tmpByte.position = 0;
                                // The low short is the total frame length and the high short must
                                // be its bitwise complement, e.g. length 20 needs check -21.
                                mtmpLength = tmpByte.readShort();
                                mtmpLengthCheck = tmpByte.readShort();
                                // A zero length or a failed check is treated as a broken stream.
                                if (~mtmpLength == mtmpLengthCheck && mtmpLength != 0)
                                {                                    
                                    // mMsgLength is the body size left after the header; the flag
                                    // keeps it across passes until the body has arrived.
                                    mMsgLength = mtmpLength - HEAD_Length;
                                    mMsgLengthReaded = true;
                                }
                                else
                                {
                                    // On a bad header, everything buffered is drained so the next
                                    // header search starts on fresh data, and the inner loop
                                    // stops.
                                    byte[] tmp = new byte[mSock.Available];
                                    mSock.Receive(tmp, 0, tmp.Length, SocketFlags.None);
                                    mMsg = tmp;
                                    break;
                                }
                            }
                            // The body is read only when fully buffered; otherwise the loop breaks
                            // and the next poll retries with the saved length.
                            if (mMsgLengthReaded && mSock.Available >= mMsgLength)
                            {
                                tmpByte.length = 0;
                                tmpByte.position = 0;
                                tmpByte = readByteBySocket(mSock, mMsgLength);
                                mMsg.position = 0;
                                mMsg.length = 0;
                                int tmpInt = 0;
                                // Words are taken from last to first and appended, so mMsg holds
                                // them in reverse order; the key is picked by the word's original
                                // index modulo 4. A 10-byte body gives word 1 then word 0, masked
                                // with the second key and then the first.
                                for (int i = tmpByte.length / 4 - 1; i >= 0; --i)
                                {
                                    tmpByte.position = i * 4;
                                    tmpInt = tmpByte.readInt();
                                    if (i % 4 == 0)
                                    {
                                        mMsg.writeInt(tmpInt ^ 0x39CDA6E8);
                                    }
                                    else if (1 == i % 4)
                                    {
                                        mMsg.writeInt((int)(tmpInt ^ 0xE8A9C63D));
                                    }
                                    else if (2 == i % 4)
                                    {
                                        mMsg.writeInt((int)(tmpInt ^ 0xA839C6ED));
                                    }
                                    else
                                    {
                                        mMsg.writeInt(tmpInt ^ 0x6EA3C8D9);
                                    }
                                }
                                //最后处理余数
                                for (int i = tmpByte.length % 4; i > 0; i--)
                                {

                                    // Leftover bytes that don't fill a word are appended in their
                                    // original order. With 2 leftover bytes, i=2 reads offset
                                    // length-2 with the third branch's key and i=1 reads the last
                                    // byte with the second branch's key.
                                    tmpByte.position = tmpByte.length - i;
                                    int tmpk = tmpByte.readByte();
                                    if (i % 3 == 0)
                                    {
                                        mMsg.writeByte(tmpk ^ 0xA8);
                                    }
                                    else if (1 == i % 3)
                                    {
                                        mMsg.writeByte(tmpk ^ 0x3E);
                                    }
                                    else
                                    {
                                        mMsg.writeByte(tmpk ^ 0x73);
                                    }
                                }

                                mMsg.position = 0;
                                // Each parsed message must be followed by a 0x0303 short; parsing
                                // stops at the first missing terminator or when two or fewer bytes
                                // remain.
                                while (mMsg.length - mMsg.position > 2)
                                {
                                    ParseMsg();//解析包
                                    // Guards against mMsg having been set to null during parsing
                                    // before reading the terminator.
                                    if (mMsg == null) break;
                                    if (mMsg.readShort() != 0x0303)
                                    {
                                        InterClientEvent.debug("endtag");
                                        break;
                                    }
                                }
                                // Clearing the saved length makes the next pass read a fresh
                                // header.
                                mMsgLengthReaded = false;
                                mMsgLength = 0;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                 }catch(Exception e){
                   	InterClientEvent.debug(e);
                   	// The disconnect is reported once; the thread then idles until threadRecflag
                   	// is cleared and exits, so it never resumes reading.
                   	InterClientEvent.Call_NOTIFY_DISCONNECT("processRecv");
                    while (threadRecflag)
                    {
                        Thread.Sleep(500);
                    }
                    break; 
                 }            
            }
        }

        //目前没有延迟发送的消息
        private void processRunResDelayTimer(System.Object source, System.Timers.ElapsedEventArgs e)
        {
        }
        private void processDelayTimer(System.Object source, System.Timers.ElapsedEventArgs e)
        {
            // timerMutex serializes passes over the delay list.
            timerMutex.WaitOne();
            uint curTime = getcurtime();
            bool isInjury = true;
            int i = 0;
            // i advances only when an entry stays, because removing an entry shifts the next one
            // into index i.
            for (; i < mDelayMsg.Count; )
            {
                Dictionary<object, object> delayMsg = (Dictionary<object, object>)mDelayMsg[i];
                // An entry is due once its stored time is earlier than getcurtime(); later entries
                // wait for a later tick.
                if (delayMsg != null && (int)delayMsg["tttime"] < curTime)
                {
                    isInjury = true;
                    int msgid = (int)delayMsg["msgid"];
                    switch (msgid)
                    {
                        case 0x3F04://INJURY
                            lock (mMap.mGhosts)
                            {
                                if (mMap.mGhosts.ContainsKey(delayMsg["srcid"].ToString()))
                                {
                                    // For damage, a newhp below the current hp is applied.
                                    // Otherwise hp is kept and newhp is rewritten as current hp
                                    // plus change for the event. With hp 50, change -10 and newhp
                                    // 60, the event reports 40 while hp stays 50.
                                    if ((int)delayMsg["change"] < 0)
                                    {
                                        if ((int)delayMsg["newhp"] < mMap.mGhosts[delayMsg["srcid"].ToString()].mHp)
                                        {
                                            mMap.mGhosts[delayMsg["srcid"].ToString()].mHp = (int)delayMsg["newhp"];
                                            // A ghost already marked dead is held at 0 hp.
                                            if (mMap.mGhosts[delayMsg["srcid"].ToString()].mDead != 0)
                                            {
                                                mMap.mGhosts[delayMsg["srcid"].ToString()].mHp = 0;
                                            }
                                        }
                                        else
                                        {
                                            delayMsg["newhp"] = mMap.mGhosts[delayMsg["srcid"].ToString()].mHp + (int)delayMsg["change"];
                                        }
                                    }
                                    else    //加血
                                    {
                                        // Healing applies newhp directly, with no comparison
                                        // against the current hp.
                                        mMap.mGhosts[delayMsg["srcid"].ToString()].mHp = (int)delayMsg["newhp"];
                                        if (mMap.mGhosts[delayMsg["srcid"].ToString()].mDead != 0)
                                        {
                                            mMap.mGhosts[delayMsg["srcid"].ToString()].mHp = 0;
                                        }
                                    }
                                }
                            }//锁
                            freshHPMP();
                            // After freshHPMP, any negative hp is clamped to 0 under the lock
                            // again.
                            lock (mMap.mGhosts)
                            {
                                if (mMap.mGhosts.ContainsKey(delayMsg["srcid"].ToString()) && mMap.mGhosts[delayMsg["srcid"].ToString()].mHp < 0)
                                    mMap.mGhosts[delayMsg["srcid"].ToString()].mHp = 0;
                            }
                            if (isInjury)
                            {
                                InterClientEvent.Call_INJURY(delayMsg);
                            }
                            break;
                        case 0x3F05://DIED
                            // change stays 0 for an unknown ghost. Otherwise it records the hp
                            // lost: hp 35 gives change -35, after which hp goes to 0 and mDead to
                            // 1.
                            delayMsg["change"] = 0;
                            lock (mMap.mGhosts)
                            {
                                if (mMap.mGhosts.ContainsKey(delayMsg["srcid"].ToString()))
                                {
                                    delayMsg["change"] = -mMap.mGhosts[delayMsg["srcid"].ToString()].mHp;
                                    mMap.mGhosts[delayMsg["srcid"].ToString()].mHp = 0;
                                    mMap.mGhosts[delayMsg["srcid"].ToString()].mDead = 1;
                                }//锁
                            }
                            InterClientEvent.Call_DIE(delayMsg);
                            break;
                    }
                    // The processed entry is removed, so each due entry fires its event only once.
                    mDelayMsg.RemoveRange(i, 1);
                }
                else
                {
                    ++i;
                }
            }
            timerMutex.ReleaseMutex();
        }
        private void processDelayTimerSafe(System.Object source, System.Timers.ElapsedEventArgs e)
        {
            // Holds the list's monitor for the whole pass; processDelayTimer also takes
            // timerMutex, so both are held while entries are applied.
            lock (mDelayMsg)
            {
                processDelayTimer(source, e);
            }
        }
	}
}
