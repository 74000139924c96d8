
/// <summary>
/// Kinds of the game server's requests and answers, sent as the header's ushort kind.
/// </summary>
public enum NetworkEventType : ushort
{
	Default = 0,
	NoData = 1,
	UserCheck = 1001,
	UserNick,
	UserRegister,
	FishList,
	GunChange,
	Attend,
	Mail,
	ChNick,
	MailReceive,
	InvenCheck,
	BuyItem,
	CoinList,
	CoinBuy,
	GameResult,
	StartItem,
	FishListLoad,
	TutoEnd,
	WebCash,
}
