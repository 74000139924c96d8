/*
 * Builds and parses the fixed-layout binary messages this client exchanges with its game server
 * over TCP. Most send methods add up field widths into pSize, take the shared write buffer from
 * SJNetPrc.Instance while holding its m_SyncPacket lock, write a six-byte header through
 * WriteHeader, and then write the payload. When bCrypt is set, the payload is first written into a
 * separate pSize-byte array that goes through Crypt.Encrypt. Finally they pass pSize plus
 * HEADER_PACKET_SIZE to SendTCPServer_Buff. Incoming packets queued in m_RecvPacket are drained by
 * ReceiveGamePlayData, decrypted by ProcessReceivePacket and dispatched on their kind value to a
 * Read_ method. Each Read_ method reads fields in the server's exact order and pushes the results
 * into static game data, UI singletons, or scene objects found by name.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public class Net : MonoBehaviour
 {
	/// <summary>
	/// Holds one channel's display name, address, port and user count, all set once through the
	/// constructor.
	/// </summary>
	public class ChannelInfo
	{
		public string name;
		public string ip;
		public ushort port;
		public ushort userCnt;
	
		public ChannelInfo( string name, string ip, ushort port, ushort userCnt )
		{
			this.name		= name;
			this.ip			= ip;
			this.port		= port;
			this.userCnt	= userCnt;
		}
	}
	
	public class GameChannelInfo
	{
		public ushort userCnt;
	
		public GameChannelInfo( ushort userCnt )
		{
			this.userCnt	= userCnt;
		}
	}
	
	/// <summary>
	/// Holds one invite entry. The 40-byte array made by the field initializer is replaced by the
	/// reference passed to the constructor, so the stored nickname has whatever length the caller's
	/// array has.
	/// </summary>
	public class InviteListInfo
	{
		public ushort UID;
		public ushort userLevel;
		public byte[]	nickName	=	new byte[40];
	
		public InviteListInfo( ushort UID, byte[] nickName, ushort userLevel )
		{
			this.UID 	= 	UID;
			this.nickName	=	nickName;
			this.userLevel	=	userLevel;
			Debug.Log("UID = " + UID );
			Debug.Log("nickName = " + nickName );
			Debug.Log("userLevel = " + userLevel );
		}
	}
	
	/// <summary>
	/// Net Class Variable Statement 
	/// </summary>
	
	public static NetworkEventType _tempNetworkEventType	= NetworkEventType.Default;
	/// <summary>
	/// Named SEND_PING_INTERVAL; the payload size limits below are byte counts used when framing
	/// messages.
	/// </summary>
	public const float 	SEND_PING_INTERVAL		= 1.2f;
	/// <summary>
	/// Matches the three ushorts written by WriteHeader: size, kind and result, at two bytes each.
	/// </summary>
	public const int HEADER_PACKET_SIZE			= 6;
	/// <summary>
	/// Matches the four ushorts written by DBWriteHeader: size, kind, result and num.
	/// </summary>
	public const int DBHEADER_PACKET_SIZE 		= 8;
	public const byte  TEAM_SLOT_LENGTH 	= 3;
	public const int USE_SLOT_NUM				= 3;
	public const int SET_ROOM_LIST_NUM			= 10;
	public const int SET_ClanMark_LINE_LIST_NUM	= 10; 
	public static float sendDataTime;
	
	
	
	public static ushort	[]pGameIngUID;
	public static int			pCount;
	
	public static ChannelInfo[]			channel;
	public static GameChannelInfo[]		gChannel;
	public static InviteListInfo[]		inviteListInfo;
	   
	/// <summary>
	/// Set to true by ProcessReceivePacket for every packet handled, whatever its kind or result.
	/// </summary>
	public static bool isReceiveData = false;
	public static bool isPlayerData = false;
	static byte[] tempReadData;
	
	/// <summary>
	/// Selects the encrypted path in every sender and in ProcessReceivePacket, so both directions
	/// switch together; the server has to use the same setting or payloads will be misread.
	/// </summary>
	public static bool bCrypt = true;
	
	bool loginCheck = true;
	
	public static List<ushort> uid	=	new List<ushort>();
	
////////////////////// Read Util ///////////////////
	
	public static byte[] readBytes( System.IO.BinaryReader br, int mbyte )
	{	
		byte[] temp = br.ReadBytes( mbyte );
		
		List<byte> byteList = new List<byte>();
		
		// Stops at the first zero. A field with no zero byte returns all mbyte bytes.
		for( int i = 0; i < mbyte; i++ )
		{
			if( temp[i] == 0 )
				break;
				else
					byteList.Add( temp[i] );
		}
		
		return byteList.ToArray();
	}
	
////////////////////// Write Util ///////////////////
	
	public static void WriteHeader( System.IO.BinaryWriter bw, ushort size, ushort kind, ushort result )
	{
		Debug.Log("Send : " + ( NetworkEventType )kind );
		SJNetPrc.Instance.ConnectServer(0);
		GameObject.Find( "NetState" ).GetComponent<NetState>().StartNetStateConnect(( NetworkEventType )kind );
		bw.Write( size );
		bw.Write( kind );
		bw.Write( result );
	}
	
	public static void DBWriteHeader( System.IO.BinaryWriter bw, ushort size, ushort kind, ushort result, ushort num )
	{
		// Counts the extra two-byte num field in the size, so a payload size of 10 goes out as 12.
		size	+=	2;
		bw.Write( size );
		bw.Write( kind );
		bw.Write( result );
		bw.Write( num );
	}
	
	/// <summary>
	/// Reads size bytes, decodes them as EUC-KR, and then uses ExtendedTrim to drop everything from
	/// the first NUL onward, plus any surrounding whitespace.
	/// </summary>
	public static void ReadString( System.IO.BinaryReader br, ref string str, int size )
	{
		str	=	ExtendedTrim( Encoding.GetEncoding("euc-kr").GetString(br.ReadBytes(size) ) );
	}
	
	/// <summary>
	/// Always writes exactly size bytes, so the receiver's fixed offsets hold. An empty string
	/// becomes size zero bytes, and shorter encodings are zero-padded. If the encoded text is
	/// longer than size, Encoding.GetBytes throws ArgumentException.
	/// </summary>
	public static void WriteString( System.IO.BinaryWriter bw, string str, int size )
	{
		if( str.Length < 1 )
		{
			bw.Write( new byte[size] );
			return;
		}
		
		byte[]	bByte = new byte[size];
		
		Encoding.GetEncoding("euc-kr").GetBytes( str, 0, str.Length, bByte, 0 );

		bw.Write( bByte );
	}
	
	/// <summary>
	/// Cuts the string just after its first NUL, removes trailing NULs, and then trims whitespace
	/// at both ends. For example, "ab \0xyz" becomes "ab \0", then "ab ", then "ab".
	/// </summary>
	public static string ExtendedTrim( string source )
    {
        string result = source;
        // -1 or index = index of the '\0'
        int index = result.IndexOf('\0');
        if (index > -1)
        {
            result = source.Substring(0, index + 1);
        }
        return result.TrimEnd( new char[] { '\0' } ).Trim();
    } 
	
	
////////////////////// Channel Send, Receive /////////////////////// 
	
	
	public static void ReceiveGamePlayData( )
	{
		System.Object lockThis = SJNetPrc.Instance.m_SyncPacket;
		List<SJNetBuffPrc> RecvList = SJNetPrc.Instance.m_RecvPacket;
		// bConnect is cleared whenever a packet is taken. The next call then resets fLastTime to 0
		// and sets bConnect again, even if no packet arrived in between.
		if( !bConnect )
		{
			fLastTime = 0f;
			bConnect = true;
		}
			
		for(;;)
		{
			SJNetBuffPrc sbp = null;
			lock( lockThis )
			{
				if( RecvList.Count > 0 )
				{
					sbp = RecvList[0];
					RecvList.Remove( sbp );
					bConnect = false;
				}
				
			}
			
			// When the queue is empty, the loop ends and the method returns.
			if( sbp == null )
				break;
			
			// Parsing happens outside the lock. The buffer is handed back to m_RecvPacketMng only
			// after its reader has been fully used.
			ProcessReceivePacket(sbp.m_br, sbp.kind, sbp.size, sbp.result);
			SJNetPrc.Instance.m_RecvPacketMng.ReturnObj( sbp );
		}
	}
	public static bool bConnect = false;
	public static float fLastTime = 0f;
	public static int Ver = 100;
	
	/// <summary>
	/// size is the payload length from the header, and brs is positioned at the start of the
	/// payload. The whole payload goes to one Read_ handler chosen by kind.
	/// </summary>
	public static void ProcessReceivePacket( BinaryReader brs, ushort kind, ushort size, ushort result )
	{
		// For kind 3100, the log line and the EndNetStateConnect call are skipped. Every other
		// kind ends the NetState connect state that WriteHeader began.
		if( kind != 3100 )
		{
			Debug.Log("ReadSuccess kind = "+(NetworkEventType)kind + ":" + kind+ ", data size = " + size + ", result = " + result );
			GameObject.Find( "NetState" ).GetComponent<NetState>().EndNetStateConnect();
		}
		// Disconnect runs for every received packet. This pairs with the ConnectServer(0) call
		// that WriteHeader makes before every send.
		SJNetPrc.Instance.Disconnect();
		isReceiveData	=	true;
		
		BinaryReader br = null;
		MemoryStream ms	= null;
		// The encrypted path pulls exactly size bytes off the source reader, decrypts them, and
		// gives the handler a reader over the decrypted bytes. A zero-size payload skips
		// decryption and reads straight from brs.
		if(bCrypt && size != 0){
			byte[] buff = new byte[size];
			for(int i = 0; i < size; i++)
			{
				buff[i]	=	brs.ReadByte();
			}
			
			buff = Crypt.Decrypt(buff,size);
			ms	=	new MemoryStream(buff,true);
			
			br	=	new BinaryReader(ms);
		}
		else
		{
			ms	=	new MemoryStream();
			br	=	brs;
		}
		
		// Kinds without a case get no handler. In the plain path their payload bytes are left
		// unread in brs.
		switch(( NetworkEventType )kind )
		{
			case NetworkEventType.NoData:
				NoData( br );		
				break;
				
			case NetworkEventType.UserCheck:
				Read_UserCheck( br );
				break;
			case NetworkEventType.UserNick:				//	유저 닉네임
				Read_UserNick(br);
				break;
			case NetworkEventType.UserRegister:				//	Register
				Read_UserRegister(br);
				break;
			
			case NetworkEventType.FishList:					//	낚인 물고기 목록 리스트
				Read_FishList(br);
				break;
				
			case NetworkEventType.GunChange:
				Read_Gun(br);
				break;
			case NetworkEventType.Attend:
				Read_Attend(br);
				break;
			case NetworkEventType.Mail:
				Read_Mail(br);
				break;
			case NetworkEventType.ChNick:
				Read_ChangeNick(br);
				break;
			case NetworkEventType.MailReceive:
				Read_MailReceive(br);
				break;
			case NetworkEventType.InvenCheck:
				Read_Inven(br);
				break;
			case NetworkEventType.BuyItem:
				Read_BuyItem(br);
				break;
			case NetworkEventType.CoinList:
				Read_Coinlist(br);
				break;
			case NetworkEventType.CoinBuy:
				Read_CoinBuy(br);
				break;
			case NetworkEventType.GameResult:
				Read_GameResult(br);
				break;
			case NetworkEventType.StartItem:
				Read_StartItem(br);
				break;
			case NetworkEventType.FishListLoad:
				Read_FishListLoad(br);
				break;
			case NetworkEventType.TutoEnd:
				Read_tuto(br);
				break;
			case NetworkEventType.WebCash:
				ReadWebCash(br);
				break;
		}
		
	}
	
	/// <summary>
	/// Reads one ushort from the payload, logs it as a kind, and sets NetState's error flag and
	/// error string.
	/// </summary>
	public static void NoData( System.IO.BinaryReader br )
	{
		ushort		kind		= br.ReadUInt16();
		NetState.NetError		= true;
		NetState.NetErrorString	= "NO_DATA";
		Debug.Log("NoData() - Kind : " + kind + "(NetworkEventType)Kind : " + (NetworkEventType)kind);	
	}
	
/////////////////////// Read Update /////////////////////// 
	
	public static void ReadUserInfo(System.IO.BinaryReader br)
	{
		Debug.Log ("GameNetwork - ReadUserInfo(BinaryReader br)");
		
		SJNetPrc.Instance.isWait = false;
	}
	
	/// <summary>
	/// Stores all six flags in NetState statics before building the request. Each chosen item is
	/// sent as its Item_Info.ItemData Idx, and 0 means the item was not chosen.
	/// </summary>
	public static void Send_StartItem(bool Shrimp,bool super1,bool drill,bool shield, bool super2,bool super3)
	{
		NetState.Shrimp = Shrimp;
		NetState.super1 = super1;
		NetState.drill = drill;
		NetState.shield = shield;
		NetState.super2 = super2;
		NetState.super3 = super3;
		
		ushort pSize	= 0;
		
		ushort issue_mode_check1 = 0; // 정상일 때 0, 애러일 때 1
		
		ulong idx	= ( ulong )GameData_GARNEREL.Instance.UserIndex;
		ulong item_code1;
		if(drill)
			item_code1 = ( ulong )Item_Info.ItemData[0].Idx;
		else
			item_code1 = 0;
		ulong item_code2 ;
		if(Shrimp)
			item_code2 = ( ulong )Item_Info.ItemData[1].Idx;
		else
			item_code2 = 0;
		ulong item_code3;
		if(shield)
			item_code3 = ( ulong )Item_Info.ItemData[2].Idx;
		else
			item_code3 = 0;
		
		ulong item_code4;
		// Only one super item fits in item_code4. If more than one is set, super1 wins over
		// super2, and super2 wins over super3.
		if(super1)
			item_code4 = ( ulong )Item_Info.ItemData[3].Idx;
		else if(super2)
			item_code4 = ( ulong )Item_Info.ItemData[4].Idx;
		else if(super3)
			item_code4 = ( ulong )Item_Info.ItemData[5].Idx;
		else
			item_code4 =0;
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			// The payload is a 2-byte check value, the user index and four item codes at 8 bytes
			// each: 2 + 5 × 8 = 42.
			pSize	+=	2;
			pSize	+=	8;
			pSize	+=	8;
			pSize	+=	8;
			pSize	+=	8;
			pSize	+=	8;
			
			
			WriteHeader( bw, pSize,(ushort)NetworkEventType.StartItem,0 );
			
			// The temporary array is exactly pSize bytes, so the writes below must fill it
			// exactly. An extra field would overflow the fixed MemoryStream, and a missing one
			// would send zeros.
			if( bCrypt )
			{
				byte[] bBuff		= new byte[pSize];
	     		MemoryStream ms	= new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	= new BinaryWriter(ms);
	     		
				bwBuff.Write( issue_mode_check1 );
				bwBuff.Write( idx );
				bwBuff.Write( item_code1 );
				bwBuff.Write( item_code2 );
				bwBuff.Write( item_code3 );
				bwBuff.Write( item_code4 );
				
				bBuff		= Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
         		bw.Write( issue_mode_check1 );
     			bw.Write( idx );
     			bw.Write( item_code1 );
				bw.Write( item_code2 );
				bw.Write( item_code3 );
				bw.Write( item_code4 );
			}
			
			
			// Sends header plus payload, which is 42 + 6 = 48 bytes here.
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}
	
	/// <summary>
	/// Reads a signed 16-bit result. Only 1 starts the game, by sending gamestart to "UI Root
	/// (2D)"; any other value opens the ItemError popup through NetState.
	/// </summary>
	public static void Read_StartItem(BinaryReader br)   
	{
		int result = ( int )br.ReadInt16() ;
		Debug.Log ("Result : " + result);
		
		// 1: 성공. 0 : 잉여재화 부족.
		if( result == 1){	
			// 여기에서 게임시작
		
			GameObject.Find ("UI Root (2D)").SendMessage ("gamestart");
		}

		else
		{
			GameObject.Find("NetState").GetComponent<NetState>().ErrorPopup("ItemError");
		}
         
	}
	
	/// <summary>
	/// Sends the 2-byte check value, the IMEI, and Ver. Ver is an int, so it takes the 4 bytes
	/// counted in pSize.
	/// </summary>
	public static void Send_UserCheck() //게임 접속시 Imei 정보를 보냄.
	{
		string	imei		= GameData_GARNEREL.Instance.IMEINumber;
		
		ushort pSize		=	0;
		
		ushort imeiSize		=	20;
		
		ushort issue_mode_check = 0; // 정상일 때 0, 애러일 때 1
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{		
			pSize	+=	2;
			// 2 + 20 + 4 = 26 payload bytes, which is 32 bytes with the header.
			pSize	+=	imeiSize;
			pSize	+=	4;					// 버전확인.
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			byte [] imeiBuff = new byte[imeiSize];
	     	
			// Code page 949 encoding is written into a zero-filled 20-byte array. An IMEI that
			// encodes to more than 20 bytes makes GetBytes throw.
			Encoding.GetEncoding(949).GetBytes( imei, 0, imei.Length, imeiBuff, 0 );
	     	
			WriteHeader( bw, pSize, ( ushort )NetworkEventType.UserCheck,0 );
	     
			if( bCrypt )
			{
				byte[]		bBuff	=	new byte[pSize];
	     		MemoryStream ms		=	new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	=	new BinaryWriter(ms);
				
				bwBuff.Write( issue_mode_check );
	     	
				bwBuff.Write( imeiBuff );
			
				
				bwBuff.Write( Ver );
				bBuff		=	Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_mode_check );
	     		bw.Write( imeiBuff );
				bw.Write( Ver );
				
			}
			Debug.Log( NetworkEventType.UserCheck +", DBnum : " + issue_mode_check + ", Version"+ Ver);
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}

	/// <summary>
	/// Reads, in order: a 64-bit user index, a 20-byte zero-padded ID, a 16-bit user check and a
	/// 16-bit version check. That is 32 bytes.
	/// </summary>
	public static void Read_UserCheck( BinaryReader br)
	{
		long myUserIdx =  br.ReadInt64() ; 
		string id	 =	Encoding.GetEncoding(949).GetString(readBytes(br, 20) );
		int userCh = br.ReadInt16() ; 
		int verCh = br.ReadInt16() ;
		
		Debug.Log ( "유저 버전 : " + verCh);
		// The casts to int keep only the low 32 bits of the 64-bit index, and the same value is
		// stored in both TitleManager and GameData_GARNEREL.
		TitleManager.Instance.UserIdx = (int)myUserIdx; // 받아온 유저 Index로 다시 생성.
		GameData_GARNEREL.Instance.UserID = id;
		TitleManager.Instance.UserChecker = userCh;
		GameData_GARNEREL.Instance.UserIndex = (int)myUserIdx;
		
		Debug.Log("UserIdx : "  + myUserIdx + ", UserID : " + id + ", UserChecker : " + userCh + ", VerChecker : " + verCh );
		// A version check of 0 or 2 sends noVer to LangageManager, and 1 lets the title flow
		// continue through NickCheck. Any other value changes nothing here.
		if (verCh == 0 || verCh == 2) {
			GameObject.Find("LangageManager").SendMessage("noVer");
		} else if (verCh == 1) {
			TitleManager.Instance.NickCheck = true;
		}
	}
	
	public static void Send_UserNick() //게임 접속시 Imei 정보를 보냄.
	{
		// issue_check is a short here but still takes the 2 bytes counted in pSize.
		ushort pSize			=	0;
		short issue_check		=	0;
		
		// 현재 닉네임은 ID와 동일하기때문에 ID 값을 인자값으로 받아줌.
		string  id 			=	GameData_GARNEREL.Instance.UserID;
		string	imei		= 	GameData_GARNEREL.Instance.IMEINumber;
		long userIndex		=	TitleManager.Instance.UserIdx;
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			// 2 + 8 + 20 + 20 = 50 payload bytes.
			pSize	+=	2;
			pSize	+=	8;
			pSize	+=	20;
			pSize	+=	20;
		
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			byte [] idBuff = new byte[20];
			byte [] bytePass = new byte[20];
			
			// Both strings are zero-padded into 20-byte fields. Note that the IMEI field goes out
			// before the ID field.
			Encoding.GetEncoding(949).GetBytes( id, 0, id.Length, idBuff, 0 );
	     	Encoding.GetEncoding(949).GetBytes( imei, 0, imei.Length, bytePass, 0 );
	     	
			WriteHeader( bw, pSize, ( ushort )NetworkEventType.UserNick,0 );
	     	
			if( bCrypt )
			{
				byte[]		bBuff	=	new byte[pSize];
	     		MemoryStream ms		=	new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	=	new BinaryWriter(ms);
				
				bwBuff.Write( issue_check );
				
				bwBuff.Write( userIndex );
				bwBuff.Write( bytePass );
	     		bwBuff.Write( idBuff );
				bBuff				=	Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_check );
				
				bw.Write( userIndex );
	     		bw.Write( bytePass );
	     		bw.Write( idBuff );
			}
			
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}

	}
	
	/// <summary>
	/// The result is only logged; UserInfoCheck is set whatever value arrives.
	/// </summary>
	public static void Read_UserNick(BinaryReader br)
	{
		int result = br.ReadInt16();
		Debug.Log("Result : " + result);
		TitleManager.Instance.UserInfoCheck = true;
	}
	
	/// <summary>
	/// Sends the 2-byte check value, the user index and a tuto value that is always 1. That is 2 +
	/// 8 + 2 = 12 payload bytes.
	/// </summary>
	public static void Send_Tuto()
	{
		
		ushort pSize			=	0;
		ushort issue_check 		=	0;
		ulong idx =	( ulong )GameData_GARNEREL.Instance.UserIndex;
		
		short tuto = 1;
		
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			pSize	+=	2;
			
			pSize	+=	8;
			pSize 	+=	2;
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			 
			WriteHeader( bw, pSize, ( ushort )NetworkEventType.TutoEnd ,0);
	     	
			if( bCrypt )
			{
				byte[]		bBuff	=	new byte[pSize];
	     		MemoryStream ms		=	new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	=	new BinaryWriter(ms);
				
	     		bwBuff.Write( issue_check );
				bwBuff.Write( idx );
				bwBuff.Write( tuto );
	     		
				bBuff		=	Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_check );
				bw.Write( idx );
				bw.Write( tuto );
	     	
			}
			
			Debug.Log( NetworkEventType.UserRegister +", DBnum : " + issue_check + ", UsIndex : " + idx + ", tuto" + tuto );
			
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}
	
	/// <summary>
	/// The result is only logged; tutoSendCheck is set for any value.
	/// </summary>
	public static void Read_tuto(BinaryReader br)
	{
		int result = br.ReadInt16();
		Debug.Log("Tuto_Result : " + result);

		GameData_GARNEREL.Instance.tutoSendCheck = true;
	}
	
	/// <summary>
	/// Sends only the 2-byte check value and the 8-byte user index, so the payload is 10 bytes.
	/// </summary>
	public static void Send_UserRegister()
	{
		
		ushort pSize			=	0;
		ushort issue_check 		=	0;
		ulong idx =	( ulong )GameData_GARNEREL.Instance.UserIndex;
		
		
		
		// 등록 
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			pSize	+=	2;
			
			pSize	+=	8;

			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			 
			WriteHeader( bw, pSize, ( ushort )NetworkEventType.UserRegister,0 );
	     	
			if( bCrypt )
			{
				byte[]		bBuff	=	new byte[pSize];
	     		MemoryStream ms		=	new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	=	new BinaryWriter(ms);
				
	     		bwBuff.Write( issue_check );
				bwBuff.Write( idx );
	     		
				bBuff		=	Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_check );
				bw.Write( idx );
	     	
			}
			
			
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}
	
	/// <summary>
	/// Reads a 20-byte nick, then int16 stage, int64 coin, and four int16 fields: rod level,
	/// attend, VIP time and tutorial flag. That is 38 bytes. AttendLink is read to keep the later
	/// fields aligned but is only logged.
	/// </summary>
	public static void Read_UserRegister( BinaryReader br )
	{
		
			string UserNick 	= Encoding.GetEncoding(949).GetString(readBytes(br, 20) );
		
		
		int MyStage 		= br.ReadInt16();
		int Coin			= (int) br.ReadInt64();
		int MyRodLevel 		= br.ReadInt16();
		int AttendLink 		= br.ReadInt16();
		int VIPTime			= br.ReadInt16();
		int tutocheck			= br.ReadInt16();
		
		GameData_GARNEREL.Instance.userNick	= UserNick;
		GameData_GARNEREL.Instance.myStage	= MyStage;
		GameData_GARNEREL.Instance.Coin	= Coin;
		GameData_GARNEREL.Instance.myRodLevel	= MyRodLevel;
		GameData_GARNEREL.Instance.VIPTime = VIPTime;
		// A negative VIP time turns VIP mode off, and zero or more turns it on. For example, -1
		// gives false and 0 gives true.
		if(VIPTime < 0){
			GameData_GARNEREL.Instance.VIPMode = false;
		}
		else{
			GameData_GARNEREL.Instance.VIPMode = true;
		}
		
		// A tutorial flag of 0 marks the tutorial as still needed. Any other value clears both
		// TutorialChecker and GameFirstStart.
		if(tutocheck == 0)
			GameData_GARNEREL.Instance.TutorialChecker = true;
		else
		{
			GameData_GARNEREL.Instance.GameFirstStart = false;
			GameData_GARNEREL.Instance.TutorialChecker = false;
		}
		
		
		Debug.Log("UserInfo, UserNick : " + UserNick + ", Stage : " + MyStage + ", Coin : "+ Coin +", Rod : " + MyRodLevel + ", Attend : " + AttendLink + ", VIP : " + VIPTime + ", tuto : " + tutocheck);
		TitleManager.Instance.CoinShopCheck = true;
	}
	
	
	/// <summary>
	/// 10-byte payload: the 2-byte check value and the user index.
	/// </summary>
	public static void Send_Attend()
	{
		ushort pSize			=	0;
		ushort issue_check		=	0;
		ulong UserIndex			=	(ulong)GameData_GARNEREL.Instance.UserIndex;
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			pSize += 2; 
			pSize += (ushort)sizeof( ulong );
			WriteHeader( bw, pSize, ( ushort )NetworkEventType.Attend ,0);
			
			if( bCrypt )
			{
				byte[]	bBuff	= new byte[pSize];
	     		MemoryStream ms		= new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	= new BinaryWriter(ms);

				bwBuff.Write( issue_check );
				bwBuff.Write( UserIndex );
	     		
				bBuff		= Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_check );
				bw.Write( UserIndex );
			}
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}
	
	/// <summary>
	/// Reads int16 day, uint64 time and int16 check. The time is read only so that the check that
	/// follows is read from the right offset.
	/// </summary>
	public static void Read_Attend( BinaryReader br )
	{
		int attendDay = br.ReadInt16();
		ulong unixTime = br.ReadUInt64 ();
		int attendCheck = br.ReadInt16 ();
		GameData_GARNEREL.Instance.dayLink	= attendDay;
		if(attendCheck == 0){ // 이미 출석
			GameData_GARNEREL.Instance.attendChecker = 0;
		}				
		else{
			// Any nonzero check becomes 1, so attendChecker only ever holds 0 or 1.
			GameData_GARNEREL.Instance.attendChecker = 1;
		}
		
		UIManager_GARNEREL.Instance.AttendChecker = true;
	}	
	
	/// <summary>
	/// Same 10-byte layout as Send_Attend, sent with the Mail kind.
	/// </summary>
	public static void Send_Mail()
	{
		ushort pSize			=	0;
		ushort issue_check		=	0;
		ulong UserIndex			= ( ulong )GameData_GARNEREL.Instance.UserIndex;
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			pSize += 2; 
			pSize += (ushort)sizeof( ulong );
			WriteHeader( bw, pSize, ( ushort )NetworkEventType.Mail, 0);
			
			if( bCrypt )
			{
				byte[]	bBuff	= new byte[pSize];
	     		MemoryStream ms		= new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	= new BinaryWriter(ms);

				bwBuff.Write( issue_check );
				bwBuff.Write( UserIndex );
	     		
				bBuff		= Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_check );
				bw.Write( UserIndex );
			}
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}	
	
	/// <summary>
	/// Clears MailData first, so the response replaces the list rather than adding to it. Each
	/// record is 50 bytes: int32 id, int64 user index, 20-byte message, int64 item code, int16 gift
	/// state, int32 time and int32 coin.
	/// </summary>
	public static void Read_Mail( BinaryReader br )	{
		
		MailInfo.MailData.Clear();
		int ListCount = br.ReadInt16();
		Debug.Log("ListCount : "+ListCount);
		for(int i = 0 ; i < ListCount; i++){
			MailInfo.Mails item = new MailInfo.Mails();
			
			int idx = br.ReadInt32();
			long UserIndex = br.ReadInt64();
			string msg = Encoding.GetEncoding(949).GetString(readBytes(br, 20) );
			
			long ItemCode = br.ReadInt64();
			int giftState = br.ReadInt16();
			 
			int inupdate = br.ReadInt32();
			int COIN =  br.ReadInt32();
			
			item.itemCode = (int)ItemCode;
			item.Idx = idx.ToString();
			item.Coin = COIN;
			// Looks up the description by matching the item code's decimal string to a Gift Code
			// and reads the result directly. Each code is therefore expected to exist in
			// GiftInfo.GiftData.
			item.Des = GiftInfo.GiftData.Find(delegate(GiftInfo.Gift item2) {return item2.Code == ItemCode.ToString() ; }).CodeNameExplain; 
			item._Time = inupdate;
			MailInfo.MailData.Add(item );
		
		}
		if(GameData_GARNEREL.Instance.MailButtonChecker){
			GameObject.Find("_UIManager").SendMessage("MailButtonOK");
		}
	}
	
	///////////// 우편 수령/////////////////
	
	public static void Send_MailReceive( string index )
	{
		NetState.index = index;
		ushort pSize			=	0;
		ushort issue_check		=	0;
		ulong UserIndex			= ( ulong )GameData_GARNEREL.Instance.UserIndex;
		
		
		print(index);
		int idx = int.Parse(index); 
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			pSize += 2; 
			pSize += (ushort)sizeof( ulong );
			pSize += (ushort)sizeof( int );
			WriteHeader( bw, pSize, ( ushort )NetworkEventType.MailReceive, 0);
			
			if( bCrypt )
			{
				byte[]	bBuff	= new byte[pSize];
	     		MemoryStream ms		= new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	= new BinaryWriter(ms);
				
				bwBuff.Write( issue_check );
				bwBuff.Write( UserIndex );
				
				bwBuff.Write( idx );
	     		
				bBuff		= Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_check );
				bw.Write( UserIndex );
				bw.Write( idx );
			}
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}	
	
	/// <summary>
	/// Reads an int32 mail id and an int32 result; only a result of 1 changes state.
	/// </summary>
	public static void Read_MailReceive( BinaryReader br ) //메일 수령
	{
		int idx = br.ReadInt32();
		int result = br.ReadInt32();
		Debug.Log("Result : " + result);
		if( result == 1)
			{
				// Mails are matched by string because Read_Mail stored Idx as idx.ToString(). The
				// index and coin are read before RemoveAt, since the entry is gone afterwards.
				int index = MailInfo.MailData.FindIndex(delegate(MailInfo.Mails item) { return item.Idx == idx.ToString() ; });
				int coin = MailInfo.MailData.Find(delegate(MailInfo.Mails item) { return item.Idx == idx.ToString() ; }).Coin;
				GameData_GARNEREL.Instance.Coin += coin;
				UIManager_GARNEREL.Instance.CoinLabelReMech();
				MailInfo.MailData.RemoveAt(index);

				GameObject grid = GameObject.Find("MailAnchor/MailList/MailTable");
				GameObject.Find("MailPopup").SendMessage("MailCountReParse");
				// The UI row is expected to be named by the mail id under MailTable, so it can be
				// found by path and destroyed.
				GameObject mailRow = GameObject.Find("MailAnchor/MailList/MailTable/"+idx.ToString());				
				UnityEngine.Object.Destroy(mailRow);
				
				GameObject.Find("MailListCamera").transform.position = new Vector3(0,0,0);
				GameObject.Find("_UIManager").SendMessage("MailPush");
				
				grid.GetComponentInChildren<UITable>().repositionNow = true;
				
				// After the row is removed, the camera is reset and the table is repositioned. The
				// new coin total is then saved.
				GameData_GARNEREL.Instance.SaveGameData();
			}
	}
	
	
	
	/// <summary>
	/// Stores the arguments in NetState before building the request. The payload is 2 + 8 + 2 + 2 +
	/// 2 + 4 = 20 bytes.
	/// </summary>
	public static void Send_GameResult( int stage, int roulletCheck, int roulletType, int get_coin )
	{
		NetState.stage = stage;
		NetState.roulletCheck = roulletCheck;
		NetState.roulletType = roulletType;
		NetState.get_coin = get_coin;
		
		ushort pSize			=	0;
		ushort issue_check		=	0;
		ulong UserIndex			= ( ulong )GameData_GARNEREL.Instance.UserIndex ;
		ushort Game_stage		= ( ushort )stage;
		ushort Roullet_check	= (ushort)roulletCheck;
		ushort Roullet_type;
		// When roulletCheck is 0, the type goes out as 0. Otherwise roulletType is a row index and
		// the row's Idx string is parsed; for example, a row 2 holding "15" sends 15.
		if(roulletCheck == 0){
			Roullet_type = 0;
		}
		else{Debug.Log(RouletteTableInfo.RouletteTableData[roulletType].Idx);
			Roullet_type = ushort.Parse(RouletteTableInfo.RouletteTableData[roulletType].Idx) ;
		}
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			
			pSize += 2;
			pSize += ( ushort )sizeof( ulong );
			pSize += ( ushort )sizeof( ushort );
			pSize += ( ushort )sizeof( ushort );
			pSize += ( ushort )sizeof( ushort );
			pSize += ( ushort )sizeof( int );
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			WriteHeader( bw, pSize, ( ushort )NetworkEventType.GameResult, 0);
			
			if( bCrypt )
			{
				
				byte[]	bBuff	= new byte[pSize];
	     		MemoryStream ms		= new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	= new BinaryWriter(ms);
				
				bwBuff.Write( issue_check );
				bwBuff.Write( UserIndex );
				bwBuff.Write( Game_stage);
				bwBuff.Write( Roullet_check );
				bwBuff.Write( Roullet_type );
				bwBuff.Write( get_coin );
	     		
				bBuff		= Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			} 
			else
			{
				bw.Write( issue_check );
				bw.Write( UserIndex );
				bw.Write( Game_stage);
				bw.Write( Roullet_check );
				bw.Write( Roullet_type );
				bw.Write( get_coin );
	     	
			
			}
			
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}
	
	/// <summary>
	/// Results 1 and 0 run the same steps, and any other value does nothing. 1MissionResultUI2 is
	/// tried before 1MissionResultUI, and resultType 0 sends ReStart while any other resultType
	/// sends NextStage.
	/// </summary>
	public static void Read_GameResult( BinaryReader br )
	{
		ushort	result	= br.ReadUInt16();
		Debug.Log("Result : " + result);
	
		if ( result == 1 )	
		{
		
			if( GameObject.Find("1MissionResultUI2") ) // 게임 종료후 2p가 있음.
			{
				if( GameData_GARNEREL.Instance.resultType == 0 )
				{
					GameObject.Find("1MissionResultUI2").SendMessage("ReStart");
				}
				else{
					GameObject.Find("1MissionResultUI2").SendMessage("NextStage");
				}
						
			}
			else if( GameObject.Find("1MissionResultUI") ) // 게임 종료후 2p가 없음.
			{
					if( GameData_GARNEREL.Instance.resultType == 0 )
					{
						GameObject.Find("1MissionResultUI").SendMessage("ReStart");
					}
					else{
						GameObject.Find("1MissionResultUI").SendMessage("NextStage");
					}
			}
			
			
		}
		else if ( result == 0 )
		{
			
			if( GameObject.Find("1MissionResultUI2") ) // 게임 종료후 2p가 있음.
			{
				if( GameData_GARNEREL.Instance.resultType == 0 )
				{
					GameObject.Find("1MissionResultUI2").SendMessage("ReStart");
				}
				else{
					GameObject.Find("1MissionResultUI2").SendMessage("NextStage");
				}
						
			}
			else if( GameObject.Find("1MissionResultUI") ) // 게임 종료후 2p가 없음.
			{
					if( GameData_GARNEREL.Instance.resultType == 0 )
					{
						GameObject.Find("1MissionResultUI").SendMessage("ReStart");
					}
					else{
						GameObject.Find("1MissionResultUI").SendMessage("NextStage");
					}
			}
			
			
		
		}
	}
	
	/// <summary>
	/// Stores the nickname in NetState. The payload is 2 + 8 + 20 = 30 bytes, with the nickname
	/// zero-padded into 20 bytes using code page 949; a longer encoding throws.
	/// </summary>
	public static void Send_NickChange( string Nick ) 
	{
		NetState.Nick = Nick;
		ushort pSize				=	0;
		ushort issue_check			=	0;
		ulong UserIndex				= ( ulong )GameData_GARNEREL.Instance.UserIndex;
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			pSize	+=	2;
			pSize	+=	8;
			pSize	+=	20;
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			byte [] nickBuff = new byte[20];
			
			Encoding.GetEncoding(949).GetBytes( Nick, 0, Nick.Length, nickBuff, 0 );
		
			WriteHeader( bw, pSize, ( ushort )NetworkEventType.ChNick  ,0);
		     
			if( bCrypt )
			{
				byte[]		bBuff	=	new byte[pSize];
	     		MemoryStream ms		=	new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	=	new BinaryWriter(ms);
				
				bwBuff.Write( issue_check );
				bwBuff.Write( UserIndex );
				bwBuff.Write( nickBuff );
	     		
				bBuff		=	Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			 }
			else
			{
				bw.Write( issue_check );
				bw.Write( UserIndex );
				bw.Write( nickBuff );
			
			}
			
			
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}	
	
	/// <summary>
	/// 1 sends NickChangeOK and 0 sends NickChangeNo to IDChangePopup; other results are ignored.
	/// </summary>
	public static void Read_ChangeNick(BinaryReader br)
	{
		ushort result = br.ReadUInt16();
		Debug.Log("Result : " + result);
		
		if( result == 1)
		{

			GameObject.Find("IDChangePopup").SendMessage("NickChangeOK");
		}
		else if(result == 0)
		{
	
			GameObject.Find("IDChangePopup").SendMessage("NickChangeNo");
		}
	}
	
	
	/// <summary>
	/// 10-byte payload with the InvenCheck kind: the 2-byte check value and the user index.
	/// </summary>
	public static void Send_Inven( )
	{
		ushort pSize				=	0;
		ushort issue_check			=	0;
		ulong UserIndex		    	= ( ulong )GameData_GARNEREL.Instance.UserIndex;
		
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			//size
			pSize += 2;
			pSize += ( ushort )sizeof( ulong );
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			
			
		
			WriteHeader( bw, pSize, ( ushort )NetworkEventType.InvenCheck ,0);
		     
			if( bCrypt )
			{
				byte[]		bBuff	=	new byte[pSize];
	     		MemoryStream ms		=	new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	=	new BinaryWriter(ms);
				
				bwBuff.Write( issue_check );
				bwBuff.Write( UserIndex );
	     		
				bBuff		=	Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_check );
				bw.Write( UserIndex );
			}
			
			
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}

	/// <summary>
	/// Reads two lists in a fixed order, characters first and then guns. Each list has an int16
	/// count and 10-byte entries made of an int64 id and an int16 buy type. Characters are matched
	/// by Idx string and guns by integer id, and every id is expected to exist in its table.
	/// </summary>
	public static void Read_Inven( BinaryReader br )
	{
		int idx;
		int count = br.ReadInt16();
		for( int i = 0; i < count; i++ )
		{
			idx = ( int )br.ReadInt64();
			// The Find call runs before the right-hand ReadInt16, so idx already holds this
			// entry's id when the match is made.
			Character_Info.CharacterData.Find( delegate(Character_Info.Character item) {
				return item.Idx == idx.ToString(); 
			} ).BuyType = br.ReadInt16() ;
		}
		
		count = br.ReadInt16();
		for( int i = 0; i < count; i++ )
		{
			idx = ( int )br.ReadInt64();
			Gun_Info.GunData.Find( delegate(Gun_Info.Gun item) {
				return item.id == idx; 
			} ).BuyType = br.ReadInt16() ;
		}
		
		GameData_GARNEREL.Instance.invenReadCheck = true;
	}

	/// <summary>
	/// 10-byte payload with the FishListLoad kind: the 2-byte check value and the user index.
	/// </summary>
	public static void Send_FishListLoad()
	{
		ushort pSize				=	0;
		ushort issue_check			=	0;
		ulong UserIndex		    	= ( ulong )GameData_GARNEREL.Instance.UserIndex;
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			//size
			pSize += 2;
			pSize += ( ushort )sizeof( ulong );
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			
			
		
			WriteHeader( bw, pSize, (ushort)NetworkEventType.FishListLoad ,0);
		     
			if( bCrypt )
			{
				byte[]		bBuff	=	new byte[pSize];
	     		MemoryStream ms		=	new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	=	new BinaryWriter(ms);
				
				bwBuff.Write( issue_check );
				bwBuff.Write( UserIndex );
	     		
				bBuff		=	Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_check );
				bw.Write( UserIndex );
			}
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}
	
	/// <summary>
	/// Reads an int16 count and then 12-byte entries made of a uint64 book index and an int32 catch
	/// count. Each index is expected to exist in BookData1.
	/// </summary>
	public static void Read_FishListLoad( BinaryReader br )
	{
		int	listCount = br.ReadInt16();
		for( int i = 0; i < listCount; i ++)
		{
			ulong bookIdx	= br.ReadUInt64();
			int catchCount	= br.ReadInt32();
			Book_Info.BookData1.Find( delegate(Book_Info.Book item) {
				return item.Idx == (int)(bookIdx); 
			} ).Catch = catchCount;
		}
		
		TitleManager.Instance.FishlistChecker = true;
	}
	
	
	/// <summary>
	/// Sends only the books with a nonzero Catch. The header size is fixed before the records are
	/// written, so the count pass and both write loops must use the same test.
	/// </summary>
	public static void Send_FishList()
	{
		ushort pSize			=	0;
		ushort issue_check		=	0;
		ulong UserIndex		    = ( ulong )GameData_GARNEREL.Instance.UserIndex;
		ushort listCount	=	0;
		
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			pSize += 2;
			pSize += ( ushort )sizeof( ulong );
			pSize += ( ushort )sizeof( ushort );
			for( int i = 0; i < Book_Info.BookData1.Count; i++ )
			{
				if( Book_Info.BookData1[i].Catch != 0 )
				{
					listCount++;
				}
			}
			// For example, 3 caught fish give 12 + 3 × 12 = 48 payload bytes, and 54 bytes are
			// sent.
			pSize = (ushort)(pSize + listCount * 12); //ulong 8byte + uint 4byte
			
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			WriteHeader( bw, pSize, ( ushort )NetworkEventType.FishList ,0);
		     
			if( bCrypt )
			{
				byte[]		bBuff	=	new byte[pSize];
	     		MemoryStream ms		=	new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	=	new BinaryWriter(ms);
				
				bwBuff.Write( issue_check );
				bwBuff.Write( UserIndex );
				bwBuff.Write( listCount );
				
				Debug.Log("listcount"+listCount);

					for( int i = 0; i < Book_Info.BookData1.Count; i++ )
					{
						if( Book_Info.BookData1[i].Catch != 0 )
						{
							ulong bookIdx = ( ulong )Book_Info.BookData1[i].Idx;
							uint bookCatchCount = ( uint )Book_Info.BookData1[i].Catch;
							
							bwBuff.Write( bookIdx );
							bwBuff.Write( bookCatchCount );
							Debug.Log("idx : " + bookIdx + ", count : " + bookCatchCount);
						}
					}
	     		
				bBuff		=	Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_check );
				bw.Write( UserIndex );
				bw.Write( listCount );
				
					for( int i = 0; i < Book_Info.BookData1.Count; i++ )
					{
						if( Book_Info.BookData1[i].Catch != 0 )
						{
							ulong bookIdx = ( ulong )Book_Info.BookData1[i].Idx;
							uint bookCatchCount = ( uint )Book_Info.BookData1[i].Catch;
							
							bw.Write( bookIdx );
							bw.Write( bookCatchCount );
						}
					}
			}
			Debug.Log("DBnum : " + issue_check + ", UsIndex : " + UserIndex + ", FishListCount : " +listCount );
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}
	
	/// <summary>
	/// The result is only logged; bookSendChecker is set for any value.
	/// </summary>
	public static void Read_FishList( BinaryReader br )
	{
		int result = br.ReadInt16();
		Debug.Log("Result : " + result);
		InGameUIManager.Instance.bookSendChecker = true;
	}
	
	/// <summary>
	/// Stores the arguments in NetState. The payload is 2 + 8 + 8 + 2 = 20 bytes; the type is a
	/// short, so the sizeof(ushort) count matches.
	/// </summary>
	public static void Buy_Item( int itemIdex, int type ) //0,1,2
	{
		NetState.itemIdex = itemIdex;
		NetState.type = type;
		ushort pSize			=	0;
		ushort tempSize			=	0;
		ushort issue_check		=	0;
		ulong UserIndex			= ( ulong )GameData_GARNEREL.Instance.UserIndex;
		long item_idex 			= itemIdex;
		short item_Type 			= ( short )type;
		// For type 0, the passed index is replaced by the Idx of RodData[myRodLevel - 1]; for
		// example, rod level 3 reads RodData[2].
		if( type == 0)item_idex = Rod_Info.RodData[GameData_GARNEREL.Instance.myRodLevel-1].Idx;
		
	lock( SJNetPrc.Instance.m_SyncPacket )
		{
			pSize += 2;
			pSize += (ushort)sizeof( ulong );
			pSize += (ushort)sizeof( ulong );
			pSize += (ushort)sizeof( ushort );
			tempSize = pSize;
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			WriteHeader( bw, tempSize, ( ushort )NetworkEventType.BuyItem,0 );
			
			if( bCrypt )
			{
				byte[] bBuff		= new byte[pSize];
	     		MemoryStream ms		= new MemoryStream( bBuff,true );
	     		BinaryWriter bwBuff	= new BinaryWriter( ms );
	     		
	     		bwBuff.Write( issue_check );
	     		bwBuff.Write( UserIndex );
				bwBuff.Write( item_idex );
				bwBuff.Write( item_Type);
				bBuff		= Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_check );
				bw.Write( UserIndex );
				bw.Write( item_idex );
				bw.Write( item_Type);
			}
			Debug.Log("DBnum : " + issue_check + ", UsIndex : " + UserIndex + ", GunIndex : " + item_idex + ", Wtype : " + item_Type);
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
			
		}
	}
	
	/// <summary>
	/// On result 1, buyType 1 sends BuyGunOk, 2 sends BuyCharacterOk and 0 sends RodLevelUp, while
	/// any other buyType does nothing. Any result other than 1 opens the BuyItemError popup.
	/// </summary>
	public static void Read_BuyItem(BinaryReader br)
	{
		int result = br.ReadInt16();
		Debug.Log("Result : " + result);
		
		if( result == 1){
			
			if(GameData_GARNEREL.Instance.buyType == 1)
				GameObject.Find ("_UIManager").SendMessage ("BuyGunOk");
			else if(GameData_GARNEREL.Instance.buyType == 2)
				GameObject.Find ("_UIManager").SendMessage ("BuyCharacterOk");
			else if(GameData_GARNEREL.Instance.buyType == 0)
				GameObject.Find ("NewGameReady").SendMessage ("RodLevelUp");
		}
		else
		{
			GameObject.Find("NetState").GetComponent<NetState>().ErrorPopup("BuyItemError");
		}
	}
	
	
	/////////// GUN 교체 //////////////
	
	public static void Send_Gun( int itemIdex, int type ) //0,1,2
	{
		NetState.itemIdex = itemIdex;
		NetState.type = type;
		ushort pSize			=	0;
		ushort issue_check		=	0;
		ulong UserIndex			= ( ulong )GameData_GARNEREL.Instance.UserIndex;
		long item_idex 			= itemIdex;
		short item_Type 			= ( short )type;
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			pSize += 2;
			pSize += (ushort)sizeof( ulong );
			pSize += (ushort)sizeof( ulong );
			pSize += (ushort)sizeof( ushort );
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			WriteHeader( bw, pSize, ( ushort )NetworkEventType.GunChange,0 );
			
			if( bCrypt )
			{
				byte[] bBuff		= new byte[pSize];
	     		MemoryStream ms		= new MemoryStream( bBuff,true );
	     		BinaryWriter bwBuff	= new BinaryWriter( ms );
	     		
	     		bwBuff.Write( issue_check );
	     		bwBuff.Write( UserIndex );
				bwBuff.Write( item_idex );
				bwBuff.Write( item_Type);
				bBuff		= Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_check );
				bw.Write( UserIndex );
				bw.Write( item_idex );
				bw.Write( item_Type);
			}
			Debug.Log("DBnum : " + issue_check + ", UsIndex : " + UserIndex + ", GunIndex : " + item_idex + ", Wtype : " + item_Type);
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
			
		}
	}
	
	/// <summary>
	/// The result is only logged; ChangePush is sent whatever the value.
	/// </summary>
	public static void Read_Gun(BinaryReader br)
	{
		int result = br.ReadInt16();
		Debug.Log("Result : " + result);

		GameObject.Find("_UIManager").SendMessage("ChangePush");
	}
	
	

 /// <summary>
 /// The only request here without a user index: two shorts, a zero and Cpver, which is 4 payload
 /// bytes.
 /// </summary>
 public static void Send_CoinList( ) 
	{
		ushort pSize	=	0;
		short blank = 0;
		short send  = (short)GameData_GARNEREL.Instance.Cpver;
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			pSize += ( ushort )sizeof( short );
			pSize += ( ushort )sizeof( short );
			WriteHeader( bw, pSize,(ushort)NetworkEventType.CoinList ,0);
		     
			if( bCrypt )
			{
				byte[]		bBuff	=	new byte[pSize];
	     		MemoryStream ms		=	new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	=	new BinaryWriter(ms);
				
				bwBuff.Write( blank );
				bwBuff.Write( send );
	     		
				bBuff		=	Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( blank );
				bw.Write( send );
			}
			Debug.Log("DBnum : " + blank + ", CpVer : " +send );
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}
	
	/// <summary>
	/// Reads an int16 count and then 22-byte entries: int64 id, int32 cash, int64 gold and uint16
	/// show. Every entry is read so later entries stay aligned, but only those with show == 1 are
	/// added to CoinShopData, which is cleared first.
	/// </summary>
	public static void Read_Coinlist(BinaryReader br)
	{
		int listCount = br.ReadInt16();
		CoinShopInfo.CoinShopData.Clear();
		
		for(int i = 0; i < listCount; i++){
			// Casting to int first keeps only the low 32 bits of the id, which are then widened
			// back to long.
			long idx = ( int )br.ReadInt64();
			int cash = br.ReadInt32(); 
			long gold = br.ReadInt64();
			ushort show = br.ReadUInt16();
			if(show == 1){
				CoinShopInfo.CoinShop item = new CoinShopInfo.CoinShop();
				item.Idx = idx.ToString();
				item.Cash = cash;
				item.Coin = (int)gold;
				item.Show = show.ToString();
				
				CoinShopInfo.CoinShopData.Add(item);
			}
		}
		Debug.Log ("CoinListCount" + listCount);
		
		// Only while TitleState is set does this response mark data loading as finished and end
		// the title screen.
		if(GameData_GARNEREL.Instance.TitleState){
			GameData_GARNEREL.Instance.DataLoadEnd = true;
			TitleManager.Instance.TitleEnd = true;
		}
	}

////////////////////////////////////////////////////	
	
	
	//코인 구매
	public static void CoinBuy( int name ) //0,1,2
	{
		// Stores the code in NetState. The payload is 2 + 8 + 8 + 2 = 20 bytes, with Cpver sent as
		// a short after the code.
		NetState.name = name;
		ushort pSize			=	0;
		ushort tempSize			=	0;
		ushort issue_check		=	0;
		ulong UserIndex			= ( ulong )GameData_GARNEREL.Instance.UserIndex;
		long name_idx 			= name;
		short VerCheck 			= ( short )GameData_GARNEREL.Instance.Cpver;
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			pSize += 2;
			pSize += (ushort)sizeof( ulong );
			pSize += (ushort)sizeof( ulong );
			pSize += (ushort)sizeof( ushort );
			tempSize = pSize;
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			WriteHeader( bw, tempSize, ( ushort )NetworkEventType.CoinBuy, 0);
			
			if( bCrypt )
			{
				byte[]	bBuff	= new byte[pSize];
	     		MemoryStream ms		= new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	= new BinaryWriter(ms);

				bwBuff.Write( issue_check );
				bwBuff.Write( UserIndex );
				bwBuff.Write( name_idx);
    			bwBuff.Write( VerCheck );
		        
				bBuff		= Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_check );
				bw.Write( UserIndex );
				bw.Write( name_idx);
				bw.Write( VerCheck );
			}
			Debug.Log("DBnum : " + issue_check + ", UsIndex : " + UserIndex + "CoinCode : "+ name_idx + "CpVer : " + VerCheck);
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
			
		}
	}
	
	/// <summary>
	/// Only result 1 acts. A pending VIP purchase is cleared, marked ended, reported to VIPBuyPopup
	/// and saved; otherwise NewCoinShop gets BuyOk.
	/// </summary>
	public static void Read_CoinBuy(BinaryReader br)
	{
		short result = br.ReadInt16();
		Debug.Log("result"+result);
		if( result == 1){
			
			if(GameData_GARNEREL.Instance.VIPBuyCheck){
				GameData_GARNEREL.Instance.VIPBuyCheck = false;
				GameData_GARNEREL.Instance.VIPEnd = true;
				GameObject.Find("VIPBuyPopup").SendMessage("read_Vip");
				GameData_GARNEREL.Instance.SaveGameData();
			}
			else
			GameObject.Find("NewCoinShop").SendMessage("BuyOk");
				
		}
	}
		
	
	
	
	public static void Send_EndGame( int stage )
	{
	}
	
	public static void Send_GameStartInfo()
	{
	}
	
	
	
	
	
	/// <summary>
	/// The payload is 2 + 8 + 50 + 50 = 110 bytes. ID and CODE are each zero-padded into 50 bytes
	/// with code page 949, and an encoding longer than 50 bytes makes GetBytes throw.
	/// </summary>
	public static void SendWebCash( string ID, string CODE ) // 웹스토어 재화 구입
	{
		Debug.Log("***************************************");
		Debug.Log("Request goods send Server");
		Debug.Log("ID = " + ID);
		Debug.Log("CODE = " + CODE);
		Debug.Log("***************************************");

		ushort pSize			=	0;
		short issue_check		=	0;
		ulong UserIndex		    = ( ulong )GameData_GARNEREL.Instance.UserIndex;
		
		lock( SJNetPrc.Instance.m_SyncPacket )
		{
			pSize += 2;
			pSize += ( ushort )sizeof( ulong );
			pSize += ( ushort )50;
			pSize += ( ushort )50;
			
			byte [] Id_Code = new byte[50];
			byte [] Buying_Code = new byte[50];
			
			Encoding.GetEncoding(949).GetBytes( ID, 0, ID.Length, Id_Code, 0 );
			Encoding.GetEncoding(949).GetBytes( CODE, 0, CODE.Length, Buying_Code, 0 );
			
			BinaryWriter bw = SJNetPrc.Instance.GetTCP_Buff();
			
			WriteHeader( bw, pSize,(ushort)NetworkEventType.WebCash, 0);
		     
			if( bCrypt )
			{
				byte[]		bBuff	=	new byte[pSize];
	     		MemoryStream ms		=	new MemoryStream(bBuff,true);
	     		BinaryWriter bwBuff	=	new BinaryWriter(ms);
				
				bwBuff.Write( issue_check );
				bwBuff.Write( UserIndex );
				bwBuff.Write( Id_Code );
				bwBuff.Write( Buying_Code );
				bBuff		=	Crypt.Encrypt( bBuff, pSize );
				bw.Write( bBuff );
				
				bwBuff.Flush();
				bwBuff.Close();
				ms.Close();
			}
			else
			{
				bw.Write( issue_check );
				bw.Write( UserIndex );
				bw.Write(Id_Code);
				bw.Write(Buying_Code);
			}
			SJNetPrc.Instance.SendTCPServer_Buff( pSize + HEADER_PACKET_SIZE );
		}
	}
	
	/// <summary>
	/// Result 1 follows the same success steps as Read_CoinBuy. Results 2 and 3 send VIPNo or BuyNo
	/// depending on VIPBuyCheck, which stays set on failure. Any other value is only logged.
	/// </summary>
	public static void ReadWebCash( BinaryReader br)
	{
		short result = br.ReadInt16();
		Debug.Log("***************************************");
		Debug.Log("Request goods Read Server " + result);
		
		
		if( result == 1)
		{
			// 구입 요청 결과 
			if(GameData_GARNEREL.Instance.VIPBuyCheck){
				GameData_GARNEREL.Instance.VIPBuyCheck = false;
				GameData_GARNEREL.Instance.VIPEnd = true;
				GameObject.Find("VIPBuyPopup").SendMessage("read_Vip");
				GameData_GARNEREL.Instance.SaveGameData();
				Debug.Log("Request goods Type = VIP");
			}
			else{
				GameObject.Find("NewCoinShop").SendMessage("BuyOk");
				Debug.Log("Request goods Type = Coin");
			}
		}
		else if( result == 2 || result == 3 )
		{
			// 인증 실패.
			Debug.Log("Request goods Type = Fail");
			
			if(GameData_GARNEREL.Instance.VIPBuyCheck)
			{
				GameObject.Find("VIPBuyPopup").SendMessage("VIPNo");					
			}
			else{	
				GameObject.Find("NewCoinShop").SendMessage("BuyNo");
			}
				
		}
		Debug.Log("***************************************");
	}
}
