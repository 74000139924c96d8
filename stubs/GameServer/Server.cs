// Stand-in for the game's TCP server. It listens on 127.0.0.1, keeps each user's record in
// memory, and answers every request kind of the game's Net class in the layout its Read_* reads,
// computed from the request and the record. Packets: a 6-byte header (ushort size, kind, result)
// and size body bytes, encrypted with the game's Crypt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

public class GameServer
{
	public class Mail { public int Idx; public long Code; public int Coin; public string Text; public DateTime Given; }

	public class User
	{
		public long Index;
		public string Imei, Nick;
		public int Stage = 1, Coin, Rod = 1, Vip = -1, Tuto, AttendDay;
		public DateTime LastAttend = DateTime.MinValue;
		public Dictionary<long, int> Guns = new Dictionary<long, int>(), Chars = new Dictionary<long, int>();
		public List<Mail> Mails = new List<Mail>();
		public Dictionary<long, int> Catches = new Dictionary<long, int>();
	}

	/// <summary>The oldest client version accepted.</summary>
	public int Version = 100;
	/// <summary>Coins a new user starts with.</summary>
	public int StartCoin = 1000;
	/// <summary>For tests only: store receipts are paid.</summary>
	public bool Paid;
	public readonly List<User> Users = new List<User>();
	public int Port { get; private set; }

	TcpListener listener;
	int nextMail = 1;
	readonly Dictionary<long, int> gunPay = new Dictionary<long, int>(), charPay = new Dictionary<long, int>(), itemPay = new Dictionary<long, int>();
	readonly List<(long idx, int pay)> rods = new List<(long, int)>();
	readonly List<(long idx, int cash, int coin, int show)> packs = new List<(long, int, int, int)>();
	readonly Dictionary<int, int> daily = new Dictionary<int, int>();
	readonly List<long> roulette = new List<long>();

