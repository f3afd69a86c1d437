/*
 * Runs a checksummed packet exchange with a receiver over a serial port. It identifies the
 * receiver, reads its lowest frequency, range and configuration, reads and writes frequency
 * tables, sets its clock, deletes or offloads stored target data and uploads DSP firmware. Each
 * operation builds a command in MsgReply, sends it through SendSingleRplyPktRsp and polls
 * MsgStatus. The wait ends when ProcessInput, judging MsgIn against iByteCount, marks the exchange
 * Complete, or when a timeout or the resend limit marks it Fail. Most operations first call
 * StartupQuery, which resets the packet counters, and GetLowestFreq, the base for frequency
 * offsets. MsgReply, MsgIn and the counters are shared fields, so one operation's packets replace
 * another's.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Data;

namespace GALVEFEN.Class_Utilities_Library
{
	// -----------------------------------------------------------------------------------------------------

	public class tRecComm: IDisposable
	// This class and its functions -- tries to be a wrapper for everything 
	// and all handles about ReceiverCom 
	// -----------------------------------------------------------------------------------------------------
	{
		#region ENUMERATIONS and Other Local Constants
		//=========================================
		public enum ePktType {Command, Reply};
		/// <summary>
		/// The group code sits in byte 5 of every packet and replies are matched on it. The sub
		/// code in byte 6 only has meaning within its group.
		/// </summary>
		public enum CommandGroupCode  {Config = 10, Freq = 11, TargetData = 12, Query = 13, Dsp = 15};
		/// <summary>
		/// Several sub codes share a value. 10 serves Query, SetFreqTable and UploadDspFirmware; 12
		/// serves SetConfigDefaults, TargetClearData and DspFirmwareLastBlk; 138 serves
		/// GetFreqTable, GetLowestFreq and TargetGetNbrStored. Only the command group sent with
		/// them tells them apart.
		/// </summary>
		public enum eCmdSub  {Query = 10, 
							  SetConfigDefaults = 12,   GetConfigDefaults = 140,
							  SetFreqTable = 10,        GetFreqTable = 138, 
                              GetFreqRange = 144,
							  GetLowestFreq = 138,      SetTime = 13, 
							  TargetClearData = 12, 
							  TargetGetAllData = 143,   TargetGetDeletedData = 142,
							  TargetGetStoredData = 139, TargetGetNbrStored = 138,
							  UploadDspFirmware = 10,   DspFirmwareLastBlk = 12
							 };
		public enum eFixedPulseScanTypes {PatternMatching, PulsesPerUnitTime};
		/// <summary>
		/// InProgress and FailResend mean a reply is still awaited, and every wait loop below keeps
		/// polling only while one of them holds. Fail ends a wait, and the Complete variants are
		/// end states that each operation sets for its caller.
		/// </summary>
		public enum eMsgStatus	 {NA, Idle, InProgress, Complete, FailResend, ConfigComplete,
			                      DspUpdateComplete,FreqTableComplete, OffloadComplete, Fail};
		public enum eStationaryLogType {ContinualScan, PeriodicScan}; 
		/// <summary>
		/// Sync opens each packet twice and End closes it. The packet status byte carries Ack, Nak
		/// or Again.
		/// </summary>
		public enum ProtocolSymbol		 {Ack = 6, Again = 103, End = 93, Nak = 21, Sync = 91}; 
		public enum eTxTypes     {FixedPulseRate, VariablePulseRate, NMFS, CodedwithData, Coded};
		public enum eVarPulseScanTypes {Temperature = 1, Depth, Altitude, Period};
		/// <summary>
		/// Chooses the sub code and the block counts that GetBlockData requests. Bypass1 uses the
		/// stored-data command with a fixed request size.
		/// </summary>
		public enum eDataType    {Stored, Deleted, All, Bypass1};
		public enum eErrorType   {NA, NotConnected, Fail, FailTimeOut, InvalidLowFreq,
			                      BadConfigRetrieval, BadStartQuery, BadLowFreqRetrieval, BadFreqRangeRetrieval, 
			                      BadFreqTableRetrieval, BadOffload, InvalidDateTooLarge, illegalFrequency };
		/// <summary>
		/// Filled by ComputeCheckSum. Every packet carries the high byte, then the low byte, just
		/// before End.
		/// </summary>
		public struct tCheckSum  {public byte bHighByte;  public byte bLowByte;}
		//=========================================
		const byte cbPCQuery = 3;		// Query byte sent by the host
		const int ciDspMaxWaitTime = 20;
		const int ciMaxWaitTime = 2;
		// The following define the packet structure
		// [Sync|Sync|PktSz|Status|Type|CmdGrp|CmdSub|PktNbrRec|PktNbrSent|Data..Data|CheckSum|CheckSum|End]
		const int ciGrpCommandIdx = 5;
		const int ciSubCommandIdx = 6;
		const int ciPacketSzIdx = 2;
		const int ciPacketStatIdx = 3;
		const int ciPacketTypeIdx = 4;
		const int ciPacketNbrRecIdx = 7;
		const int ciPacketNbrSentIdx = 8;
		/// <summary>
		/// Data starts right after the nine header bytes. A packet with n data bytes has its size
		/// byte set to 9 + n, which is also the index of its checksum high byte; the low byte and
		/// End follow at 10 + n and 11 + n.
		/// </summary>
		public const int ciFirstDataByteIdx = 9;
		public const int ciHeaderSz = 9;
		public const int ciFooterSz = 3;		// Footer is Chksum, End
		/// <summary>
		/// 227 firmware bytes plus the 9-byte header, the largest block SendDspFirmware builds.
		/// </summary>
		public const int DspPacketSize = 236;
		/// <summary>
		/// One per TblFreq column and one per bit of the 12-bit table masks in the configuration
		/// packet.
		/// </summary>
		const int ciMaxNumFreqTables = 12;
		public const int ciMaxFreqRange = 4000;
		public const int ciDefaultFreqRange = 4000;
		public const int	ciValidFreq1 = 2000;
		/// <summary>
		/// Constants may refer to ones declared later: ciValidFreq3 = 4000 * 2 = 8000 and
		/// ciValidFreq2 = 8000 / 2 = 4000.
		/// </summary>
		public const int ciValidFreq2 = ciValidFreq3 / 2;
		public const int ciValidFreq3 = ciDefaultFreqRange * 2;
		//=========================================
		#endregion
		//============================================================  
		public tRecComm(string _Model)
		{
            // The model string only seeds ConfigRec. A successful StartupQuery later overwrites
            // ConfigRec.iModel and the model name from the receiver's reply.
            ConfigRec = new tConfig(_Model);
			fReady = true;
			// 9 header bytes, 4 table bytes and 121 two-byte values make 255, the most the one-byte
			// packet size holds.
			ciMaxNumFreqValuesSent = 121;
			// The block count an All offload requests. GetBlockData sizes its buffer from it:
			// 98304 * 11 + 10 = 1081354 bytes.
			ciMaxNumTargetsInMem = 98304;
			// Sends allowed per packet by SendSingleRplyPktRsp, first send included. GetBlockData
			// raises this to 15, and the field keeps that value afterwards.
			ciMaxResends = 5;
			// Bytes per target block. Offload buffers hold blocks * 11 bytes plus 10.
			ciTargetSize = 11;
			strStatusTxt = "";
			strErrTxt = "";
			strCntTxt ="";
			MsgStatus = eMsgStatus.Idle;
			Error = eErrorType.NA;
			iMiles = 0;
			// One string column per frequency table, Table1 to Table12, and one value per row. The
			// 100 blank rows let GetFreqTable write by row index at once; it adds rows when a
			// table runs longer.
			TblFreq = new System.Data.DataTable("FreqData");
			 TblFreq.Columns.Add(new DataColumn("Table1", typeof(string)));
			 TblFreq.Columns.Add(new DataColumn("Table2", typeof(string)));
			 TblFreq.Columns.Add(new DataColumn("Table3", typeof(string)));
			 TblFreq.Columns.Add(new DataColumn("Table4", typeof(string)));
			 TblFreq.Columns.Add(new DataColumn("Table5", typeof(string)));
			 TblFreq.Columns.Add(new DataColumn("Table6", typeof(string)));
			 TblFreq.Columns.Add(new DataColumn("Table7", typeof(string)));
			 TblFreq.Columns.Add(new DataColumn("Table8", typeof(string)));
			 TblFreq.Columns.Add(new DataColumn("Table9", typeof(string)));
			 TblFreq.Columns.Add(new DataColumn("Table10", typeof(string)));
			 TblFreq.Columns.Add(new DataColumn("Table11", typeof(string)));
			 TblFreq.Columns.Add(new DataColumn("Table12", typeof(string)));
            for (int r = 0; r < 100; r++)
			{
                TblFreq.Rows.Add(TblFreq.NewRow());
			}
			// GetBlockData reads Source to choose its reply timeout and its thread priority
			// handling.
			Source = tFileSave.eSource.PC;
		}
		//------------------------------------------------------------------
		public string ErrorMessage()
		//------------------------------------------------------------------
		{
			// Returns the text for the current Error, or an empty string for NA. Any matched text
			// ends with the iMiles marker, so BadOffload with iMiles 3140 gives 'Error ReceiverCom
			// 50: Offload Failed! - diag:3140'.
			string sErrStr = "";
			switch (Error)
			{
				case (eErrorType.BadConfigRetrieval):
                    sErrStr = "Error ReceiverCom 10: Configuaration Retrieval Failed!"; break;
				case (eErrorType.BadFreqRangeRetrieval):
                    sErrStr = "Error ReceiverCom 20: Frequency Range Retrieval Failed!"; break;
				case (eErrorType.BadFreqTableRetrieval):
                    sErrStr = "Error ReceiverCom 30: Frequency Table Retrieval Failed!"; break;
				case (eErrorType.BadLowFreqRetrieval):
                    sErrStr = "Error ReceiverCom 40: Low Frequency Retrieval Failed!"; break;
				case (eErrorType.BadOffload):
                    sErrStr = "Error ReceiverCom 50: Offload Failed!"; break;
				case (eErrorType.BadStartQuery):
                    sErrStr = "Error ReceiverCom 60: Bad Start Query!"; break;
				case (eErrorType.Fail):
                    sErrStr = "Error ReceiverCom 70: Communication with the Receiver Failed!"; break;
				case (eErrorType.FailTimeOut):
                    // Only the timeout and illegal-frequency texts append strErrTxt, which the
                    // failing step fills with its detail.
                    sErrStr = "Error ReceiverCom 80: Communication with the receiver failed due to a timeout condition. "
                                + strErrTxt; break;
				case (eErrorType.InvalidLowFreq):
                    sErrStr = "Error ReceiverCom 90: Receiver Low Frequency was Invalid!"; break;
				case (eErrorType.NotConnected):
                    sErrStr = "Error ReceiverCom 100: Receiver is currently not connected!"; break;
				case (eErrorType.illegalFrequency):
					sErrStr = "Error ReceiverCom 110: Tried to send Frequency(s) outside " 
						 + "of the receiver's operating range! " + strErrTxt; break;
				case (eErrorType.InvalidDateTooLarge):
					sErrStr = "Error ReceiverCom 120: Error Julian day is > 366"; break;
			}
			if (sErrStr != "") sErrStr += " - diag:" + Convert.ToString(iMiles);
			return sErrStr;
		}
		//------------------------------------------
		public void ComputeCheckSum(byte[] bCheckValues, int iCheckStart, int iCheckStop)
		//------------------------------------------
		{
			int iChkSum;
			// Overwrites the progress marker, so after any checksum the diag value reads 2000
			// until the caller sets the next one.
			iMiles = 2000;
			
			iChkSum = 0;
			// Both bounds are inclusive. Bytes 9, 6, 0, 10 and 144 sum to 169, giving high 0 and
			// low 169; a sum of 1000 gives high 3 and low 232.
			for (int i = iCheckStart; i <= iCheckStop; i++)
			{
				iChkSum += bCheckValues[i];
			}
			// A range of up to 257 bytes sums to at most 65535, so the high byte holds the whole
			// upper part of the sum.
			CheckSum.bLowByte = (byte) (iChkSum % 256);
			CheckSum.bHighByte = (byte) (iChkSum / 256);
		}

		//-------------------------------------
		public void GetBlockData()
		// Offload Data ...
		//-------------------------------------
		{
			// Offloads target blocks into bRawDataIn. After StartupQuery and GetLowestFreq it
			// keeps asking for the blocks still missing and appends each valid reply's data. It
			// stops when the receiver flags the last packet, when iStop blocks have arrived, or on
			// failure. MsgStatus ends as OffloadComplete, or as Fail with Error BadOffload.
			bool fContinue = false;
			byte bPktCnt = 0;
			int i,j;
			int iStart = 0;
			int iStop = 0;
			int iTotNbrCnt = 0;
			int iCnt;
			int iDataStart, iPktSz;
			int _iJ, _iKount;
			int _iTimeOut;
			// Offloads run with a larger resend budget than the other exchanges.
			ciMaxResends = 15;
			// Reply timeout per packet: 1500 ms when Source is PDA, otherwise 750 ms.
			if (Source == tFileSave.eSource.PDA)	// PDA is much slower ... reduce errors
					 { _iTimeOut = 1500; }
			else	 { _iTimeOut =  750; }
			try
			{
				iMiles = 3000;
				MsgStatus = eMsgStatus.NA;
				if (!fConnected)	// Uses persist flag from StartUpQuery
				{	
					Error = eErrorType.NotConnected;
					iMiles = 3010;
					return;
				}
				//-------------------------------------
				strStatusTxt = "Checking for receiver presence . . .";
				// StartupQuery and GetLowestFreq set Error themselves when they fail; the offload
				// just stops.
				if (!StartupQuery()) return;
				strStatusTxt = "Getting receiver's lowest frequency . . .";
				System.Threading.Thread.Sleep(500);
				iMiles = 3020;
				if ((j = GetLowestFreq()) < 0) return;
				//-------------------------------------
				strStatusTxt = "Getting Data From the Receiver ...";
				// Both counters restart at 1. The first request carries packet number 1, and
				// ProcessInput accepts only a reply that echoes 2.
				bNumPktsReceived = 1;
				bNumPktsSent = 1;
				iNumBlksReceived = 0;
				MsgStatus = eMsgStatus.NA;
				MsgReply = new tMessage();
				// iStop is the number of blocks requested and also sizes the buffer; iTotNbrCnt is
				// the count that must arrive for success. Stored and Deleted take both from counts
				// read earlier, such as iNumDeletedDataBlocks from GetNumStoredTargets.
				switch (OffloadType)
				{
					case eDataType.All:
						iMiles = 3030;
						MsgReply.CommandSub = (int)eCmdSub.TargetGetAllData;
						// With no data bytes the request is the bare header. The count and start
						// bytes written below are either overwritten by the footer or sit past
						// End.
						MsgReply.iNumOfDataBytes = 0;
						iStop = iTotNbrCnt = ciMaxNumTargetsInMem;
						break;
					case eDataType.Deleted:
						iMiles = 3040;
						MsgReply.CommandSub = (int)eCmdSub.TargetGetDeletedData;
						MsgReply.iNumOfDataBytes = 6;
						iStop = iTotNbrCnt = iNumDeletedDataBlocks;
						break;
					case eDataType.Stored:
						iMiles = 3050;
						MsgReply.CommandSub = (int)eCmdSub.TargetGetStoredData;
						MsgReply.iNumOfDataBytes = 6;
						iStop = iTotNbrCnt = iNumBlocksToOffload;
						break;
					case eDataType.Bypass1:
						iMiles = 3050;
						MsgReply.CommandSub = (int)eCmdSub.TargetGetStoredData;
						MsgReply.iNumOfDataBytes = 6;
						// Requests a fixed 42984 blocks and sizes the buffer for them. The result
						// is cut back to iTotNbrCnt blocks after the loop.
						iStop = 42984;
						iTotNbrCnt = iNumBlocksToOffload;
						break;
				}
				//******
				bRawDataIn = new byte[(iStop * ciTargetSize) + 10];
				//******
				MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
				MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
				// 15 for the six-byte requests, 9 for All.
				MsgReply.PacketSize = (byte) (ciHeaderSz + MsgReply.iNumOfDataBytes);
				MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
				MsgReply.bPktType = (int)ePktType.Command;
				MsgReply.CommandGroup = (int)CommandGroupCode.TargetData;
				// _iKount is the block count still wanted and _iJ the next block number. Both are
				// recomputed only after an accepted packet, so a refused packet is asked for again
				// unchanged.
				_iKount = iStop;
				_iJ = iStartBlkNum;
				iMiles = 3060;
				while (!fContinue)
				{
					// On a PDA the thread runs above normal priority while packets are built and
					// checked, and at normal priority while waiting.
					if (Source == tFileSave.eSource.PDA)
						Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
					MsgReply.PacketNumberReceived = bNumPktsReceived;
					MsgReply.bPktNbrSent = bNumPktsSent;
					// Three bytes, high first: 70000 gives 70000 / 65536 = 1, (70000 / 256) % 256
					// = 17 and 70000 % 256 = 112.
					MsgReply.bBuf[ciHeaderSz]   = (byte) (_iKount/65536);
					MsgReply.bBuf[ciHeaderSz+1] = (byte) ((_iKount/256)%256);
					// When the low count byte would be 93, the End value, while bNumPktsReceived
					// is also 93, 94 is sent instead.
					if (((byte) (_iKount%256) == (byte)ProtocolSymbol.End) && (bNumPktsReceived == (byte)ProtocolSymbol.End))
					{ MsgReply.bBuf[ciHeaderSz+2] = (byte) ((int)ProtocolSymbol.End + 1);  }
					else MsgReply.bBuf[ciHeaderSz+2] = (byte) (_iKount%256);
					// The next block number goes in the same three-byte form at bytes 12 to 14.
					MsgReply.bBuf[12] = (byte) (_iJ / 65536);
					MsgReply.bBuf[13] = (byte) ((_iJ /256)%256);
					MsgReply.bBuf[14] = (byte) (_iJ% 256);
					// The range 2 to PacketSize - 1 covers header and data but not the checksum
					// slot. For a six-byte request that is bytes 2 to 14, and the footer follows
					// at 15 to 17.
					ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize-1);
					iCnt = ciHeaderSz + MsgReply.iNumOfDataBytes;
					MsgReply.bBuf[iCnt ] = CheckSum.bHighByte;
					MsgReply.bBuf[iCnt +1] = CheckSum.bLowByte;
					MsgReply.bBuf[iCnt +2] = (byte)ProtocolSymbol.End;
					MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;
					bNumPktsSent++;
					// A zero budget makes SendSingleRplyPktRsp set InProgress, which the wait loop
					// below needs in order to start.
					iCurResends = 0;
					starttime = DateTime.Now;
					if (Source == tFileSave.eSource.PDA)
						Thread.CurrentThread.Priority = ThreadPriority.Normal;
					Error = eErrorType.NA;
					iMiles = 3070;
					//
					MsgIn = new tMessage();
				// Each Packet looks like:
				// 0: Sync        91  
				// 1: Sync        91
				// 2: Pkt Sz          - In bytes (including header)
				// 3: PktStatus    6  - 6 acknowledge good, 21 neg ack and error
				// 4: PktType      0  - 0 is command, 1 is a reply
				// 5: Cmd Group
				// 6: Cmd SubGrp
				// 7: PktNbrRec
				// 8: PktNbrSent
				// 9..: Data, then CheckSum (high, low) and End
				//
					MsgStatus = eMsgStatus.InProgress;
					SendSingleRplyPktRsp();
					iMiles = 3080;
					// Each timeout marks FailResend and resends. Once ciMaxResends sends are used,
					// SendSingleRplyPktRsp sets Fail and the loop ends. The loop sleeps between
					// polls only when Source is PC.
					do
					{
						iMiles = 3090;
						interval = DateTime.Now - starttime;
						if ( interval.TotalMilliseconds > _iTimeOut)
						{
							MsgStatus = eMsgStatus.FailResend;
							strErrTxt = "Missed Packet. Resending...";
							MsgIn = new tMessage();
							SendSingleRplyPktRsp();
							starttime = DateTime.Now;
						}
						if (Source == tFileSave.eSource.PC) { Thread.Sleep(5); }
					} while (((MsgStatus == eMsgStatus.InProgress) || (MsgStatus == eMsgStatus.FailResend)));
					iMiles = 3100;
					if (Source == tFileSave.eSource.PDA)
						Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
					if (MsgStatus != eMsgStatus.Fail)
					{
						iMiles = 3110;
						// Reply data: bytes 9 to 11 hold a three-byte count, byte 12 the number of
						// blocks in this packet, and target bytes run from 13 up to the checksum.
						iDataStart = ciHeaderSz+4;		// 13
						iPktSz = MsgIn.PacketSize;	
						iMiles = 3120;
						ComputeCheckSum(MsgIn.bBuf, 2, iPktSz -1);

					    // Packets must arrive with rising numbers. After two accepted packets
					    // bPktCnt is 2, so a reply numbered 2 or less is refused, unless the count
					    // has reached 255.
					    if ((bPktCnt >= MsgIn.bPktNbrSent) && (bPktCnt != 255))
						{
							Error = eErrorType.BadOffload;
							strErrTxt += "  Error Invalid Packet number";
							// Each refusal pauses 550 ms, and the loop then requests the same
							// range again.
							Thread.Sleep(550);
						}
						else if (MsgIn.bBuf[iPktSz +2] != (byte)ProtocolSymbol.End)
						{
							Error = eErrorType.BadOffload;
							strErrTxt += "  Error Incomplete Packet ";
							Thread.Sleep(550);
						}
						else if ((MsgIn.bBuf[iPktSz ] != CheckSum.bHighByte)
							||   (MsgIn.bBuf[iPktSz +1] != CheckSum.bLowByte))
						{
							Error = eErrorType.BadOffload;
							strErrTxt += "  Error Bad Checksum";
							Thread.Sleep(550);
						}
						else
						{
							// Keep track of the number of data blocks received
                            iNumBlksReceived += MsgIn.bBuf[12];
							j = MsgIn.bBuf[ciHeaderSz]*65536;
							j += MsgIn.bBuf[ciHeaderSz+1] *256;
							j += MsgIn.bBuf[ciHeaderSz+2];
							// The packet whose three-byte count equals its own block count is the
							// last one. A count of 20 with 20 blocks ends the loop; with iStop
							// 100, a count of 100 with 20 blocks asks for 80 more.
							if (j == MsgIn.bBuf[12])
							{
								fContinue = true;
							}
							// The next request asks for what is left of iStop, starting right
							// after the blocks already received.
							_iKount = iStop - iNumBlksReceived;
							_iJ = iStartBlkNum + iNumBlksReceived;
							// Copy the packet's data into the return array
							for (i = iDataStart; i < iPktSz ; i++)
							{
								bRawDataIn[iStart] = MsgIn.bBuf[i];
								iStart += 1;
							}
							bPktCnt++;
						}
						iMiles = 3130;
					}
					else
					{
						// A failed exchange, whether a timeout or exhausted resends, ends the
						// offload at once.
						fContinue = true;
						Error = eErrorType.BadOffload;
						strErrTxt += "  Bad Offload *******";
						Thread.Sleep(250);
					}
                    // Stops once the requested count has arrived, even if no packet was flagged as
                    // last.
                    if (iNumBlksReceived >= iStop) fContinue = true;
				}
				strStatusTxt = "";
				// Shorten the output array for ByPass1 offloads
				if (OffloadType == eDataType.Bypass1)
				{
					// The copy reads bRawDataIn.Length bytes from the larger buffer, so it needs
					// iTotNbrCnt of at most 42984. A larger count raises an exception that the
					// catch turns into BadOffload.
					byte[] btemp = bRawDataIn;
					bRawDataIn = new byte[(iTotNbrCnt * ciTargetSize) + 10];
					for (i =0; i < bRawDataIn.Length; i++)
					{
						bRawDataIn[i] = btemp[i];
					}
				}
				// Must make sure that we received all of our targets!!!!
				if ((iNumBlksReceived == 0) || (iNumBlksReceived < iTotNbrCnt))
				{
					iMiles = 3140;
					// After a refused packet Error is already BadOffload, and MsgStatus is left as
					// the last exchange set it.
					if (Error != eErrorType.BadOffload)
					{						
						MsgStatus = tRecComm.eMsgStatus.Fail;
					}
				}
				else
				{
					MsgStatus = eMsgStatus.OffloadComplete;
				}
			}
			catch (System.Exception e)
			{
				strErrTxt += "  " + e.Message;
				Error = eErrorType.BadOffload;
				MsgStatus = eMsgStatus.Fail;
			}
			// Runs after the loop or the catch. The early returns above happen before the priority
			// is ever raised.
			Thread.CurrentThread.Priority = ThreadPriority.Normal;
		}
		//-------------------------------
		public bool GetFreqTable(int iTableNum, bool _OfMany)
		// Get tables - and store them in the TblFreq data table.
		//  The receiver sends frequencies as offsets from its lowest
		//  frequency, which is added back when retrieving.
		//-------------------------------
		{
			// Reads frequency table iTableNum (1 to 12) into TblFreq column iTableNum - 1. It runs
			// StartupQuery, GetLowestFreq and GetFreqRange, requests the table, then adds the
			// lowest frequency back to each two-byte offset. Returns false on the early exits and
			// on a table-number mismatch.
			const int ciMilesBase = 4000;
			bool fContinue = false;
			bool fRetry;
			int iCnt,iNum;
			int iRow;
			int i;
			int j;
			// Baseline added to every offset. It is replaced by the value GetLowestFreq returns
			// below.
			int iSendFreq = iLowestFreq;
			int _iTries = 0;
			iMiles = ciMilesBase;
			MsgStatus = eMsgStatus.InProgress;
			Error = eErrorType.NA;
			strStatusTxt = string.Format("Loading Frequency Table {0}...", iTableNum);
			strCntTxt = "";
			if (!fConnected)
			{
				// Uses persist flag from StartUpQuery
				iMiles = ciMilesBase + 10;
				strCntTxt = "";
				Error = eErrorType.NotConnected;
				MsgStatus = eMsgStatus.FreqTableComplete;
				return fContinue ;
			}
			// Each pass repeats the whole setup. _iTries is shared by all steps, so tries used by
			// one step leave fewer for the next until it is reset after setup.
			while (true)
			{
				if (!StartupQuery())
				{
					_iTries++;
					// StartupQuery gets up to four attempts.
					if (_iTries < 4) { continue; }
					iMiles = ciMilesBase + 20;
					strErrTxt += " Bad Start Query.";
					strCntTxt = "";
					Error = eErrorType.BadStartQuery;
					MsgStatus = eMsgStatus.FreqTableComplete;
					return fContinue;
				}
				if ((iSendFreq = GetLowestFreq()) < 0)
				{
					_iTries++;
					if (_iTries < 2) { continue; }
					iMiles = ciMilesBase + 30;
					strErrTxt += " Retrieval of the Lowest Frequency failed.";
					strCntTxt = "";
					Error = eErrorType.BadLowFreqRetrieval;
					MsgStatus = eMsgStatus.FreqTableComplete;
					return fContinue;
				}
				// Stored in iFreqRange, the bound that SendFreqTable checks offsets against.
				if ((iFreqRange = GetFreqRange()) < 0)
				{
					_iTries++;
					if (_iTries < 2) { continue; }
					iMiles = ciMilesBase + 40;
					strErrTxt += " Retrieval of the Frequency Range failed.";
					strCntTxt = "";
					Error = eErrorType.BadFreqRangeRetrieval;
					MsgStatus = eMsgStatus.FreqTableComplete;
					return fContinue ;
				}
                _iTries = 0;
				System.Threading.Thread.Sleep(200);
				iCurResends = 0;
				starttime = DateTime.Now;
				MsgStatus = eMsgStatus.NA;
				MsgReply = new tMessage();
				// Three data bytes: the table number and two zeros. PacketSize is 12 and the
				// footer sits at 12 to 14.
				MsgReply.iNumOfDataBytes = 3;
				iRow = 0;
				MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
				MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
				MsgReply.PacketSize = (byte) (ciHeaderSz + MsgReply.iNumOfDataBytes);
				MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
				MsgReply.bPktType = (int)ePktType.Command;
				MsgReply.CommandGroup = (int)CommandGroupCode.Freq;
				MsgReply.CommandSub = (int)eCmdSub.GetFreqTable;
				MsgReply.bBuf[9] = (byte) iTableNum;
				MsgReply.bBuf[10] = 0;
				MsgReply.bBuf[11] = 0;
				MsgReply.PacketNumberReceived = bNumPktsReceived;
				MsgReply.bPktNbrSent = bNumPktsSent;
				// The range ends at the checksum high-byte slot, byte 12, which is still zero in
				// the fresh buffer.
				ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize);
				MsgReply.bBuf[12] = CheckSum.bHighByte;
				MsgReply.bBuf[13] = CheckSum.bLowByte;
				MsgReply.bBuf[14] = (byte)ProtocolSymbol.End;
				MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;

				bNumPktsSent++;
				MsgIn = new tMessage();
				SendSingleRplyPktRsp();

				fRetry = false;
				// A timeout restarts the whole sequence from StartupQuery while _iTries is below
				// 2; otherwise the status becomes Fail and the loop ends.
				while ((MsgStatus == eMsgStatus.InProgress) || (MsgStatus == eMsgStatus.FailResend))
				{
					interval = DateTime.Now - starttime;
					if ( interval.TotalMilliseconds > 1500)
					{
						iMiles = ciMilesBase + 60;
						_iTries++;
						if (_iTries < 2)
						{
							fRetry = true;
							break;
						}
						MsgStatus = eMsgStatus.Fail;
						Error = eErrorType.FailTimeOut;
						strErrTxt = " Problem with frequency retrieval.";
						strCntTxt = "";
					}
					Thread.Sleep(50);
				}
				if (fRetry) { continue; }
				
				if (MsgStatus != eMsgStatus.Fail)
				{
					// Byte 9 packs the transmitter type in its high four bits and the table number
					// in its low four: 0x13 gives type 1, table 3.
					i = MsgIn.bBuf[ciHeaderSz];
                    iTxType = MsgIn.bBuf[ciHeaderSz]/16;
                    i = MsgIn.bBuf[ciHeaderSz] % 16;
					// A reply for another table is refused with BadFreqTableRetrieval.
					if (iTableNum != i)
					{
						iMiles = ciMilesBase + 70;
						MsgStatus = eMsgStatus.Fail;
						Error = eErrorType.BadFreqTableRetrieval;
						return fContinue;
					}
					j = MsgIn.bBuf[10];				// the numbers of Fixed PR used
					iNum = MsgIn.bBuf[11];         // the number of frequencies sent
					iTableNum--;					// PC uses 0-11 for table number
					// Values start at byte 13 (ciHeaderSz + 4), two bytes each, high byte first.
					iCnt = 4;
					for (int _i= 0; _i < iNum; _i++)
					{
						i = MsgIn.bBuf[ciHeaderSz + iCnt++] * 256;
						i += MsgIn.bBuf[ciHeaderSz + iCnt++];
                        // An offset of 740 (bytes 2 and 228) on a lowest frequency of 150000
                        // stores '150740'.
                        i += iSendFreq;
						// When the row index reaches the end of the grid, two blank rows are
						// added. Rows past the last value written keep whatever they held.
						if (TblFreq.Rows.Count <= iRow)
						{
							TblFreq.Rows.Add(TblFreq.NewRow());
							TblFreq.Rows.Add(TblFreq.NewRow());
						}
						TblFreq.Rows[iRow++][iTableNum] = Convert.ToString(i);
                        // Type 1 tables store four rows per frequency, the frequency and three
                        // signed values, and grow the grid by three rows for each frequency.
                        if (iTxType == 1)
                        {    // three signed values follow each frequency
							TblFreq.Rows.Add(TblFreq.NewRow());
							TblFreq.Rows.Add(TblFreq.NewRow());
							TblFreq.Rows.Add(TblFreq.NewRow());
							// Two bytes above 32767 are read as negative. 0xFFFE is 65534; negated
							// it is -65534, cast to ushort it gives 2, and negated again it gives
							// -2, which equals 65534 - 65536.
							ushort _u = (ushort)(MsgIn.bBuf[ciHeaderSz + iCnt++] * 256);
							_u += MsgIn.bBuf[ciHeaderSz + iCnt++];
                            i = _u;
                            if (_u > Int16.MaxValue) 
                            {
                                i *= -1;
                                _u = (ushort) i;
                                i = _u;
                                i *= -1;
                            }
							TblFreq.Rows[iRow++][iTableNum] = Convert.ToString(i);
							_u = (ushort)(MsgIn.bBuf[ciHeaderSz + iCnt++] * 256);
							_u += MsgIn.bBuf[ciHeaderSz + iCnt++];
                            i = _u;
                            if (_u > Int16.MaxValue) 
                            {
                                i *= -1;
                                _u = (ushort) i;
                                i = _u;
                                i *= -1;
                            }
							TblFreq.Rows[iRow++][iTableNum] = Convert.ToString(i);
							_u = (ushort)(MsgIn.bBuf[ciHeaderSz + iCnt++] * 256);
							_u += MsgIn.bBuf[ciHeaderSz + iCnt++];
                            i = _u;
                            if (_u > Int16.MaxValue) 
                            {
                                i *= -1;
                                _u = (ushort) i;
                                i = _u;
                                i *= -1;
                            }
							TblFreq.Rows[iRow++][iTableNum] = Convert.ToString(i);
                        }
					}
					// A true return covers both a parsed table and the Fail branch below; Error
					// tells them apart.
					fContinue = true;
				}
				else
				{
					Error = eErrorType.BadFreqTableRetrieval;
					fContinue = true;
					strErrTxt += " Bad Frequency Retrieval.";
					strCntTxt = "";
				}
                break;
            }
            return fContinue;
        }
		//---------------------------
		public int GetFreqRange()
		// Used by ReceiverSend for 2 cases:
		//   Upper limit (for receiver high freq error checking),
		//   SendFreq (as baseline for frequencies, main)
		//---------------------------
		{
			// Returns the receiver's frequency range, a two-byte value, or -1 when not connected
			// or when the exchange fails. The result also stays in iFreqRange.
			int _iTries = 0;
			bool fRetry;
			iFreqRange = -1;
			// 130000 also opens SendRecClock, so this marker alone does not tell the two apart.
			iMiles = 130000;
			if (!fConnected)
			{	// Uses persist flag from StartUpQuery
				Error = eErrorType.NotConnected;
				return iFreqRange;
			}
            while (true)
			{
				//--- Get Freq Range -------
				System.Threading.Thread.Sleep(200);
				iCurResends = 0;
				starttime = DateTime.Now;
				MsgStatus = eMsgStatus.NA;
				MsgReply = new tMessage();
				// No data bytes: PacketSize 9, checksum at 9 and 10, End at 11.
				MsgReply.iNumOfDataBytes = 0;
				MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
				MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
				MsgReply.PacketSize = (byte) (ciHeaderSz + MsgReply.iNumOfDataBytes);
				MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
				MsgReply.bPktType = (int)ePktType.Command;
				MsgReply.CommandGroup = (int)CommandGroupCode.Config;
				MsgReply.CommandSub = (int) eCmdSub.GetFreqRange;
				MsgReply.PacketNumberReceived = bNumPktsReceived;
				MsgReply.bPktNbrSent = bNumPktsSent;
				ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize);
				MsgReply.bBuf[9] = CheckSum.bHighByte;
				MsgReply.bBuf[10] = CheckSum.bLowByte;
				MsgReply.bBuf[11] = (byte)ProtocolSymbol.End;
				MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;
				bNumPktsSent++;
				MsgIn = new tMessage();
				SendSingleRplyPktRsp();
				fRetry = false;
				while ((MsgStatus == eMsgStatus.InProgress) || (MsgStatus == eMsgStatus.FailResend))
				{
					interval = DateTime.Now - starttime;
					// The first 1500 ms timeout undoes the counter increment before rebuilding, so
					// the resend carries the same packet number. The next timeout fails.
					if ( interval.TotalMilliseconds > 1500)
					{
						iMiles = 130100;
						_iTries++;
						if (_iTries < 2) // Try once more
						{
							bNumPktsSent--;
							fRetry = true;
							break;
						}					
						MsgStatus = eMsgStatus.Fail;
						Error = eErrorType.FailTimeOut;
						strErrTxt = " Problem getting frequency range.";
					}
					Thread.Sleep(50);
				}
				if (fRetry) { continue; }
				if (MsgStatus != eMsgStatus.Fail)
				{
					// High byte first: bytes 15 and 160 give 15 * 256 + 160 = 4000.
					iFreqRange = MsgIn.bBuf[ciHeaderSz] * 256;
					iFreqRange += MsgIn.bBuf[ciHeaderSz+1];
				}
				else
				{
					// A Fail that came from the resend limit before any timeout earns one more
					// attempt. After a timeout _iTries is already 2, so the call gives up.
					_iTries++;
					if (_iTries < 2) { continue; }
					Error = eErrorType.BadFreqRangeRetrieval;
				}
                break;
            }
            return iFreqRange;
		}
		//-------------------
		public void GetFreqTables()
		// gets 12 freq tables.
		//-------------------
		{
			// Reads tables 1 to 12 in order through GetFreqTable, retrying a table until it
			// succeeds. Six failures in a row on one table stop the run with
			// BadFreqTableRetrieval. Each return sets MsgStatus to FreqTableComplete.
			iMiles = 140000;
			if (!fConnected)
			{	// Uses persist flag from StartUpQuery
				iMiles = 140020;
				Error = eErrorType.NotConnected;
				strCntTxt = "";
				MsgStatus = eMsgStatus.FreqTableComplete;
				return;
			}
			strStatusTxt = "Getting multiple frequency tables.";
			int i;
			int _iKount = 0;
			for (i= 1; i < (ciMaxNumFreqTables +1); i++)
			{
				if (!GetFreqTable(i, true))
				{
					// _iKount counts earlier failures of the current table, so the sixth straight
					// failure, seeing 5, ends the run.
					if (_iKount > 4)
					{
						Error = eErrorType.BadFreqTableRetrieval;
						strErrTxt += " Bad Frequency Table Retrieval.";
						strCntTxt = "";
						MsgStatus = eMsgStatus.FreqTableComplete;
						return;
					}
					_iKount++;
					// Undoes the loop increment so the same table is asked for again.
					i-=1;  // Because the table that failed wasn't acquired
				}
				else { _iKount = 0; }   // Reset tries
			}
			strStatusTxt = "   Frequencies have been received.";
			strCntTxt = "";
			MsgStatus = eMsgStatus.FreqTableComplete;
			return;
		}
		//-------------------
		public int GetLowestFreq()
		//-------------------
		{
			// Returns the receiver's lowest frequency, a three-byte value kept in iLowestFreq. It
			// returns -1 when not connected, or when the reply never arrives or does not match.
			// Other operations add it to or subtract it from frequency offsets.
			int iKount = 0;
			bool fRetry;
			iLowestFreq = -1;
			iMiles = 5000;
			if (!fConnected)
			{	// Uses persist flag from StartUpQuery
				Error = eErrorType.NotConnected;
				return iLowestFreq;
			}
			// ----- GetLowestFreq------------------
            while (true)
			{
				System.Threading.Thread.Sleep(200);
				iCurResends = 0;
				starttime = DateTime.Now;
				MsgStatus = eMsgStatus.NA;
				MsgReply = new tMessage();
				MsgReply.iNumOfDataBytes = 0;
				// Resets both counters, so this request carries packet number 0 and ProcessInput
				// accepts only a reply that echoes 1.
				bNumPktsReceived = 0;
				bNumPktsSent = 0;
				MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
				MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
				MsgReply.PacketSize = (byte) (ciHeaderSz + MsgReply.iNumOfDataBytes);
				MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
				MsgReply.bPktType = (int)ePktType.Command;
				MsgReply.CommandGroup = (int)CommandGroupCode.Config;
				MsgReply.CommandSub = (int)eCmdSub.GetLowestFreq;
				MsgReply.PacketNumberReceived = bNumPktsReceived;
				MsgReply.bPktNbrSent = bNumPktsSent;
				ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize);
				MsgReply.bBuf[9] = CheckSum.bHighByte;
				MsgReply.bBuf[10] = CheckSum.bLowByte;
				MsgReply.bBuf[11] = (byte)ProtocolSymbol.End;
				MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;
				bNumPktsSent++;
				MsgIn = new tMessage();
				SendSingleRplyPktRsp();
				fRetry = false;
				// Waits while a reply is pending, or while MsgIn holds a packet whose group and
				// sub both differ from Config and 138. It stops as soon as the status is Fail.
				while ( ((MsgStatus == eMsgStatus.InProgress) 
				      || (MsgStatus == eMsgStatus.FailResend)
					  || ( (MsgIn.CommandGroup != (int)CommandGroupCode.Config) 
						&& (MsgIn.CommandSub != (int)eCmdSub.GetLowestFreq)))
					  && (MsgStatus != eMsgStatus.Fail))
				{
					interval = DateTime.Now - starttime;
					// A query packet from the receiver is discarded and the timer restarted, so it
					// does not count toward the timeout.
					if ((MsgIn.CommandGroup == (int)CommandGroupCode.Query) && (MsgIn.CommandSub == (int)eCmdSub.Query) )
					{
						MsgIn = new tMessage();
						starttime = DateTime.Now;
					}
					// Up to three 1500 ms timeouts resend with the same packet number; the fourth
					// fails.
					if ( interval.TotalMilliseconds > 1500)
					{
						iKount++;
                        if (iKount < 4)
                        {
                            bNumPktsSent--;
                            fRetry = true;
                            break;
                        }
                        MsgStatus = eMsgStatus.Fail;
                        Error = eErrorType.FailTimeOut;
                        iMiles = 5100;
                        strErrTxt = " Problem getting lowest frequency.";
                    }
                    strStatusTxt += " .";
                    Thread.Sleep(50);
				}
				if (fRetry) { continue; }
				// Both group and sub must match before the bytes are read.
				if ((MsgStatus != eMsgStatus.Fail)
					&& (MsgIn.CommandGroup == (int)CommandGroupCode.Config)
					&& (MsgIn.CommandSub == (int)eCmdSub.GetLowestFreq))
				{
					// High byte first: 2, 73 and 240 give 2 * 65536 + 73 * 256 + 240 = 150000.
					iLowestFreq = MsgIn.bBuf[ciHeaderSz] * 65536;
					iLowestFreq += MsgIn.bBuf[ciHeaderSz+1] * 256;
					iLowestFreq += MsgIn.bBuf[ciHeaderSz+2];
				}
				else
				{
					strErrTxt = "Failed Getting Lowest Frequency.";
					Error = eErrorType.BadLowFreqRetrieval;
				}
                break;
            }
            return iLowestFreq;
		}
		//-------------------
		public string GetNumStoredTargets()
		//-------------------
		{
			// Asks for the stored-target count and keeps it in iNumStoredTargets, with the
			// deleted-block count in iNumDeletedDataBlocks. Returns the count as text. '0' is
			// returned when not connected, when StartupQuery fails or when the reply fails.
			int iKount = 0;
			iMiles = 6000;
			iNumStoredTargets = 0;
			Error = eErrorType.NA;
			if (!fConnected)
			{	// Uses persist flag from StartUpQuery
				Error = eErrorType.NotConnected;
				return Convert.ToString(0);
			}
			// -----
			strStatusTxt = "Getting Stored Targets . . .";
			if (!StartupQuery())
			{
				strStatusTxt = "";
				return Convert.ToString(0);
			}
			strStatusTxt = "Getting the Number of Stored Targets ...";
			iCurResends = 0;
			starttime = DateTime.Now;
			// Counters restart, so the request is packet 0 and its reply must echo 1.
			bNumPktsReceived = 0;
			bNumPktsSent = 0;
			MsgStatus = eMsgStatus.NA;

			MsgReply = new tMessage();
			MsgReply.iNumOfDataBytes = 0;
			MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
			MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
			MsgReply.PacketSize = (byte) (ciHeaderSz + MsgReply.iNumOfDataBytes);
			MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
			MsgReply.bPktType = (int)ePktType.Command;
			MsgReply.CommandGroup = (int)CommandGroupCode.TargetData;
			MsgReply.CommandSub = (int)eCmdSub.TargetGetNbrStored;
			MsgReply.PacketNumberReceived = bNumPktsReceived;
			MsgReply.bPktNbrSent = bNumPktsSent;
			ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize);
			MsgReply.bBuf[9] = CheckSum.bHighByte;
			MsgReply.bBuf[10] = CheckSum.bLowByte;
			MsgReply.bBuf[11] = (byte)ProtocolSymbol.End;
			MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;
			bNumPktsSent++;
			MsgIn = new tMessage();

			// A 150 ms pause before the request goes out.
			System.Threading.Thread.Sleep(150);
			SendSingleRplyPktRsp();
			// Waits until no reply is pending, the group byte is TargetData (or 138), and byte 17
			// holds End, the footer position of a six-byte reply. Fail stops the wait.
			while ( ((MsgStatus == eMsgStatus.InProgress) || (MsgStatus == eMsgStatus.FailResend)
				|| ((MsgIn.CommandGroup != (int)CommandGroupCode.TargetData) && (MsgIn.CommandGroup != (int)eCmdSub.TargetGetNbrStored))
				|| (MsgIn.bBuf[17] != (byte)ProtocolSymbol.End))
				&& (MsgStatus != eMsgStatus.Fail))
			{
				interval = DateTime.Now - starttime;
				// Each resend restarts starttime. This allows up to four resends, one per 500 ms
				// without an answer, before failing.
				if ( interval.TotalMilliseconds > 500)
				{
					iKount++;
					if (iKount < 5)
					{
						SendSingleRplyPktRsp();
					}
					else
					{
						MsgStatus = eMsgStatus.Fail;
						Error = eErrorType.FailTimeOut;
						iMiles = 6100;
						strErrTxt = " Problem getting number of stored targets.";
					}
				}
			}
			if (MsgStatus != eMsgStatus.Fail)
			{
				// Bytes 9 to 11 hold the stored count and bytes 12 to 14 the deleted-block count,
				// both three bytes high first.
				iNumStoredTargets = MsgIn.bBuf[ciHeaderSz] * 65536;
				iNumStoredTargets += MsgIn.bBuf[ciHeaderSz+1] * 256;
				iNumStoredTargets += MsgIn.bBuf[ciHeaderSz+2];
				// GetBlockData requests this many blocks for a Deleted offload.
				iNumDeletedDataBlocks = MsgIn.bBuf[12] * 65536;
				iNumDeletedDataBlocks += MsgIn.bBuf[13] * 256;
				iNumDeletedDataBlocks += MsgIn.bBuf[14];
			}
			strStatusTxt = "";

			return Convert.ToString(iNumStoredTargets);
		}
		//-------------------
		public void GetRecConfig()
        // querys the receiver and gets its configuration in return.
		//-------------------
		{
			// Reads the receiver's stored defaults into the fields and, as Yes/No and number
			// strings, into ConfigRec. It first runs StartupQuery, GetLowestFreq and GetFreqRange.
			// It ends with MsgStatus ConfigComplete, or returns early with Error set.
			int i, j, iVal;
			int iKount = 0;
			bool fRetry;
			iMiles = 7000;
			MsgStatus = eMsgStatus.NA;
			Error = eErrorType.NA;
			if (!fConnected)
			{	// Uses persist flag from StartUpQuery
				Error = eErrorType.NotConnected;
				return;
			}
			//-------------    Start Up Query
			strStatusTxt = "Checking for receiver presence . . .";
			if (!StartupQuery()) 
			{
				Error = eErrorType.BadStartQuery;
				return;
			}
			//--------   GetLowestFreq
			strStatusTxt = "Getting receiver's lowest frequency . . .";
			// A 600 ms pause after the query, as in the other setup sequences.
			System.Threading.Thread.Sleep(600);
			if ((iVal = GetLowestFreq()) < 0)
			{
				Error = eErrorType.BadLowFreqRetrieval;
				return;
			}
			//--------   Range
			if ((iFreqRange = GetFreqRange()) < 0)
			{
				Error = eErrorType.BadFreqRangeRetrieval;
				return;
			}
			//-------------    Get Config
			do
			{
				fRetry = false;
				strStatusTxt = "Getting the Configuration's Defaults . . .";
				iCurResends = 0;
				starttime = DateTime.Now;
				MsgStatus = eMsgStatus.NA;
				MsgReply = new tMessage();
				MsgReply.iNumOfDataBytes = 0;
				MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
				MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
				MsgReply.PacketSize = (byte) (ciHeaderSz + MsgReply.iNumOfDataBytes);
				MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
				MsgReply.bPktType = (int)ePktType.Command;
				MsgReply.CommandGroup = (int)CommandGroupCode.Config;
				MsgReply.CommandSub = (int)eCmdSub.GetConfigDefaults;
				MsgReply.PacketNumberReceived = bNumPktsReceived;
				MsgReply.bPktNbrSent = bNumPktsSent;
				ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize);
				MsgReply.bBuf[9] = CheckSum.bHighByte;
				MsgReply.bBuf[10] = CheckSum.bLowByte;
				MsgReply.bBuf[11] = (byte)ProtocolSymbol.End;
				MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;
				bNumPktsSent++;
				MsgIn = new tMessage();
				SendSingleRplyPktRsp();
				// Waits while a reply is pending, or while MsgIn's group and sub both differ from
				// Config and 140 and the status is not Fail.
				while ( ((MsgStatus == eMsgStatus.InProgress) || (MsgStatus == eMsgStatus.FailResend))
					|| ((MsgIn.CommandGroup != (int)CommandGroupCode.Config) && (MsgIn.CommandSub != (int)eCmdSub.GetConfigDefaults)
					&&  (MsgStatus != eMsgStatus.Fail)))
				{
					interval = DateTime.Now - starttime;
					// TimeSpan.Seconds is the whole-second part, so this fires once two full
					// seconds have passed. Three timeouts resend; the fourth fails.
					if ( interval.Seconds > 1.5)
					{
						iKount++;
	                    if (iKount < 4)
	                    {
	                        bNumPktsSent--;
	                        fRetry = true;
	                        break;
	                    }
	                    MsgStatus = eMsgStatus.Fail;
	                    Error = eErrorType.FailTimeOut;
	                    iMiles = 7100;
	                    strErrTxt = " Problem getting configuration.";
	                }
	                strStatusTxt += ". ";
	                Thread.Sleep(50);
	            }
			} while (fRetry);
			// Appends the reply's group and sub codes to the status text.
			strStatusTxt = strStatusTxt + "+" + Convert.ToString(MsgIn.CommandGroup) 
			                + " " +Convert.ToString(MsgIn.CommandSub);
			if (MsgStatus == eMsgStatus.Fail)
			{
				Error = eErrorType.BadConfigRetrieval;
				return;
			}
			// -- extract data and fill arrays
			iDefScanRateHalfSecs = MsgIn.bBuf[10] *256;
			iDefScanRateHalfSecs += MsgIn.bBuf[11];
			// Bit 16 of byte 12 is the GPS option.
			if ((MsgIn.bBuf[12] & 16) != 0) fGPS_EnabledOption = true;
			else fGPS_EnabledOption = false;
			// Bit k of bytes 13 and 14 marks table k + 1, so a mask of 5 marks tables 1 and 3.
			j = 1;
			iVal = MsgIn.bBuf[13] * 256;
			iVal += MsgIn.bBuf[14];
			for (i=0;i<ciMaxNumFreqTables;i++)
			{
				if ((iVal & j) !=0) fFreqTablesScanned[i] = true;
				else fFreqTablesScanned[i] = false;
				j <<= 1;
			}
			iDefStatScanRateSecs = MsgIn.bBuf[15] *256;
			iDefStatScanRateSecs += MsgIn.bBuf[16];
			iDefStatTimeOut = MsgIn.bBuf[17] * 256;
			iDefStatTimeOut += MsgIn.bBuf[18];
			iDefStatStoreRate = MsgIn.bBuf[19] * 256;
			iDefStatStoreRate += MsgIn.bBuf[20];
			iDefStatNumAnts = MsgIn.bBuf[21];
			if ((MsgIn.bBuf[22] & 16) != 0) 
			{
				fDefStatGoesOption = true;
                ConfigRec.strExtData = "Yes";
            }
			else 
			{
				fDefStatGoesOption = false;
                ConfigRec.strExtData = "No";
            }
			if ((MsgIn.bBuf[22] & 32) != 0) 
			{
				fDefStatRefOption = true;
                ConfigRec.strRefFreqEnabled = "Yes"; 
            }
			else 
			{
				fDefStatRefOption = false;
                ConfigRec.strRefFreqEnabled = "No";
            }
			j = 1;
			iVal = MsgIn.bBuf[23] * 256;
			iVal += MsgIn.bBuf[24];
			for (i=0;i<ciMaxNumFreqTables;i++)
			{
				if ((iVal & j) !=0) fDefFreqTablesScanned[i] = true;
				else fDefFreqTablesScanned[i] = false;
				j <<= 1;
			}
			iDefStatRefFreq = MsgIn.bBuf[25] * 256;
			iDefStatRefFreq += MsgIn.bBuf[26];
			// The reference frequency travels as an offset from the lowest frequency read above.
			iDefStatRefFreq += iLowestFreq;
			iDefStatRefStoreRate = MsgIn.bBuf[27] * 256;
			iDefStatRefStoreRate += MsgIn.bBuf[28];
			iMaxStatHold = MsgIn.bBuf[29] * 256;
			iMaxStatHold += MsgIn.bBuf[30];
			iDefAerTimeOutHalfSecs = MsgIn.bBuf[31] * 256;
			iDefAerTimeOutHalfSecs += MsgIn.bBuf[32];
			// Bytes 31 to 34 are read under every layout SendRecConfig can produce: as timeout and
			// period words, as a flag byte and PR count, and as PR values. All these readings are
			// stored whatever the model.
			iNmfsPeriod = MsgIn.bBuf[33]*256;
			iNmfsPeriod += MsgIn.bBuf[34];
            // Byte 33 value 0 maps to CodedwithData (3) and 1 maps to Coded (4). Other values give
            // codes that match no named type.
            CodedTagType = (eTxTypes)(MsgIn.bBuf[33] + 3);
			// Byte 31 read as flags: 21 gives 21 / 16 = 1 Temperature, 5 / 4 = 1 PeriodicScan, 1 /
			// 2 = 0 PatternMatching and 1 % 2 = 1 VariablePulseRate.
			i = MsgIn.bBuf[31];

			DefVarPlsRateScanType = (eVarPulseScanTypes) (i/16);
			i %= 16;
			LogType = (eStationaryLogType) (i/4);
			i %= 4;
			DefFixedPlsScanType = (eFixedPulseScanTypes) (i/2);
			TagType = (eTxTypes) (i%2);
			iDefNumOfPPMs = MsgIn.bBuf[32];
			bDefPPMs[0] = MsgIn.bBuf[33];
            bDefPPMs[1] = MsgIn.bBuf[34];
            bDefPPMs[2] = MsgIn.bBuf[35];
            bDefPPMs[3] = MsgIn.bBuf[36];
			bDefTOLs[0] = MsgIn.bBuf[37];
            bDefTOLs[1] = MsgIn.bBuf[38];
            bDefTOLs[2] = MsgIn.bBuf[39];
            bDefTOLs[3] = MsgIn.bBuf[40];
			iDefMaxVarPulseRange = MsgIn.bBuf[41] *256;
			iDefMaxVarPulseRange += MsgIn.bBuf[42];
			iDefMinVarPulseRange = MsgIn.bBuf[43] *256;
			iDefMinVarPulseRange += MsgIn.bBuf[44];
			iRefCoeffA = MsgIn.bBuf[45] * 256;
			iRefCoeffA += MsgIn.bBuf[46];
			iRefCoeffB = MsgIn.bBuf[47] * 256;
			iRefCoeffB += MsgIn.bBuf[48];
			iRefCoeffC = MsgIn.bBuf[49] * 256;
			iRefCoeffC += MsgIn.bBuf[50];

            //---------------
			//Add to Conf
            ConfigRec.strTime = Convert.ToString(DateTime.Now.TimeOfDay.Hours);
            ConfigRec.strTime += DateTime.Now.ToString(":mm:ss");
            // Date of the last send, taken from starttime.
            ConfigRec.strDate = (starttime.Date).ToShortDateString();
            ConfigRec.strLowFreq = Convert.ToString(iLowestFreq);
            ConfigRec.strFreqRange = Convert.ToString(iFreqRange);
            ConfigRec.strMaxStatHold = Convert.ToString(iMaxStatHold);

            ConfigRec.strScanRate = Convert.ToString(iDefScanRateHalfSecs);
            ConfigRec.strAerTimeOut = Convert.ToString(iDefAerTimeOutHalfSecs / 2.0f);
            ConfigRec.strScanTime = Convert.ToString(iDefStatScanRateSecs);
            ConfigRec.strTimeOut = Convert.ToString(iDefStatTimeOut);
            ConfigRec.strStoreRt= Convert.ToString(iDefStatStoreRate);
            ConfigRec.strNumAnts = Convert.ToString(iDefStatNumAnts);
            ConfigRec.strRefFreq = Convert.ToString(iDefStatRefFreq);
            ConfigRec.strRefStoreRt= Convert.ToString(iDefStatRefStoreRate);
            ConfigRec.strNumPRs = Convert.ToString(iDefNumOfPPMs);
            ConfigRec.strPeriod = Convert.ToString(iNmfsPeriod);
            ConfigRec.strPR1 = Convert.ToString(bDefPPMs[0]);
            ConfigRec.strPR2 = Convert.ToString(bDefPPMs[1]);
            ConfigRec.strPR3 = Convert.ToString(bDefPPMs[2]);
            ConfigRec.strPR4 = Convert.ToString(bDefPPMs[3]);
            ConfigRec.strTOL1 = Convert.ToString(bDefTOLs[0]);
            ConfigRec.strTOL2 = Convert.ToString(bDefTOLs[1]);
            ConfigRec.strTOL3 = Convert.ToString(bDefTOLs[2]);
            ConfigRec.strTOL4 = Convert.ToString(bDefTOLs[3]);
            ConfigRec.strVarPrdMax = Convert.ToString(iDefMaxVarPulseRange);
            ConfigRec.strVarPrdMin = Convert.ToString(iDefMinVarPulseRange);
            ConfigRec.strRefCoeffA = Convert.ToString(iRefCoeffA);
            ConfigRec.strRefCoeffB = Convert.ToString(iRefCoeffB);
            ConfigRec.strRefCoeffC = Convert.ToString(iRefCoeffC);
			
            if (fGPS_EnabledOption) ConfigRec.strEnabGPS = "Yes"; else ConfigRec.strEnabGPS = "No";   
            if (fFreqTablesScanned[0]) ConfigRec.strTbl1 = "Yes"; else ConfigRec.strTbl1 = "No";
            if (fFreqTablesScanned[1]) ConfigRec.strTbl2 = "Yes"; else ConfigRec.strTbl2 = "No";
            if (fFreqTablesScanned[2]) ConfigRec.strTbl3 = "Yes"; else ConfigRec.strTbl3 = "No";
            if (fFreqTablesScanned[3]) ConfigRec.strTbl4 = "Yes"; else ConfigRec.strTbl4 = "No";
            if (fFreqTablesScanned[4]) ConfigRec.strTbl5 = "Yes"; else ConfigRec.strTbl5 = "No";
            if (fFreqTablesScanned[5]) ConfigRec.strTbl6 = "Yes"; else ConfigRec.strTbl6 = "No";
            if (fFreqTablesScanned[6]) ConfigRec.strTbl7 = "Yes"; else ConfigRec.strTbl7 = "No";
            if (fFreqTablesScanned[7]) ConfigRec.strTbl8 = "Yes"; else ConfigRec.strTbl8 = "No";
            if (fFreqTablesScanned[8]) ConfigRec.strTbl9 = "Yes"; else ConfigRec.strTbl9 = "No";
            if (fFreqTablesScanned[9]) ConfigRec.strTbl10 = "Yes"; else ConfigRec.strTbl10 = "No";
            if (fFreqTablesScanned[10]) ConfigRec.strTbl11 = "Yes"; else ConfigRec.strTbl11 = "No";
            if (fFreqTablesScanned[11]) ConfigRec.strTbl12 = "Yes"; else ConfigRec.strTbl12 = "No";

            if (fDefFreqTablesScanned[0]) ConfigRec.strStatTbl1 = "Yes"; else ConfigRec.strStatTbl1 = "No";
            if (fDefFreqTablesScanned[1]) ConfigRec.strStatTbl2 = "Yes"; else ConfigRec.strStatTbl2 = "No";
            if (fDefFreqTablesScanned[2]) ConfigRec.strStatTbl3 = "Yes"; else ConfigRec.strStatTbl3 = "No";
            if (fDefFreqTablesScanned[3]) ConfigRec.strStatTbl4 = "Yes"; else ConfigRec.strStatTbl4 = "No";
            if (fDefFreqTablesScanned[4]) ConfigRec.strStatTbl5 = "Yes"; else ConfigRec.strStatTbl5 = "No";
            if (fDefFreqTablesScanned[5]) ConfigRec.strStatTbl6 = "Yes"; else ConfigRec.strStatTbl6 = "No";
            if (fDefFreqTablesScanned[6]) ConfigRec.strStatTbl7 = "Yes"; else ConfigRec.strStatTbl7 = "No";
            if (fDefFreqTablesScanned[7]) ConfigRec.strStatTbl8 = "Yes"; else ConfigRec.strStatTbl8 = "No";
            if (fDefFreqTablesScanned[8]) ConfigRec.strStatTbl9 = "Yes"; else ConfigRec.strStatTbl9 = "No";
            if (fDefFreqTablesScanned[9]) ConfigRec.strStatTbl10= "Yes"; else ConfigRec.strStatTbl10 = "No";
            if (fDefFreqTablesScanned[10]) ConfigRec.strStatTbl11= "Yes"; else ConfigRec.strStatTbl11 = "No";
            if (fDefFreqTablesScanned[11]) ConfigRec.strStatTbl12= "Yes"; else ConfigRec.strStatTbl12 = "No";

            switch (LogType)
            {
                case(eStationaryLogType.ContinualScan):
                    ConfigRec.strContScan = "Yes"; ConfigRec.strPrdScan = "No";
                    break;
                case(eStationaryLogType.PeriodicScan):
                    ConfigRec.strContScan = "No"; ConfigRec.strPrdScan = "Yes";
                    break;
            }
            switch(TagType)
            {
                case(eTxTypes.FixedPulseRate):
                    ConfigRec.strFxdPrdTx = "Yes"; ConfigRec.strVarPrdTx = "No";
                    break;
                case(eTxTypes.VariablePulseRate):
                    ConfigRec.strFxdPrdTx = "No"; ConfigRec.strVarPrdTx = "Yes";
                    break;
            }
            // Runs after the TagType switch, so byte 33 values 0 and 1 override the fixed/variable
            // choice made from byte 31.
            switch (CodedTagType)
            {
                case (eTxTypes.Coded):
                    ConfigRec.strFxdPrdTx = "Yes"; ConfigRec.strVarPrdTx = "No";
                    break;
                case (eTxTypes.CodedwithData):
                    ConfigRec.strFxdPrdTx = "No"; ConfigRec.strVarPrdTx = "Yes";
                    break;
            }
            switch(DefFixedPlsScanType)
            {
                case(eFixedPulseScanTypes.PatternMatching):
                    ConfigRec.strPattern = "Yes"; ConfigRec.strPulses = "No";
                    break;
                case(eFixedPulseScanTypes.PulsesPerUnitTime):
                    ConfigRec.strPattern = "No"; ConfigRec.strPulses = "Yes";
                    break;
            }
            // A scan-type value of 0 or above 4 matches no case and leaves the four strings
            // unchanged.
            switch(DefVarPlsRateScanType)
            {
                case(eVarPulseScanTypes.Temperature):
                    ConfigRec.strTempData = "Yes"; 
					ConfigRec.strAltData = "No"; ConfigRec.strDepthData = "No"; ConfigRec.strPrdData = "No";
                    break;
                case(eVarPulseScanTypes.Altitude):
                    ConfigRec.strTempData = "No";
                    ConfigRec.strAltData = "Yes"; ConfigRec.strDepthData = "No"; ConfigRec.strPrdData = "No";
                    break;
                case(eVarPulseScanTypes.Depth):
                    ConfigRec.strTempData = "No"; ConfigRec.strAltData = "No";
                    ConfigRec.strDepthData = "Yes"; ConfigRec.strPrdData = "No";
                    break;
                case(eVarPulseScanTypes.Period):
                    ConfigRec.strTempData = "No"; ConfigRec.strAltData = "No"; ConfigRec.strDepthData = "No";
                    ConfigRec.strPrdData = "Yes";
                    break;
            }
            //-------------

			MsgStatus = eMsgStatus.ConfigComplete;
			strStatusTxt = "";
			return;
		}
		//-------------------
		public void SendDeleteDataCmd()
		//-------------------
		{
			// Sends the clear-data command after StartupQuery and GetLowestFreq. MsgStatus ends as
			// Complete on every path, so callers learn the result from Error.
			int iVal;
			iMiles = 140000;
			MsgStatus = eMsgStatus.InProgress;
			Error = eErrorType.NA;
			if (!fConnected)
			{	// Uses persist flag from StartUpQuery
				iMiles = 140010;
				Error = eErrorType.NotConnected;
				MsgStatus = eMsgStatus.Complete;
				return;
			}
            //------
			strStatusTxt = "Checking for receiver presence . . .";
			if (!StartupQuery())
			{
				iMiles = 140020;
				Error = eErrorType.BadStartQuery;
				MsgStatus = eMsgStatus.Complete;
				return;
			}
			strStatusTxt = "Getting receiver's lowest frequency . . .";
			System.Threading.Thread.Sleep(600);
			if ((iVal = GetLowestFreq()) < 0)
			{
				iMiles = 140030;
				Error = eErrorType.BadLowFreqRetrieval;
				MsgStatus = eMsgStatus.Complete;
				return;
			}
			strStatusTxt = "Deleting Data . . .";
			iMiles = 140040;
			iCurResends = 0;
			starttime = DateTime.Now;
			MsgStatus = eMsgStatus.NA;
			MsgReply = new tMessage();
			// No data bytes: the command alone, with the footer at 9 to 11.
			MsgReply.iNumOfDataBytes = 0;
			MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
			MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
			MsgReply.PacketSize = (byte) (ciHeaderSz + MsgReply.iNumOfDataBytes);
			MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
			MsgReply.bPktType = (int)ePktType.Command;
			MsgReply.CommandGroup = (int)CommandGroupCode.TargetData;
			MsgReply.CommandSub = (int)eCmdSub.TargetClearData;
			MsgReply.PacketNumberReceived = bNumPktsReceived;
			MsgReply.bPktNbrSent = bNumPktsSent;
			ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize);
			MsgReply.bBuf[9] = CheckSum.bHighByte;
			MsgReply.bBuf[10] = CheckSum.bLowByte;
			MsgReply.bBuf[11] = (byte)ProtocolSymbol.End;
			MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;
			bNumPktsSent++;
			MsgIn = new tMessage();
			SendSingleRplyPktRsp();
			while (((MsgStatus == eMsgStatus.InProgress) || (MsgStatus == eMsgStatus.FailResend))
				&&  (MsgStatus != eMsgStatus.Fail))
			{
				interval = DateTime.Now - starttime;
				// Seconds is the whole-second part, so the wait gives up after two full seconds.
				if ( interval.Seconds > 1.5)
				{
					MsgStatus = eMsgStatus.Fail;
					Error = eErrorType.FailTimeOut;
					iMiles = 141000;
					strErrTxt = " Problem sending delete data command.";
				}
				Thread.Sleep(50);
			}
			MsgStatus = eMsgStatus.Complete;
			strStatusTxt = "";
			return;
		}
		//-------------------
		public void SendDspFirmware()
		//-------------------
		{
			// Uploads the firmware read from binUploader in blocks of up to 227 bytes. Each block
			// is sent and acknowledged before the next, and the last-block command follows. Ends
			// with DspUpdateComplete, or Fail on a timeout or exception.
			MsgReply = new tMessage();
			iDspMiles = 1;
			try
			{
                if (!fConnected)
                {	// Uses persist flag from StartUpQuery
                    MsgStatus = eMsgStatus.Idle;
                    Error = eErrorType.NotConnected;
                    iDspMiles = 10;
                    return;
                }   iDspMiles = 11;
				iDspMiles = 21;
				strStatusTxt = "Sending the DSP Firmware ...";
				iCurResends = 0;
				MsgStatus = eMsgStatus.NA;
				System.Threading.Thread.Sleep(1100);
				int i;
				// Block size. It shrinks to the bytes left only on a final short block.
				int j = 227;
				iBytesLeft = (int) binUploader.BaseStream.Length;
				iDspMiles = 30;
				MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
				MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
				// Counters restart at 0 for the upload; no StartupQuery runs first.
				bNumPktsReceived = 0;
				bNumPktsSent = 0;
				iNumBlksSent = 0;
				while (iBytesLeft > 0)
				{
					// Setup Message
					MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
					MsgReply.bPktType = (int)ePktType.Command;
					MsgReply.CommandGroup = (int)CommandGroupCode.Dsp;
					MsgReply.CommandSub = (int)eCmdSub.UploadDspFirmware;
					i = 0;
					// A 500-byte file gives blocks of 227, 227 and 46 bytes.
					for (int _i = 0; _i < j; _i++)
					{
						if (iBytesLeft > 0)
						{
							MsgReply.bBuf[ciHeaderSz + _i] = binUploader.ReadByte();
							iBytesLeft--;
							i += 1;
						}
						else
						{
							// packet is shorter then max length.
							break;
						}
					}
					j = i;
					MsgReply.iNumOfDataBytes = j;
	                // At most 227 + 9 = 236, which is DspPacketSize.
	                MsgReply.PacketSize = (byte)(i+ciHeaderSz);
					MsgReply.bPktNbrSent = bNumPktsSent;
					MsgReply.PacketNumberReceived = bNumPktsReceived;

					MsgReply.bBuf[ciHeaderSz+i] = 0;
					ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize);
					MsgReply.bBuf[ciHeaderSz+i] = CheckSum.bHighByte;
					MsgReply.bBuf[ciHeaderSz+i+1] = CheckSum.bLowByte;
					MsgReply.bBuf[ciHeaderSz+i+2] = (byte)ProtocolSymbol.End;
					MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;

					bNumPktsSent++;
					iNumBlksSent++;
					iCurResends = 0;
					// A 150 ms gap before each block.
					System.Threading.Thread.Sleep(150);
					MsgIn = new tMessage();
					SendSingleRplyPktRsp();
					starttime = DateTime.Now;
					iDspMiles += 10;
					while ( (MsgStatus == eMsgStatus.InProgress) || (MsgStatus == eMsgStatus.FailResend) )
					{
						// Seconds is the whole-second part, so each wait lasts five full seconds.
						// A resend restarts starttime.
						interval = DateTime.Now - starttime;
						// A block still unanswered after its third send ends the upload.
						if (interval.Seconds > 4 && iCurResends >= 3)
						{
							MsgStatus = eMsgStatus.Fail;
							Error = eErrorType.FailTimeOut;
							strErrTxt = " Problem uploading DSP packet.";
							strCntTxt = "";
							return;
						}
						if (interval.Seconds > 4 && iCurResends < 3)
						{
							starttime = DateTime.Now;
							SendSingleRplyPktRsp();
						}
						Thread.Sleep(50);
					}
				}

				// LAST BLOCK
				iDspMiles = 10000;
				strStatusTxt = "Sending the Last Block ...";
				MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
				MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
				// One data byte: PacketSize 10 and the footer at 10 to 12, with the checksum slot
				// zeroed before summing.
				MsgReply.PacketSize = (byte) (ciHeaderSz + 1);
				MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
				MsgReply.bPktType = (int)ePktType.Command;
				MsgReply.CommandGroup = (int)CommandGroupCode.Dsp;
				MsgReply.CommandSub = (int)eCmdSub.DspFirmwareLastBlk;
				MsgReply.iNumOfDataBytes = 1;
				MsgReply.bPktNbrSent = bNumPktsSent;
				MsgReply.PacketNumberReceived = bNumPktsReceived;
				MsgReply.bBuf[10] = 0;
				ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize);
				MsgReply.bBuf[10] = CheckSum.bHighByte;
				MsgReply.bBuf[11] = CheckSum.bLowByte;
				MsgReply.bBuf[12] = (byte)ProtocolSymbol.End;
				MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;
				starttime = DateTime.Now;
				bNumPktsSent++;
				MsgIn = new tMessage();
				// A fresh resend budget, as for each block, so the last block is sent as
				// InProgress and its answer is waited for.
				iCurResends = 0;
				SendSingleRplyPktRsp();
				iDspMiles = 10010;
				while ( (MsgStatus == eMsgStatus.InProgress) || (MsgStatus == eMsgStatus.FailResend) )
				{
					interval = DateTime.Now - starttime;
					// Two full seconds without the answer fail the upload.
					if (interval.Seconds > 1.5)
					{
						MsgStatus = eMsgStatus.Fail;
						Error = eErrorType.FailTimeOut;
						strErrTxt = " Problem uploading DSP packet.";
                        strCntTxt = "";
						return;
					}
					Thread.Sleep(50);
				}
                // A 1050 ms pause before reporting DspUpdateComplete.
                Thread.Sleep(1050);
                MsgStatus = eMsgStatus.DspUpdateComplete;
			}
			catch (System.Exception)
			{
				// Any exception reports Fail and leaves Error as it was.
				MsgStatus = eMsgStatus.Fail;
			}
			return;
		}
		//-------------------
		public void SendFreqTable()
		// multiple frequency tables are sent one at a time
		//------------------
		{
			// Writes iFreqCnt values from iFreqTable to table iFreqTableNum with transmitter type
			// iTxType. After StartupQuery, GetLowestFreq and GetFreqRange it sends packets of at
			// most 121 values, each acknowledged before the next. Ends with FreqTableComplete, or
			// Fail, with Error set on failure.
			byte bByte1, bByte2;
			int i, iCnt, iNumBlksSend;
			int iValsLeft;
			bool fRetry;
			int _iTries = 0;
			iMiles = 1000;
			MsgStatus = eMsgStatus.InProgress;
			Error = eErrorType.NA;
			strCntTxt = "";
			if (!fConnected)
			{	// Uses persist flag from StartUpQuery
				iMiles = 1010;
				strCntTxt = "";
				Error = eErrorType.NotConnected;
				MsgStatus = eMsgStatus.FreqTableComplete;
				return ;
			}
			// Frequencies are sent as offsets from the receiver's lowest frequency
			//  and must lie within the receiver's frequency range.
            while (true)
            {
                MsgStatus = eMsgStatus.InProgress;
                Error = eErrorType.NA;
                // _iTries is shared by the setup steps and the reply timeout, and is reset once
                // setup succeeds.
                if (!StartupQuery())
                {
                    _iTries++;
                    if (_iTries < 4) { continue; }
                    iMiles = 1020;
                    strErrTxt += " Bad Start Query.";
                    strCntTxt = "";
                    Error = eErrorType.BadStartQuery;
                    MsgStatus = eMsgStatus.FreqTableComplete;
                    break;
                }
                System.Threading.Thread.Sleep(100);
                //-------------    Get Lowest Frequency
                if ((iLowestFreq = GetLowestFreq()) < 0)
                {
                    iMiles = 1030;
                    _iTries++;
                    if (_iTries < 3) { continue; }
                    strErrTxt += " Retrieval of the Lowest Frequency failed.";
                    strCntTxt = "";
                    Error = eErrorType.BadLowFreqRetrieval;
                    MsgStatus = eMsgStatus.FreqTableComplete;
                    break;
                }
                //-------------    Get Frequency Range
                if (GetFreqRange() < 0)
                {
                    _iTries++;
                    if (_iTries < 2) { continue; }
                    iMiles = 1040;
                    strErrTxt += " Retrieval of the Frequency Range failed.";
                    strCntTxt = "";
                    Error = eErrorType.BadFreqRangeRetrieval;
                    MsgStatus = eMsgStatus.FreqTableComplete;
                    break;
                }
                _iTries = 0;
                strStatusTxt = "Sending frequency table " + Convert.ToString(iFreqTableNum) + " . . .";
                iMiles = 1050;
                iCurResends = 0;
                starttime = DateTime.Now;
                // Each pass, including a retry, starts again from the first value.
                iValsLeft = iFreqCnt;
                MsgStatus = eMsgStatus.NA;
                MsgReply = new tMessage();
                // Must Break into packets of at most ciMaxNumFreqValuesSent values
                bByte2 = 0;
                fRetry = false;
                do
                {
                    // Byte 10 holds the values left including this packet's own, taken before the
                    // subtraction.
                    MsgReply.bBuf[ciHeaderSz+1] = (byte)iValsLeft;
                    if (iValsLeft > ciMaxNumFreqValuesSent)
                    {
                        iNumBlksSend = ciMaxNumFreqValuesSent;
                        iValsLeft = iValsLeft - ciMaxNumFreqValuesSent;
                    }
                    else
                    {
                        iNumBlksSend = iValsLeft;
                        iValsLeft = 0;
                    }
                    // Two bytes per value plus four leading bytes. 121 values give 246 data bytes
                    // and PacketSize 255.
                    MsgReply.iNumOfDataBytes = (iNumBlksSend * 2) + 4;
                    MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
                    MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
                    MsgReply.PacketSize = (byte)(ciHeaderSz + MsgReply.iNumOfDataBytes);
                    MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
                    MsgReply.bPktType = (int)ePktType.Command;
                    MsgReply.CommandGroup = (int)CommandGroupCode.Freq;
                    MsgReply.CommandSub = (int)eCmdSub.SetFreqTable;
                    MsgReply.PacketNumberReceived = bNumPktsReceived;
                    MsgReply.bPktNbrSent = bNumPktsSent;
                    // Table number goes in the low four bits and type in the high four, so table 3
                    // with type 1 gives 19.
                    MsgReply.bBuf[9] = (byte)(iFreqTableNum + (16 * iTxType));
                    MsgReply.bBuf[11] = (byte)iNumBlksSend;
                    // bByte2 is the table index of this packet's first value. With 130 values, the
                    // packets carry 121 values from index 0 and 9 from index 121.
                    MsgReply.bBuf[12] = bByte2;
                    iCnt = 4;
                    for (int _iKount = 0; _iKount < iNumBlksSend; _iKount++)
                    {
                        // bByte2 counts the values sent before this one, so it indexes the table
                        // across packets. For type 0 every value is a frequency. For type 1 every
                        // fourth value (index 0, 4, 8, ...) is a frequency and the three after it
                        // are signed extras.
                        if ((iTxType == 0) || ((iTxType == 1) && ((bByte2 % 4) == 0)))
                        {
                            // Frequencies go as offsets that must lie in 0 to iFreqRange: 150740
                            // with a lowest of 150000 sends 740 as bytes 2 and 228. A value
                            // outside the range returns at once with illegalFrequency; packets
                            // already sent stay sent.
                            i = iFreqTable[bByte2] - iLowestFreq;
                            if ((i < 0) || (i > iFreqRange))
                            {
                                Error = eErrorType.illegalFrequency;
                                strErrTxt += " Frequency " + Convert.ToString(iFreqTable[bByte2]) + " in table ";
                                strErrTxt += Convert.ToString(iFreqTableNum) + " line ";
                                strErrTxt += Convert.ToString(bByte2) + " cannot be used by the receiver!";
                                strCntTxt = "";
                                MsgStatus = eMsgStatus.FreqTableComplete;
                                strStatusTxt = "";
                                return;
                            }
                            bByte1 = (byte)(i / 256);
                            MsgReply.bBuf[9 + iCnt++] = bByte1;
                            bByte1 = (byte)(i % 256);
                            MsgReply.bBuf[9 + iCnt++] = bByte1;
                            bByte2++;
                        }
                        else
                        {
                            // Signed extras go as 16-bit two's complement: -2 becomes 65534, sent
                            // as bytes 255 and 254.
                            i = iFreqTable[bByte2];
                            if (i < 0)
                            {
                                ushort _u = (ushort)i;
                                bByte1 = (byte)(_u / 256);
                                MsgReply.bBuf[9 + iCnt++] = bByte1;
                                bByte1 = (byte)(_u % 256);
                                MsgReply.bBuf[9 + iCnt++] = bByte1;
                            }
                            else
                            {
                                bByte1 = (byte)(i / 256);
                                MsgReply.bBuf[9 + iCnt++] = bByte1;
                                bByte1 = (byte)(i % 256);
                                MsgReply.bBuf[9 + iCnt++] = bByte1;
                            }
                            bByte2++;
                        }
                    }
                    // The checksum range ends at the slot its high byte goes to. The buffer is reused
                    // between packets, so that slot is zeroed first, as in SendDspFirmware.
                    MsgReply.bBuf[MsgReply.PacketSize] = 0;
                    ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize);
                    MsgReply.bBuf[9 + iCnt++] = CheckSum.bHighByte;
                    MsgReply.bBuf[9 + iCnt++] = CheckSum.bLowByte;
                    MsgReply.bBuf[9 + iCnt++] = (byte)ProtocolSymbol.End;
                    MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;
                    bNumPktsSent++;
                    MsgIn = new tMessage();
                    // Each packet gets a fresh resend budget, so it is sent as InProgress and
                    // waited for.
                    iCurResends = 0;
                    SendSingleRplyPktRsp();
                    // A 1500 ms timeout with _iTries below 2 restarts the whole sequence from
                    // StartupQuery; otherwise the status becomes Fail.
                    while ((MsgStatus == eMsgStatus.InProgress) || (MsgStatus == tRecComm.eMsgStatus.FailResend))
                    {
                        interval = DateTime.Now - starttime;
                        if ( interval.TotalMilliseconds > 1500)
                        {
                            _iTries++;
                            if (_iTries < 2)
                            {
                                bNumPktsSent--;
                                fRetry = true;
                                break;
                            }
                            MsgStatus = eMsgStatus.Fail;
                            Error = eErrorType.FailTimeOut;
                            strErrTxt = " Problem sending frequency table.";
                            iMiles = 1100;
                        }
                        Thread.Sleep(50);
                    }
                    if (fRetry) break;
               } while (iValsLeft > 0);
               if (fRetry) { continue; }
			// Any status other than Fail becomes FreqTableComplete.
			if (MsgStatus == eMsgStatus.Fail)
			{
				MsgStatus = eMsgStatus.Fail;
			}
			else
			{
				MsgStatus = eMsgStatus.FreqTableComplete;
			}
			break;
            }
			return;
		}
		//----------------------------------
		public void SendRecClock()
		// Sends the receiver the current
		// date and time
		//----------------------------------
		{
			// Sends the current time as year, day of year, hour and minute, after StartupQuery and
			// GetLowestFreq. MsgStatus ends as ConfigComplete on every path, and Error reports
			// failures.
			int i, j, k;
			int iKount = 0;
			iMiles = 130000;
			MsgStatus = eMsgStatus.InProgress;
			Error = eErrorType.NA;
			if (!fConnected)
			{	// Uses persist flag from StartUpQuery
				iMiles = 130010;
				Error = eErrorType.NotConnected;
				MsgStatus = eMsgStatus.ConfigComplete;
				return;
			}
			//-------------    Start Up Query
			strStatusTxt = "Checking for receiver presence . . .";
			if (!StartupQuery()) 
			{
				iMiles = 130020;
				Error = eErrorType.BadStartQuery;
				MsgStatus = eMsgStatus.ConfigComplete;
				return;
			}
			//-------------    Get Lowest Freq
			strStatusTxt = "Getting receiver's lowest frequency . . .";
			System.Threading.Thread.Sleep(600);
			int iVal;
			if ((iVal = GetLowestFreq()) < 0)
			{
				iMiles = 130030;
				Error = eErrorType.BadLowFreqRetrieval;
				MsgStatus = eMsgStatus.ConfigComplete;
				return;
			}
            //-------------    Send Rec Clock
			strStatusTxt = "Sending over this device's time . . .";
			iMiles = 130040;
			iCurResends = 0;
			starttime = DateTime.Now;
			MsgStatus = eMsgStatus.NA;
			MsgReply = new tMessage();
			MsgReply.iNumOfDataBytes = 5;
			MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
			MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
			MsgReply.PacketSize = (byte) (ciHeaderSz + MsgReply.iNumOfDataBytes);
			MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
			MsgReply.bPktType = (int)ePktType.Command;
			MsgReply.CommandGroup = (int)CommandGroupCode.Config;
			MsgReply.CommandSub = (int)eCmdSub.SetTime;
			MsgReply.PacketNumberReceived = bNumPktsReceived;
			MsgReply.bPktNbrSent = bNumPktsSent;
			// All fields come from one captured starttime, so they agree with each other.
			j = starttime.TimeOfDay.Hours;
			i = starttime.Day;
			k = starttime.Month;
			int _iYr = starttime.Year;
			// Day of the year
			for (int m=1;m<k;m++)
			{
                switch (m)
                {
                    case 1: case 3: case 5: case 7: case 8: case 10: iKount += 31; break;
                    case 4: case 6: case 9: case 11: iKount += 30; break;
                    case 2: iKount += 28; break;
                }
			}
			// The leap-day adjustment applies only to months after February.
			if (k > 2)
			{
				if ((_iYr %4) == 0)
				{
					if ((_iYr %100) == 0)
					{
						if ((_iYr %400) == 0)
						{
							iKount++;
						}
					}
					iKount++;
				}
			}
			// One byte holds the year minus 2000.
			_iYr -= 2000;
			MsgReply.bBuf[9] = (byte) _iYr;
			iKount += i;
			// A day above 366 sets Fail and InvalidDateTooLarge.
			if (iKount > 366)
			{
				MsgStatus = eMsgStatus.Fail;
				Error = eErrorType.InvalidDateTooLarge;
			}
			else if (iKount >= (2*128))
			{
				MsgReply.bBuf[ciHeaderSz+1] = 1;
				MsgReply.bBuf[11] = (byte) (iKount-(2*128));
			}
			else
			{
				MsgReply.bBuf[ciHeaderSz+1] = 0;
				MsgReply.bBuf[11] = (byte) iKount;
			}
			MsgReply.bBuf[12] = (byte) j;
			MsgReply.bBuf[13] = (byte) starttime.Minute;
			// Five data bytes: PacketSize 14, footer at 14 to 16.
			ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize);
			MsgReply.bBuf[14] = CheckSum.bHighByte;
			MsgReply.bBuf[15] = CheckSum.bLowByte;
			MsgReply.bBuf[16] = (byte)ProtocolSymbol.End;
			MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;
			bNumPktsSent++;
			MsgIn = new tMessage();
			SendSingleRplyPktRsp();
			while ((MsgStatus == eMsgStatus.InProgress) || (MsgStatus == eMsgStatus.FailResend))
			{
				interval = DateTime.Now - starttime;
				// Whole seconds, so the wait gives up once three full seconds have passed.
				if ( interval.Seconds > 2)
				{
					MsgStatus = eMsgStatus.Fail;
					Error = eErrorType.FailTimeOut;
					strErrTxt = " Problem sending receiver clock.";
					iMiles = 130100;
				}
				Thread.Sleep(50);
			}
			MsgStatus = eMsgStatus.ConfigComplete;
			strStatusTxt = "";
			return;
		}
		//-------------------
		public void SendRecConfig()
		// order :  check startupquery
		//          check last frequency
		//          get GUI configuration settings
        //          store the values from the entries into the sending array
        //          send the query and receive checksum reply
        //  Start Up Query | GetLowestFreq | Send Config | IF NO REPLY => Fail
		//  Note :: MsgStatus must be set to complete at the end of this function!!!!
		//-------------------
        {
            // Builds the 42-byte configuration packet from ConfigRec's strings, laid out as
            // GetRecConfig reads it, and sends it after StartupQuery and GetLowestFreq. The fields
            // are updated with the parsed values along the way.
            byte bByte1;
			int i;
			int iKount = 0;
			iMiles = 8000;
			MsgStatus = eMsgStatus.InProgress;
			Error = eErrorType.NA;
			if (!fConnected)
			{
				iMiles = 8010;
				Error = eErrorType.NotConnected;
				MsgStatus = eMsgStatus.ConfigComplete;
				return;
			}
			// -------------      Start Up Query
			strStatusTxt = "Checking for receiver presence . . .";
			if (!StartupQuery()) 
			{
				iMiles = 8020;
				Error = eErrorType.BadStartQuery;
				MsgStatus = eMsgStatus.ConfigComplete;
				return;
			}
			// ------------     Get Lowest Freq
			strStatusTxt = "Getting receiver's lowest frequency . . .";
			System.Threading.Thread.Sleep(600);
			if ((i = GetLowestFreq()) < 0)
			{
				iMiles = 8030;
				Error = eErrorType.BadLowFreqRetrieval;
				MsgStatus = eMsgStatus.ConfigComplete;
				return;
			}
            //   SEND REC CONFIG
			strStatusTxt = "Sending the Configuration's Defaults . . .";
			iMiles = 8040;
			iCurResends = 0;
			starttime = DateTime.Now;
			MsgStatus = eMsgStatus.NA;
			MsgReply = new tMessage();
			// 42 data bytes: PacketSize 51, footer at 51 to 53.
			MsgReply.iNumOfDataBytes = 42;
			MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
			MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
			MsgReply.PacketSize = (byte) (ciHeaderSz + MsgReply.iNumOfDataBytes);
			MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
			MsgReply.bPktType = (int)ePktType.Command;
			MsgReply.CommandGroup = (int)CommandGroupCode.Config;
			MsgReply.CommandSub = (int)eCmdSub.SetConfigDefaults;
			MsgReply.PacketNumberReceived = bNumPktsReceived;
			MsgReply.bPktNbrSent = bNumPktsSent;
			MsgReply.bBuf[9] = 0;
			// Parsed as a decimal and truncated, so '3.7' becomes 3.
			iDefScanRateHalfSecs = (int)Convert.ToDecimal(ConfigRec.strScanRate);
            MsgReply.bBuf[10] = (byte) (iDefScanRateHalfSecs / 256);
            MsgReply.bBuf[11] = (byte) (iDefScanRateHalfSecs % 256);
		 	MsgReply.bBuf[12] = 0;
			bByte1 = 0;
            if (ConfigRec.strEnabGPS == "Yes") bByte1 = 16;
            MsgReply.bBuf[12] = bByte1;
			// Table n sets bit n - 1. Tables 1 and 3 give 5, sent as bytes 0 and 5.
			iKount = 0; 
            if (ConfigRec.strTbl1 == "Yes") iKount++; 
            if (ConfigRec.strTbl2 == "Yes") iKount += 2; 
            if (ConfigRec.strTbl3 == "Yes") iKount += 4; 
            if (ConfigRec.strTbl4 == "Yes") iKount += 8; 
            if (ConfigRec.strTbl5 == "Yes") iKount += 16; 
            if (ConfigRec.strTbl6 == "Yes") iKount += 32; 
            if (ConfigRec.strTbl7 == "Yes") iKount += 64; 
            if (ConfigRec.strTbl8 == "Yes") iKount += 128; 
            if (ConfigRec.strTbl9 == "Yes") iKount += 256; 
            if (ConfigRec.strTbl10 == "Yes") iKount += 512; 
            if (ConfigRec.strTbl11 == "Yes") iKount += 1024; 
            if (ConfigRec.strTbl12 == "Yes")  iKount += 2048; 
			MsgReply.bBuf[13] = (byte) (iKount / 256);
			MsgReply.bBuf[14] = (byte) (iKount % 256);
			// Convert throws on text that is not a number or does not fit. Nothing in this method
			// catches it, so the exception reaches the caller.
			iDefStatScanRateSecs = Convert.ToInt32(ConfigRec.strScanTime);
			MsgReply.bBuf[15] = (byte) (iDefStatScanRateSecs / 256);
			MsgReply.bBuf[16] = (byte) (iDefStatScanRateSecs % 256);
			iDefStatTimeOut = Convert.ToInt32(ConfigRec.strTimeOut);
			MsgReply.bBuf[17] = (byte) (iDefStatTimeOut / 256);
			MsgReply.bBuf[18] = (byte) (iDefStatTimeOut % 256);
			iDefStatStoreRate = Convert.ToInt32(ConfigRec.strStoreRt);
			MsgReply.bBuf[19] = (byte) (iDefStatStoreRate / 256);
			MsgReply.bBuf[20] = (byte) (iDefStatStoreRate % 256);
			iDefStatNumAnts = Convert.ToInt32(ConfigRec.strNumAnts);
			MsgReply.bBuf[21] = (byte) iDefStatNumAnts;
			bByte1 = 0; if (ConfigRec.strExtData == "Yes") bByte1 += 16;
			if (ConfigRec.strRefFreqEnabled == "Yes") bByte1 += 32;
			MsgReply.bBuf[22] = bByte1;
			iKount = 0;
            if (ConfigRec.strStatTbl1 == "Yes") iKount++; 
            if (ConfigRec.strStatTbl2 == "Yes") iKount += 2; 
            if (ConfigRec.strStatTbl3 == "Yes") iKount += 4; 
            if (ConfigRec.strStatTbl4 == "Yes") iKount += 8; 
            if (ConfigRec.strStatTbl5 == "Yes") iKount += 16; 
            if (ConfigRec.strStatTbl6 == "Yes") iKount += 32; 
            if (ConfigRec.strStatTbl7 == "Yes") iKount += 64; 
            if (ConfigRec.strStatTbl8 == "Yes") iKount += 128; 
            if (ConfigRec.strStatTbl9 == "Yes") iKount += 256; 
            if (ConfigRec.strStatTbl10 == "Yes") iKount += 512; 
            if (ConfigRec.strStatTbl11 == "Yes") iKount += 1024; 
            if (ConfigRec.strStatTbl12 == "Yes")  iKount += 2048; 
			MsgReply.bBuf[23] = (byte) (iKount / 256);
			MsgReply.bBuf[24] = (byte) (iKount % 256);
			iDefStatRefFreq = Convert.ToInt32(ConfigRec.strRefFreq);
			// Sent as an offset from the lowest frequency read above.
			iDefStatRefFreq -= iLowestFreq;
			MsgReply.bBuf[25] = (byte) (iDefStatRefFreq / 256);
			MsgReply.bBuf[26] = (byte) (iDefStatRefFreq % 256);
			iDefStatRefStoreRate = Convert.ToInt32(ConfigRec.strRefStoreRt);
			MsgReply.bBuf[27] = (byte) (iDefStatRefStoreRate / 256);
			MsgReply.bBuf[28] = (byte) (iDefStatRefStoreRate % 256);
			iMaxStatHold = Convert.ToInt32(ConfigRec.strMaxStatHold);
			MsgReply.bBuf[29] = (byte) (iMaxStatHold / 256);
			MsgReply.bBuf[30] = (byte) (iMaxStatHold % 256);
			// Seconds are doubled into half-seconds, so '2.5' becomes 5.
			iDefAerTimeOutHalfSecs = (int)(Convert.ToDecimal(ConfigRec.strAerTimeOut) * 2);
			MsgReply.bBuf[31] = (byte) (iDefAerTimeOutHalfSecs / 256);
			MsgReply.bBuf[32] = (byte) (iDefAerTimeOutHalfSecs % 256);
            // The R4500S and R8500S replace the aerial timeout in bytes 31..32 with the packed
            // flag byte and the PR count; other models keep the timeout there.
            switch (ConfigRec.iModel)
            {
                case (int)tInfo.eRecType.R4500S:
                case (int)tInfo.eRecType.R8500S:
					// Flag byte: 16 for temperature, 48 for altitude, 32 for depth, otherwise 64.
					// Add 4 when strPrdScan, 2 when strPulses and 1 when strVarPrdTx is Yes, so
					// temperature, periodic and variable give 21.
					bByte1 = 0;
                    if (ConfigRec.strTempData == "Yes") bByte1 += 16;
                    else if (ConfigRec.strAltData == "Yes") bByte1 += 48;
                    else if (ConfigRec.strDepthData == "Yes") bByte1 += 32;
                    else bByte1 += 64;
                    if (ConfigRec.strPrdScan == "Yes") bByte1 += 4;
                    if (ConfigRec.strPulses == "Yes") bByte1 += 2;
                    if (ConfigRec.strVarPrdTx == "Yes") bByte1++;
					MsgReply.bBuf[31] = (byte)bByte1;
					MsgReply.bBuf[32] = Convert.ToByte(ConfigRec.strNumPRs);
                    break;
                default:
					MsgReply.bBuf[31] = (byte) (iDefAerTimeOutHalfSecs / 256);
					MsgReply.bBuf[32] = (byte) (iDefAerTimeOutHalfSecs % 256);
                    break;
            }
			// The R4500N sends the NMFS period in bytes 33..34. The R4500C and R8500C send the
			// coded flag (1 unless the variable-period transmitter is chosen) and PR2. All others
			// send PR1 and PR2.
			switch (ConfigRec.iModel)
            {
                case (int)tInfo.eRecType.R4500N:
                    MsgReply.bBuf[33] = (byte)(iNmfsPeriod / 256);
                    MsgReply.bBuf[34] = (byte)(iNmfsPeriod % 256);
                    break;
                case (int)tInfo.eRecType.R4500C:
                case (int)tInfo.eRecType.R8500C:
                    if (ConfigRec.strVarPrdTx == "No") bByte1 = 1;
                    else bByte1 = 0;
                    MsgReply.bBuf[33] = (byte)bByte1;
                    MsgReply.bBuf[34] = Convert.ToByte(ConfigRec.strPR2);
                    break;
                default:
					MsgReply.bBuf[33] = Convert.ToByte(ConfigRec.strPR1);
					MsgReply.bBuf[34] = Convert.ToByte(ConfigRec.strPR2);
                    break;
            }
			MsgReply.bBuf[35] = Convert.ToByte(ConfigRec.strPR3);
			MsgReply.bBuf[36] = Convert.ToByte(ConfigRec.strPR4);
			MsgReply.bBuf[37] = Convert.ToByte(ConfigRec.strTOL1);
			MsgReply.bBuf[38] = Convert.ToByte(ConfigRec.strTOL2);
			MsgReply.bBuf[39] = Convert.ToByte(ConfigRec.strTOL3);
			MsgReply.bBuf[40] = Convert.ToByte(ConfigRec.strTOL4);
			iDefMaxVarPulseRange = Convert.ToInt32(ConfigRec.strVarPrdMax);
			MsgReply.bBuf[41] = (byte) (iDefMaxVarPulseRange / 256);
			MsgReply.bBuf[42] = (byte) (iDefMaxVarPulseRange % 256);
			iDefMinVarPulseRange = Convert.ToInt32(ConfigRec.strVarPrdMin);
			MsgReply.bBuf[43] = (byte) (iDefMinVarPulseRange / 256);
			MsgReply.bBuf[44] = (byte) (iDefMinVarPulseRange % 256);
			iRefCoeffA = Convert.ToInt32(ConfigRec.strRefCoeffA);
			MsgReply.bBuf[45] = (byte) (iRefCoeffA / 256);
			MsgReply.bBuf[46] = (byte) (iRefCoeffA % 256);
			iRefCoeffB = Convert.ToInt32(ConfigRec.strRefCoeffB);
			MsgReply.bBuf[47] = (byte) (iRefCoeffB / 256);
			MsgReply.bBuf[48] = (byte) (iRefCoeffB % 256);
			iRefCoeffC = Convert.ToInt32(ConfigRec.strRefCoeffC);
			MsgReply.bBuf[49] = (byte) (iRefCoeffC / 256);
			MsgReply.bBuf[50] = (byte) (iRefCoeffC % 256);
			// Checksum over bytes 2 to 51; byte 51 is its own high-byte slot, still zero in the
			// fresh buffer.
			ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize);
			MsgReply.bBuf[51] = CheckSum.bHighByte;
			MsgReply.bBuf[52] = CheckSum.bLowByte;
			MsgReply.bBuf[53] = (byte)ProtocolSymbol.End;
			MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;
			//
			bNumPktsSent++;
			MsgIn = new tMessage();
			SendSingleRplyPktRsp();
			while ((MsgStatus == eMsgStatus.InProgress) || (MsgStatus == eMsgStatus.FailResend))
			{
				interval = DateTime.Now - starttime;
				// Two seconds without the acknowledgement fail the send, and MsgStatus still ends
				// as ConfigComplete.
				if (interval.TotalMilliseconds > 2000)
				{
					MsgStatus = eMsgStatus.Fail;
					Error = eErrorType.FailTimeOut;
					strErrTxt = " Problem sending receiver configuration.";
					iMiles = 8100;
				}
				Thread.Sleep(50);
			}
			MsgStatus = eMsgStatus.ConfigComplete;
			strStatusTxt = "";
			return;
		}
		// ------------
		public void ProcessInput()
		// ------------
		{
			// Judges the packet in MsgIn against iByteCount. Commands from the receiver go to
			// QuerySlaveRsp; replies either end the wait as Complete or trigger a resend.
			iMiles = 9000;
			// A full packet is PacketSize + 3 bytes, so a reply with three data bytes has size 12
			// and needs 15. Any other count triggers a resend.
			if (iByteCount == (MsgIn.PacketSize +ciFooterSz))
			{
				if (MsgIn.bPktType == (int)ePktType.Command)
				{	
					// A query from the receiver
					QuerySlaveRsp();
				}
				else
				{
					// The reply must echo the counter after the send. A command sent as number 4
					// leaves bNumPktsSent at 5, and only a reply numbered 5 is accepted.
					if (((MsgIn.bPktStatus == (int)ProtocolSymbol.Ack) || (MsgIn.bPktStatus == (int)ProtocolSymbol.Again))
						&& (MsgIn.PacketNumberReceived == bNumPktsSent))
					// The receiver's PktNbrRec must match the host's pktNbrSent
					{
						MsgStatus = eMsgStatus.Complete;
						bNumPktsReceived++;
						strCntTxt = "";
					}
					else
					{
						// Each resend spends budget. When the budget runs out,
						// SendSingleRplyPktRsp sets Fail.
						MsgStatus = eMsgStatus.FailResend;
						SendSingleRplyPktRsp();
					}
				}
			}
			else
			{
				MsgStatus = eMsgStatus.FailResend;
				strErrTxt = "Missed Packet. Resending...";
				SendSingleRplyPktRsp();
			}
			return;
		}
		//------------------
		public void QuerySlaveRsp()       
		// Query received from the receiver:
		// validate it, then send the reply
		//------------------
		{
			// Answers a query packet from the receiver with a six-byte reply and marks the link
			// connected. Any other command is ignored.
			iMiles = 10000;
			if ((MsgIn.CommandGroup != (int)CommandGroupCode.Query) || (MsgIn.CommandSub != (int)eCmdSub.Query))
			{
				return ;
			}
			// Replaces MsgReply, so a resend after this repeats the query reply rather than a
			// pending command.
			MsgReply = new tMessage();
			ComputeCheckSum(MsgIn.bBuf, 2, MsgIn.PacketSize - 1);
			// Only the low checksum byte is compared. A match restarts the resend budget and the
			// timer.
			if (CheckSum.bLowByte == MsgIn.bBuf[MsgIn.PacketSize + 1])
			{
				MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
				iCurResends = 0;
				starttime = DateTime.Now;
			}
			else
			{
				MsgReply.bPktStatus = (int)ProtocolSymbol.Nak;
			}
			// Six data bytes: PacketSize 15, cbPCQuery in byte 9, footer at 15 to 17, and both
			// packet numbers 0.
			MsgReply.iNumOfDataBytes = 6;
			MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
			MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
			MsgReply.PacketSize = (byte) (ciHeaderSz + MsgReply.iNumOfDataBytes);
			MsgReply.bPktType = (int)ePktType.Reply;
			MsgReply.CommandGroup = (int)CommandGroupCode.Query;
			MsgReply.CommandSub = (int)eCmdSub.Query;
			MsgReply.PacketNumberReceived = 0;
			MsgReply.bPktNbrSent = 0;
			MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
			MsgReply.bBuf[9] = cbPCQuery; 
			ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize);
			MsgReply.bBuf[15] = CheckSum.bHighByte;
			MsgReply.bBuf[16] = CheckSum.bLowByte;
			MsgReply.bBuf[17] = (int)ProtocolSymbol.End;
			MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;
			MsgIn = new tMessage();
			SendSingleRplyPktRsp();
			fConnected = true;
			MsgStatus = eMsgStatus.Complete;
			return;
		}
		//------------
		public void SendSingleRplyPktRsp()
		// Sends (or resends) the current reply message over the serial port
		//------------
		{
			// Sends MsgReply while fewer than ciMaxResends sends have been made since iCurResends
			// was last zeroed. Past that it sets Fail and Error Fail, which ends any wait loop.
			iMiles = 11000;
			if (iCurResends < ciMaxResends)
			{
				if (iCurResends == 0)	// If first time in, MsgStatus must be set to InProgress!!!!!!
					MsgStatus = eMsgStatus.InProgress;
				else
				{
					// Resends pause 25 ms first.
					Thread.Sleep(25);
				}
				serPort.DtrEnable = true;
				serPort.RtsEnable = true;
				// Counting before the write means the first send leaves iCurResends at 1.
				iCurResends += 1;
				starttime = DateTime.Now;
				serPort.Write(MsgReply.bBuf, 0, MsgReply.iSize+1) ;
				// strCntTxt carries the send count once it passes 3, and is cleared otherwise.
				if (iCurResends > 3)
				{
					strCntTxt = iCurResends.ToString();
				}
				else {strCntTxt = "";}
			}
			else 
			{
				MsgStatus = eMsgStatus.Fail;
				Error = eErrorType.Fail;
			}
			fReady = true;
		}
		//------------
		public bool StartupQuery()
		//------------
		{
			// Sends the host query, waits for the receiver's reply, then reads its mode, device,
			// hardware and software versions, and its model. Returns true on a valid reply.
			// Otherwise it returns false, with BadStartQuery set and fConnected cleared.
			iMiles = 12000;
			// iRetries counts both resends within an attempt and failed attempts.
			int iRetries = 0;
			do
			{
				// Each attempt resets the packet counters, so the query goes out as packet 0.
				bNumPktsReceived = 0;
				bNumPktsSent = 0;
				iCurResends = 0;
				MsgStatus = eMsgStatus.InProgress;
				MsgReply = new tMessage();
				// One data byte, cbPCQuery: PacketSize 10, footer at 10 to 12.
				MsgReply.iNumOfDataBytes = 1;
				MsgReply.bBuf[0] = (int)ProtocolSymbol.Sync;
				MsgReply.bBuf[1] = (int)ProtocolSymbol.Sync;
				MsgReply.PacketSize = (byte) (ciHeaderSz + MsgReply.iNumOfDataBytes);
				MsgReply.bPktStatus = (int)ProtocolSymbol.Ack;
				MsgReply.bPktType = (int)ePktType.Command;
				MsgReply.CommandGroup = (int)CommandGroupCode.Query;
				MsgReply.CommandSub = (int)eCmdSub.Query;
				MsgReply.PacketNumberReceived = bNumPktsReceived;
				MsgReply.bPktNbrSent = bNumPktsSent;
				MsgReply.bBuf[9] = cbPCQuery;
				ComputeCheckSum(MsgReply.bBuf, 2, MsgReply.PacketSize);
				MsgReply.bBuf[10] = CheckSum.bHighByte;
				MsgReply.bBuf[11] = CheckSum.bLowByte;
				MsgReply.bBuf[12] = (int)ProtocolSymbol.End;
				MsgReply.iSize = ciHeaderSz + MsgReply.iNumOfDataBytes + ciFooterSz;
				bNumPktsSent++;
				MsgIn = new tMessage();
				SendSingleRplyPktRsp();
				starttime = DateTime.Now;
				// Waits while a reply is pending, or while MsgIn is not a Query packet and fewer
				// than four timeouts have passed. Every 350 ms without an exit resends, up to
				// three times, and the fourth timeout fails.
				while ( ((MsgStatus == eMsgStatus.InProgress) || (MsgStatus == eMsgStatus.FailResend))
					|| ((MsgIn.CommandGroup != (int)CommandGroupCode.Query) && (iRetries < 4)))
				{
					interval = DateTime.Now - starttime;
					if (interval.TotalMilliseconds > 350)
					{
						iRetries++;
						if (iRetries < 4)
						{
                            SendSingleRplyPktRsp();  // resend
                        }
						else
						{
							MsgStatus = eMsgStatus.Fail;
							Error = eErrorType.FailTimeOut;
							iMiles = 12100;
							strErrTxt = " Problem with start up query.";
						}
					}
					Thread.Sleep(5);
				}
				Thread.CurrentThread.Priority = ThreadPriority.Normal;
				// The reply's checksum is checked once the wait ends, however it ended. It covers
				// the bytes before the checksum itself.
				ComputeCheckSum(MsgIn.bBuf, 2, MsgIn.PacketSize - 1);
				if ((CheckSum.bLowByte != MsgIn.bBuf[MsgIn.PacketSize+1])
					|| (CheckSum.bHighByte != MsgIn.bBuf[MsgIn.PacketSize]))
				{
					MsgStatus = eMsgStatus.Fail;
				}
				// A failed attempt with no timeout gets one more attempt. After even one timeout
				// the count here reaches 2 and the query returns false.
				if (MsgStatus == eMsgStatus.Fail)
				{
					iRetries++;
					if (iRetries >= 2)
					{
						Error = eErrorType.BadStartQuery;
						fConnected = false;
						return false;
					}
                    else { continue; }
				}
				else
				{
					if (iRetries > 1)
					{
						iSerialComMode = MsgIn.bBuf[9];
					}
					iSerialComMode = MsgIn.bBuf[9];

					// Reply bytes 9 to 15: serial mode, device, hardware major and minor, then
					// software major, minor and revision.
					iQueryDevice = MsgIn.bBuf[10];
					iVersHardwareMaj = MsgIn.bBuf[11];
					iVersHardwareMin = MsgIn.bBuf[12];
					iVersSoftwareMaj = MsgIn.bBuf[13];
					iVersSoftwareMin = MsgIn.bBuf[14];
					iVersSoftwareRev = MsgIn.bBuf[15];

					// Hardware 1 and 3 give '1.3'. Software revision 2, major 1 and minor 5 give
					// '2.15'.
					strVersRecHrdw = string.Format("{0}.{1}", iVersHardwareMaj, iVersHardwareMin );
					strVersRecSoft = string.Format("{0}.{1}{2}", iVersSoftwareRev
                                    , iVersSoftwareMaj, iVersSoftwareMin );
					ConfigRec.strVersRecHrdw = strVersRecHrdw;
					ConfigRec.strVersRecSoft = strVersRecSoft;
					// The software revision byte picks the model, and model numbers repeat. 3
					// serves R4500C and R8500C; 1 serves R4520C, R8520C and any unlisted value,
					// which keeps the current model name.
					switch (iVersSoftwareRev)
					{
						case(1):
							ConfigRec.iModel = 3; sModel = "R4500C"; break;
						case(2):
							ConfigRec.iModel = 0; sModel = "R4500S"; break;
						case(3):
							ConfigRec.iModel = 1; sModel = "R4520C"; break;
						case(4):
							ConfigRec.iModel = 2; sModel = "R4500N"; break;
						case(5):
							ConfigRec.iModel = 3; sModel = "R8500C"; break;
						case(6):
							ConfigRec.iModel = 1; sModel = "R8520C"; break;
						case(7):
							ConfigRec.iModel = 4; sModel = "R8500S"; break;
						default:
							ConfigRec.iModel = 1; sModel = ConfigRec.Info.sModel; break;
					}
					ConfigRec.Info.sModel = sModel;
				}
				break;
			}while (true);
			return true;
		}
		/// <summary>
		/// Frees TblFreq and serPort once, then skips the finalizer.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Managed members are freed only when called from Dispose, and fDisposed makes repeat
		/// calls do nothing. serPort must have been assigned by then.
		/// </summary>
		protected virtual void Dispose(bool _disposing)
		{
			if (!fDisposed)
			{
				if (_disposing)
				{
					TblFreq.Dispose();
					serPort.Dispose();
                }
                fDisposed = true;
			}
		}
		~tRecComm()
		{
			// The finalizer passes false, so it touches no managed members.
			Dispose(false);
		}
        //-------------
		public class tMessage
		{
			/// <summary>
			/// A packet buffer whose header fields are exposed as properties over fixed indices.
			/// 400 bytes leave room past the largest packet a one-byte size allows, footer
			/// included.
			/// </summary>
			public tMessage()
			{
                bBuf = new byte[400];
            }
            public byte[] bBuf;
			/// <summary>
			/// iNumOfDataBytes sets PacketSize. iSize is the whole packet, PacketSize + 3, and is
			/// used when sending.
			/// </summary>
			public int iNumOfDataBytes;
			public int iSize;
			public byte CommandGroup { get {	return  bBuf[5];} set {bBuf[5] = value; } }
			public byte CommandSub { get {	return  bBuf[6];} set {bBuf[6] = value; } }
			public byte PacketNumberReceived { get {return  bBuf[7];} set {bBuf[7] = value; } }
			public byte bPktNbrSent { get {return  bBuf[8];} set {bBuf[8] = value; } }
			public byte PacketSize { get {return  bBuf[2];} set {bBuf[2] = value; } }
			public byte bPktStatus { get {return  bBuf[3];} set {bBuf[3] = value; } }
			public byte bPktType { get {return  bBuf[4];} set {bBuf[4] = value; } }
        }
		//===============================

		#region VARIABLES
		public int ciTargetSize;
		/// <summary>
		/// Set by QuerySlaveRsp and cleared by a failed StartupQuery. The Get and Send operations,
		/// other than SendSingleRplyPktRsp, return early with NotConnected while it is false.
		/// </summary>
		public bool fConnected;
		public bool fReady;
		bool fDisposed = false;
		public bool fDefStatGoesOption;
		public bool fDefStatRefOption;
		public bool fGPS_EnabledOption;
		public bool[] fDefFreqTablesScanned = new bool [12];
		public bool[] fFreqTablesScanned = new bool[12];
		/// <summary>
		/// Packet counters are bytes, so they wrap from 255 to 0.
		/// </summary>
		byte bNumPktsReceived;
        byte[] bDefPPMs = new byte [4];
        byte[] bDefTOLs = new byte[4];
		public byte bNumPktsSent;
		public byte[] bRawDataIn;
		public int ciMaxNumFreqValuesSent;
		public int ciMaxNumTargetsInMem;
		public int ciMaxResends;
		/// <summary>
		/// Source for SendFreqTable, indexed by position in the table. For type 1, every fourth
		/// entry is a frequency.
		/// </summary>
		public int[] iFreqTable = new int [300];
		/// <summary>
		/// ProcessInput compares this with the expected length of MsgIn.
		/// </summary>
		public int iByteCount;
		public int iBytesLeft;
		public int iCurResends;
		public int iDebugMiles;
		public int iDefAerTimeOutHalfSecs;
		int iDefMaxVarPulseRange;
		int iDefMinVarPulseRange;
		int iDefNumOfPPMs;
		public int iDefStatNumAnts;
		public int iDefScanRateHalfSecs;
		public int iDefStatRefFreq;
		public int iDefStatRefStoreRate;
		public int iDefStatScanRateSecs;
		public int iDefStatStoreRate;
		public int iDefStatTimeOut;
		public int iDspMiles;
		public int iFreqCnt;
		public int iFreqTableNum;
		/// <summary>
		/// Lowest frequency from GetLowestFreq, or -1 after a failed read.
		/// </summary>
		public int iLowestFreq;
		public int iFreqRange;
		public int iMaxStatHold;
		public int iNumDeletedDataBlocks;
		public int iNumBlksReceived;
		public int iNumBlksSent;
		public int iNumBlocksToOffload;
		public int iNumStoredTargets;
		public int iNmfsPeriod;
		int iQueryDevice;
		int iRefCoeffA;
		int iRefCoeffB;
		int iRefCoeffC;
		public int iSerMiles;
		int iSerialComMode;
		public int iStartBlkNum;
		public int iTxType;
		int iVersHardwareMaj;
		int iVersHardwareMin;
		int iVersSoftwareMaj;
		int iVersSoftwareMin;
		public int iVersSoftwareRev;
        /// <summary>
        /// Progress marker set at each step and shown as the diag value by ErrorMessage.
        /// </summary>
        int iMiles;
		public string strCntTxt;
		public string strErrTxt;
		public string strStatusTxt;
		public string strVersRecHrdw;
		public string strVersRecSoft;
		public tFileSave.eSource Source;
		public eDataType OffloadType;
		public eErrorType Error;
		public eFixedPulseScanTypes DefFixedPlsScanType;
		public eVarPulseScanTypes DefVarPlsRateScanType;
		public eMsgStatus MsgStatus;
		public eStationaryLogType LogType;
		public tCheckSum CheckSum;
        public eTxTypes TagType;
		public eTxTypes CodedTagType;
		public tConfig ConfigRec;
		public DateTime starttime;
		public DataTable TblFreq;
		public SerialPort serPort;
		public BinaryReader binUploader;
		public TimeSpan interval;
		/// <summary>
		/// MsgIn holds the latest incoming packet and MsgReply the outgoing one. Most exchanges
		/// replace both before sending.
		/// </summary>
		public tMessage MsgIn = new tMessage();
		public tMessage MsgReply = new tMessage();
		public string sModel;
        public System.Version vers;
        #endregion
	}
}