	static GameServer() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); }

	/// <summary>Reads prices and rewards from the game's own tables.</summary>
	public GameServer(string resources)
	{
		Func<string, IEnumerable<XElement>> rows = f => XDocument.Load(Path.Combine(resources, "Xml", f + ".xml")).Descendants("index");
		Func<XElement, string, int> num = (e, n) => (int)e.Element(n);
		foreach (XElement e in rows("XML_PF_kr/XML_PF_gunlist")) gunPay[(long)e.Attribute("id")] = num(e, "pay");
		foreach (XElement e in rows("XML_PF_kr/XML_PF_characterlist")) charPay[(long)e.Attribute("id")] = num(e, "pay");
		foreach (XElement e in rows("XML_PF_kr/XML_PF_shop")) itemPay[(long)e.Attribute("id")] = num(e, "pay");
		foreach (XElement e in rows("XML_PF_kr/XML_PF_rod")) rods.Add(((long)e.Attribute("id"), num(e, "pay")));
		foreach (XElement e in rows("XML_PF_kr/XML_PF_roullet")) roulette.Add((long)e.Attribute("id"));
		foreach (XElement e in rows("XML_PF_coinshop")) packs.Add(((long)e.Attribute("id"), num(e, "cash"), num(e, "coin"), num(e, "show")));
		foreach (XElement e in rows("XML_PF_daily")) daily[(int)e.Attribute("id")] = num(e, "coin");
	}

	public void Start(int port)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Port = ((IPEndPoint)listener.LocalEndpoint).Port;
		new Thread(Accept) { IsBackground = true }.Start();
	}

	public void Stop() { if (listener != null) listener.Stop(); }

	void Accept()
	{
		try
		{
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}
		catch (Exception) { }
	}

	void Serve(TcpClient client)
	{
		using (client)
		{
			try
			{
				NetworkStream stream = client.GetStream();
				while (true)
				{
					byte[] header = ReadFull(stream, 6);
					if (header == null) return;
					ushort size = BitConverter.ToUInt16(header, 0), kind = BitConverter.ToUInt16(header, 2);
					byte[] body = Crypt.Decrypt(ReadFull(stream, size), size);
					byte[] answer;
					lock (Users) answer = Answer((NetworkEventType)kind, new BinaryReader(new MemoryStream(body)), out kind);
					byte[] packet = new byte[6 + answer.Length];
					BitConverter.GetBytes((ushort)answer.Length).CopyTo(packet, 0);
					BitConverter.GetBytes(kind).CopyTo(packet, 2);
					Crypt.Encrypt(answer, answer.Length).CopyTo(packet, 6);
					stream.Write(packet, 0, packet.Length);
				}
			}
			catch (IOException) { }
		}
	}

	static byte[] ReadFull(Stream s, int n)
	{
		byte[] b = new byte[n];
		for (int read = 0; read < n;)
		{
			int r = s.Read(b, read, n - read);
			if (r <= 0) return null;
			read += r;
		}
		return b;
	}

	static byte[] Text(string s, int size)
	{
		byte[] b = new byte[size];
		byte[] t = Encoding.GetEncoding(949).GetBytes(s ?? "");
		Array.Copy(t, b, Math.Min(t.Length, size));
		return b;
	}

	static string ReadText(BinaryReader br, int size) { return Encoding.GetEncoding(949).GetString(br.ReadBytes(size)).TrimEnd('\0').Trim(); }

	public User Find(long index) { return Users.FirstOrDefault(u => u.Index == index); }

	/// <summary>Computes the answer to one request; an unknown kind gets NoData.</summary>
	byte[] Answer(NetworkEventType kind, BinaryReader br, out ushort answerKind)
	{
		answerKind = (ushort)kind;
		if (!Enum.IsDefined(typeof(NetworkEventType), kind) || kind <= NetworkEventType.NoData) return NoData(kind, out answerKind);
		MemoryStream ms = new MemoryStream();
		BinaryWriter bw = new BinaryWriter(ms);
		if (kind == NetworkEventType.CoinList)
		{
			br.ReadInt16();
			br.ReadInt16();
			bw.Write((short)packs.Count);
			foreach (var p in packs) { bw.Write(p.idx); bw.Write(p.cash); bw.Write((long)p.coin); bw.Write((ushort)p.show); }
			return ms.ToArray();
		}
		br.ReadInt16();
		if (kind == NetworkEventType.UserCheck)
		{
			string imei = ReadText(br, 20);
			int version = br.ReadInt32();
			User u = Users.FirstOrDefault(x => x.Imei == imei);
			bool known = u != null;
			if (u == null) Users.Add(u = NewUser(imei));
			bw.Write(u.Index); bw.Write(Text(u.Nick, 20)); bw.Write((short)(known ? 1 : 0)); bw.Write((short)(version < Version ? 0 : 1));
			return ms.ToArray();
		}
		User user = Find(br.ReadInt64());
		if (user == null) return NoData(kind, out answerKind);
		switch (kind)
		{
			case NetworkEventType.UserNick:
				ReadText(br, 20);
				string id = ReadText(br, 20);
				bool set = id != "" && !Users.Any(x => x != user && x.Nick == id);
				if (set) user.Nick = id;
				bw.Write((short)(set ? 1 : 0));
				break;
			case NetworkEventType.UserRegister:
				bw.Write(Text(user.Nick, 20)); bw.Write((short)user.Stage); bw.Write((long)user.Coin); bw.Write((short)user.Rod);
				bw.Write((short)user.AttendDay); bw.Write((short)user.Vip); bw.Write((short)user.Tuto);
				break;
			case NetworkEventType.Attend:
				bool first = user.LastAttend != DateTime.Today;
				if (first)
				{
					user.LastAttend = DateTime.Today;
					user.AttendDay = user.AttendDay % daily.Count + 1;
					user.Coin += daily[user.AttendDay];
				}
				bw.Write((short)user.AttendDay); bw.Write((ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds()); bw.Write((short)(first ? 1 : 0));
				break;
			case NetworkEventType.Mail:
				bw.Write((short)user.Mails.Count);
				foreach (Mail m in user.Mails)
				{
					bw.Write(m.Idx); bw.Write(user.Index); bw.Write(Text(m.Text, 20)); bw.Write(m.Code); bw.Write((short)0); bw.Write(MailTime(m)); bw.Write(m.Coin);
				}
				break;
			case NetworkEventType.MailReceive:
				int idx = br.ReadInt32();
				Mail mail = user.Mails.FirstOrDefault(m => m.Idx == idx);
				if (mail != null) { user.Coin += mail.Coin; user.Mails.Remove(mail); }
				bw.Write(idx); bw.Write(mail != null ? 1 : 0);
				break;
			case NetworkEventType.ChNick:
				string nick = ReadText(br, 20);
				bool free = nick != "" && !Users.Any(x => x != user && x.Nick == nick);
				if (free) user.Nick = nick;
				bw.Write((ushort)(free ? 1 : 0));
				break;
			case NetworkEventType.InvenCheck:
				bw.Write((short)user.Chars.Count);
				foreach (var c in user.Chars) { bw.Write(c.Key); bw.Write((short)c.Value); }
				bw.Write((short)user.Guns.Count);
				foreach (var g in user.Guns) { bw.Write(g.Key); bw.Write((short)g.Value); }
				break;
			case NetworkEventType.FishListLoad:
				bw.Write((short)user.Catches.Count);
				foreach (var c in user.Catches) { bw.Write((ulong)c.Key); bw.Write(c.Value); }
				break;
			case NetworkEventType.FishList:
				int count = br.ReadUInt16();
				for (int i = 0; i < count; i++) user.Catches[(long)br.ReadUInt64()] = (int)br.ReadUInt32();
				bw.Write((short)1);
				break;
			case NetworkEventType.BuyItem:
				bw.Write((short)(Buy(user, br.ReadInt64(), br.ReadInt16()) ? 1 : 0));
				break;
			case NetworkEventType.GunChange:
				long item = br.ReadInt64();
				Dictionary<long, int> owned = br.ReadInt16() == 1 ? user.Guns : user.Chars;
				bool has = owned.ContainsKey(item) && owned[item] > 0;
				if (has) Equip(owned, item);
				bw.Write((short)(has ? 1 : 0));
				break;
			case NetworkEventType.GameResult:
				int stage = br.ReadUInt16();
				br.ReadBytes(4); // the roulette's answer and entry: its prize is in the coins
				user.Stage = Math.Max(user.Stage, stage);
				user.Coin += br.ReadInt32();
				bw.Write((ushort)1);
				break;
			case NetworkEventType.StartItem:
				int price = 0;
				for (int i = 0; i < 4; i++) { long code = (long)br.ReadUInt64(); if (code != 0) price += itemPay[code]; }
				bool enough = user.Coin >= price;
				if (enough) user.Coin -= price;
				bw.Write((short)(enough ? 1 : 0));
				break;
			case NetworkEventType.TutoEnd:
				user.Tuto = br.ReadInt16();
				bw.Write((short)1);
				break;
			case NetworkEventType.CoinBuy:
				long packIdx = br.ReadInt64();
				bool bought = Paid && packs.Any(p => p.idx == packIdx);
				if (bought) user.Coin += packs.First(p => p.idx == packIdx).coin;
				bw.Write((short)(bought ? 1 : 0));
				break;
			case NetworkEventType.WebCash:
				string product = ReadText(br, 50);
				bw.Write((short)(Paid && Receipt(user, product) ? 1 : 2));
				break;
			default:
				return NoData(kind, out answerKind);
		}
		return ms.ToArray();
	}

	byte[] NoData(NetworkEventType kind, out ushort answerKind)
	{
		answerKind = (ushort)NetworkEventType.NoData;
		return BitConverter.GetBytes((ushort)kind);
	}

	User NewUser(string imei)
	{
		User u = new User { Index = Users.Count + 1, Imei = imei, Coin = StartCoin };
		u.Nick = "Guest" + u.Index;
		foreach (long g in gunPay.Keys) u.Guns[g] = gunPay[g] == 0 && !u.Guns.ContainsValue(2) ? 2 : 0;
		foreach (long c in charPay.Keys) u.Chars[c] = charPay[c] == 0 && !u.Chars.ContainsValue(2) ? 2 : 0;
		return u;
	}

	static void Equip(Dictionary<long, int> owned, long item)
	{
		foreach (long k in owned.Keys.ToList()) if (owned[k] == 2) owned[k] = 1;
		owned[item] = 2;
	}

	/// <summary>Type 0 raises the rod for the price of the rod it names; 1 buys a gun, 2 a character.</summary>
	bool Buy(User user, long item, int type)
	{
		if (type == 0)
		{
			int level = rods.FindIndex(r => r.idx == item);
			if (level < 0 || level != user.Rod - 1 || level + 1 >= rods.Count || user.Coin < rods[level].pay) return false;
			user.Coin -= rods[level].pay;
			user.Rod++;
			return true;
		}
		Dictionary<long, int> pay = type == 1 ? gunPay : charPay, owned = type == 1 ? user.Guns : user.Chars;
		if (!pay.ContainsKey(item) || owned[item] > 0 || user.Coin < pay[item]) return false;
		user.Coin -= pay[item];
		Equip(owned, item);
		return true;
	}

	/// <summary>A store product: "coin_" or "vip_" and the pack's price.</summary>
	bool Receipt(User user, string product)
	{
		string[] p = product.Split('_');
		int cash;
		if (p.Length != 2 || !int.TryParse(p[1], out cash)) return false;
		var pack = packs.FirstOrDefault(x => x.cash == cash && (x.idx == 71001) == (p[0] == "vip"));
		if (pack.idx == 0) return false;
		user.Coin += pack.coin;
		if (p[0] == "vip") user.Vip = 29;
		return true;
	}

	public void AddMail(User user, int coin, long code, string text)
	{
		user.Mails.Add(new Mail { Idx = nextMail++, Coin = coin, Code = code, Text = text, Given = DateTime.UtcNow });
	}

	/// <summary>A mail is kept three days from when it was given: the seconds left of them.</summary>
	static int MailTime(Mail m)
	{
		return Math.Max(0, 3 * 24 * 3600 - (int)(DateTime.UtcNow - m.Given).TotalSeconds);
	}
}
