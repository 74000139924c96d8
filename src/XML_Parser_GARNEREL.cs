/*
 * Turns XML text assets from Resources into static in-memory tables. XmlParsing_FileLoad loads a
 * path, matches it exactly against fixed path lists and sends the text to one table parser. Each
 * parser clears its table and parses the whole document. It then walks every index or no element,
 * takes the element's first attribute as the row id, fills fields from child elements matched by
 * lower-cased tag name and appends the row. Tables are shared static lists, so parsing one
 * replaces what an earlier load left there.
 */
using UnityEngine;
using System.Xml;

public class XML_Parser_GARNEREL : MonoBehaviour 
{
	/// <summary>
	/// Comparison is exact and case-sensitive, so a path in none of the lists is loaded and then
	/// dropped without parsing. Resources.Load returns null for a path it cannot find, and reading
	/// textAsset.text then throws.
	/// </summary>
	public void XmlParsing_FileLoad(string filePath)
	{
		// Resources paths are relative to a Resources folder and carry no file extension.
		TextAsset textAsset = (TextAsset)Resources.Load(filePath);
		
		if(filePath == "Xml/XML_PF_kr/XML_PF_gunlist" ||filePath == "Xml/XML_PF_cn/XML_PF_gunlist_cn" ||
			filePath == "Xml/XML_PF_en/XML_PF_gunlist_en")
		{
			Gun_List_Parsing(textAsset.text);
			
			return;
		}
		else if(filePath == "Xml/XML_PF_kr/XML_PF_shop"|| filePath == "Xml/XML_PF_cn/XML_PF_shop_cn"||
			filePath == "Xml/XML_PF_en/XML_PF_shop_en")
		{
			Shop_List_Parsing(textAsset.text);
			
			return;
		}
		else if(filePath == "Xml/XML_PF_kr/XML_PF_string" || filePath == "Xml/XML_PF_cn/XML_PF_string_cn"||
			filePath == "Xml/XML_PF_cn/XML_PF_string_dl"||
			
				filePath == "Xml/XML_PF_en/XML_PF_string_en" || filePath == "Xml/XML_PF_en/XML_PF_string_dl" ||
			filePath == "Xml/XML_PF_kr/XML_PF_string_dl")
		{
			// Six paths, three of them ending in _dl, reach this call, so whichever string file is
			// loaded last is the one the table holds.
			String_Parsing(textAsset.text);
			
			return;
		}
		else if(filePath == "Xml/XML_PF_kr/XML_PF_roullet" || filePath == "Xml/XML_PF_cn/XML_PF_roullet_cn" ||
			filePath == "Xml/XML_PF_en/XML_PF_roullet_en")
		{
			Roulette_Parsing(textAsset.text);
			
			return;
		}
		else if(filePath == "Xml/XML_PF_kr/XML_PF_characterlist"|| filePath == "Xml/XML_PF_cn/XML_PF_characterlist_cn" ||
			filePath == "Xml/XML_PF_en/XML_PF_characterlist_en")
		{
			Character_Parsing(textAsset.text);
			
			return;
		}
		else if(filePath == "Xml/XML_PF_kr/XML_PF_loading"|| filePath == "Xml/XML_PF_cn/XML_PF_loading_cn" ||
			filePath == "Xml/XML_PF_en/XML_PF_loading_en")
		{
			Loading_Parsing(textAsset.text);
			
			return;
		}
		else if(filePath == "Xml/XML_PF_coinshop")
		{
			// The coin shop and daily tables each have a single path, with no per-folder variants.
			CoinShop_Parsing(textAsset.text);
			
			return;
		}
		else if(filePath == "Xml/XML_PF_kr/XML_PF_rod"|| filePath == "Xml/XML_PF_cn/XML_PF_rod_cn" ||
			filePath == "Xml/XML_PF_en/XML_PF_rod_en")
		{
			Rod_Parsing(textAsset.text);
			
			return;
		}
		
		else if(filePath == "Xml/XML_PF_kr/XML_PF_gift"|| filePath == "Xml/XML_PF_cn/XML_PF_gift_cn" ||
			filePath == "Xml/XML_PF_en/XML_PF_gift_en")
		{
			Gift_Parsing(textAsset.text);
			
			return;
		}
		
		else if(filePath == "Xml/XML_PF_daily")
		{
			Daily_Parsing(textAsset.text);
			
			return;
		}
		
		
		
		
	}
	
	/// <summary>
	/// Each index element becomes one Daily; coin must be integer text, while name, descript and
	/// item stay strings.
	/// </summary>
	void Daily_Parsing(string txt)
	{
		// Clearing first makes a reload replace the table rather than append to it; if LoadXml
		// throws on malformed text, the list is left empty.
		DailyInfo.DailyData.Clear();
		
		XmlDocument xmlDocument = new XmlDocument();
		
		// With no resolver, external DTDs or entities the text refers to are not fetched.
		xmlDocument.XmlResolver = null;
		
		xmlDocument.LoadXml(txt);
		
		// GetElementsByTagName matches at any depth and in document order, so the list order
		// follows the file.
		XmlNodeList nodeList = xmlDocument.GetElementsByTagName("index");
		
		DailyInfo.Daily daily;
		
		XmlAttributeCollection attCol;
		
		XmlNode node;
		
		string str = " ";
		
		for(int i=0; i< nodeList.Count;++i)
		{
			
			daily = new DailyInfo.Daily();
			
			attCol = nodeList[i].Attributes;
			
			// The first attribute is used whatever its name; an element with no attributes makes
			// this read fail.
			daily.idx = attCol[0].InnerText;
			
			for(int j=0;j<nodeList[i].ChildNodes.Count;++j)
			{
				node = nodeList[i].ChildNodes[j];
				
				// Lower-casing makes the tag match case-insensitive, so Coin and COIN both hit;
				// whitespace or comment children get names such as #text or #comment and match no
				// branch.
				str = node.Name.ToLower();
				
				if(str == "coin")
				{
					// Convert.ToInt32 throws FormatException on empty or non-numeric text, which
					// ends the parse with only the earlier rows in the list.
					daily.coin = System.Convert.ToInt32(node.InnerText);		
				}
				
				else if(str == "name")
				{
					daily.name = node.InnerText;		
				}
				else if(str == "descript")
				{
					daily.descript = node.InnerText;		
				}
				else if(str == "item")
				{
					daily.item = node.InnerText;		
				}
				
				
				
			
			}
			
			// A child tag seen twice leaves its last value, and a missing one leaves the field at
			// its default.
			DailyInfo.DailyData.Add(daily);		
		
		}
		
	}
	
	/// <summary>
	/// Same pattern as Daily_Parsing, for GiftInfo.GiftData, with every field kept as text.
	/// </summary>
	void Gift_Parsing(string txt)
	{
		GiftInfo.GiftData.Clear();
		
		XmlDocument xmlDocument = new XmlDocument();
		
		xmlDocument.XmlResolver = null;
		
		xmlDocument.LoadXml(txt);
		
		XmlNodeList nodeList = xmlDocument.GetElementsByTagName("index");
		
		GiftInfo.Gift gift;
		
		XmlAttributeCollection attCol;
		
		XmlNode node;
		
		string str = " ";
		
		for(int i=0; i< nodeList.Count;++i)
		{
			
			gift = new GiftInfo.Gift();
			
			attCol = nodeList[i].Attributes;
			
			gift.Idx = attCol[0].InnerText;
			
			for(int j=0;j<nodeList[i].ChildNodes.Count;++j)
			{
				node = nodeList[i].ChildNodes[j];
				
				str = node.Name.ToLower();
				
				if(str == "code")
				{
					gift.Code = node.InnerText;		
				}
				
				else if(str == "codename")
				{
					gift.CodeName = node.InnerText;		
				}
				else if(str == "codenameexplain")
				{
					gift.CodeNameExplain = node.InnerText;		
				}
				
				
			
			}
			
			GiftInfo.GiftData.Add(gift);		
		
		}
		
	}
		
	/// <summary>
	/// Same pattern, but rows are no elements rather than index elements; the id stays a string.
	/// </summary>
	void Loading_Parsing(string txt)
	{
		LoadingInfo.LoadingData.Clear();
		
		XmlDocument xmlDocument = new XmlDocument();
		
		xmlDocument.XmlResolver = null;
		
		xmlDocument.LoadXml(txt);
		
		XmlNodeList nodeList = xmlDocument.GetElementsByTagName("no");
		
		LoadingInfo.Loading loading;
		
		XmlAttributeCollection attCol;
		
		XmlNode node;
		
		string str = " ";
		
		for(int i=0; i< nodeList.Count;++i)
		{
			
			loading = new LoadingInfo.Loading();
			
			attCol = nodeList[i].Attributes;
			
			loading.Id = attCol[0].InnerText;
			
			for(int j=0;j<nodeList[i].ChildNodes.Count;++j)
			{
				node = nodeList[i].ChildNodes[j];
				
				str = node.Name.ToLower();
				
				if(str == "title")
				{
					loading.Title = node.InnerText;		
				}
				
				else if(str == "img")
				{
					loading.Img = node.InnerText;		
				}
				
					
				
				
			}
			
			LoadingInfo.LoadingData.Add(loading);		
		
		}
		
	}
	
	
	/// <summary>
	/// Same pattern for CoinShopInfo; cash and coin must be integer text, while show is kept as the
	/// raw string.
	/// </summary>
	void CoinShop_Parsing(string txt)
	{
		CoinShopInfo.CoinShopData.Clear();
		
		XmlDocument xmlDocument = new XmlDocument();
		
		xmlDocument.XmlResolver = null;
		
		xmlDocument.LoadXml(txt);
		
		XmlNodeList nodeList = xmlDocument.GetElementsByTagName("index");
		
		CoinShopInfo.CoinShop coinShop;
		
		XmlAttributeCollection attCol;
		
		XmlNode node;
		
		string str = " ";
		
		for(int i=0; i< nodeList.Count;++i)
		{
			
			coinShop = new CoinShopInfo.CoinShop();
			
			attCol = nodeList[i].Attributes;
			
			coinShop.Idx = attCol[0].InnerText;
			
			for(int j=0;j<nodeList[i].ChildNodes.Count;++j)
			{
				node = nodeList[i].ChildNodes[j];
				
				str = node.Name.ToLower();
				
				if(str == "name")
				{
					coinShop.Name = node.InnerText;		
				}
				
				else if(str == "cash")
				{
					coinShop.Cash = System.Convert.ToInt32(node.InnerText);		
				}
				else if(str == "coin")
				{
					coinShop.Coin = System.Convert.ToInt32(node.InnerText);		
				}
				else if(str == "descript")
				{
					coinShop.Des = node.InnerText;		
				}
				else if(str == "show")
				{
					coinShop.Show = node.InnerText;		
				}
			
			}
			
			CoinShopInfo.CoinShopData.Add(coinShop);		
		
		}
		
	}
	
	/// <summary>
	/// Same pattern for Character_Info; damage and pay are parsed as integers, and des2 fills
	/// Descript2.
	/// </summary>
	void Character_Parsing(string txt)
	{
		Character_Info.CharacterData.Clear();
		
		XmlDocument xmlDocument = new XmlDocument();
		
		xmlDocument.XmlResolver = null;
		
		xmlDocument.LoadXml(txt);
		
		XmlNodeList nodeList = xmlDocument.GetElementsByTagName("index");
		
		Character_Info.Character character;
		
		XmlAttributeCollection attCol;
		
		XmlNode node;
		
		string str = " ";
		
		for(int i=0; i< nodeList.Count;++i)
		{
			
			character = new Character_Info.Character();
			
			attCol = nodeList[i].Attributes;
			
			character.Idx = attCol[0].InnerText;
			
			for(int j=0;j<nodeList[i].ChildNodes.Count;++j)
			{
				node = nodeList[i].ChildNodes[j];
				
				str = node.Name.ToLower();
				
				if(str == "name")
				{
					character.Name = node.InnerText;		
				}
				
				else if(str == "damage")
				{
					// Non-integer damage text throws and stops the parse, as with each
					// Convert.ToInt32 field here.
					character.Damage = System.Convert.ToInt32(node.InnerText);		
				}
				else if(str == "effect1")
				{
					
					character.Effect1 = node.InnerText;			
				}
				
				
				else if(str == "effect2")
				{
					
					character.Effect2 = node.InnerText;			
				}
				
				else if(str == "ui")
				{
					
					character.Ui = node.InnerText;			
				}
				
				else if(str == "pay")
				{
					character.Pay = System.Convert.ToInt32(node.InnerText);			
				}
				
				else if(str == "descript")
				{
					
					character.Descript = node.InnerText;			
				}
				
				else if(str == "des2")
				{
					
					character.Descript2 = node.InnerText;			
				}
			
			}
			
			Character_Info.CharacterData.Add(character);		
		
		}
		
	}
	
	
	/// <summary>
	/// Same pattern for RouletteTableInfo, with rating and reward read as doubles and then narrowed
	/// to float.
	/// </summary>
	void Roulette_Parsing(string txt)
	{
		RouletteTableInfo.RouletteTableData.Clear();
		
		XmlDocument xmlDocument = new XmlDocument();
		
		xmlDocument.XmlResolver = null;
		
		xmlDocument.LoadXml(txt);
		
		XmlNodeList nodeList = xmlDocument.GetElementsByTagName("index");
		
		RouletteTableInfo.RouletteTable rouletteTable;
		
		XmlAttributeCollection attCol;
		
		XmlNode node;
		
		string str = " ";
		
		for(int i=0; i< nodeList.Count;++i)
		{
			
			rouletteTable = new RouletteTableInfo.RouletteTable();
			
			attCol = nodeList[i].Attributes;
			
			rouletteTable.Idx = attCol[0].InnerText;
			
			for(int j=0;j<nodeList[i].ChildNodes.Count;++j)
			{
				node = nodeList[i].ChildNodes[j];
				
				str = node.Name.ToLower();
				
				if(str == "rating")
				{
					// The table writes decimals with a dot, whatever the device's locale.
					rouletteTable.Rating = (float)System.Convert.ToDouble(node.InnerText, System.Globalization.CultureInfo.InvariantCulture);		
				}
				
				else if(str == "reward")
				{
					
					// Read the same way as rating; narrowing the double to float keeps about seven
					// significant digits.
					rouletteTable.Reward = (float)System.Convert.ToDouble(node.InnerText, System.Globalization.CultureInfo.InvariantCulture);	
				}
				
				else if(str == "descript")
				{
					
					rouletteTable.Descript = node.InnerText;			
				}
			}
			
			RouletteTableInfo.RouletteTableData.Add(rouletteTable);		
		}
		
	}
	
	/// <summary>
	/// Same pattern for Rod_Info, except that the id attribute is parsed as an integer, so a
	/// non-numeric id throws; descript1 fills Descript.
	/// </summary>
	void Rod_Parsing(string txt)
	{
		Rod_Info.RodData.Clear();
		
		XmlDocument xmlDocument = new XmlDocument();
		
		xmlDocument.XmlResolver = null;
		
		xmlDocument.LoadXml(txt);
		
		XmlNodeList nodeList = xmlDocument.GetElementsByTagName("index");
		
		Rod_Info.Rod rod;
		
		XmlAttributeCollection attCol;
		
		XmlNode node;
		
		string str = " ";
		
		for(int i=0; i< nodeList.Count;++i)
		{
			
			rod = new Rod_Info.Rod();
			
			attCol = nodeList[i].Attributes;
			
			rod.Idx = System.Convert.ToInt32(attCol[0].InnerText);
			
			for(int j=0;j<nodeList[i].ChildNodes.Count;++j)
			{
				node = nodeList[i].ChildNodes[j];
				
				str = node.Name.ToLower();
				
				if(str == "level")
				{
					rod.Level = System.Convert.ToInt32(node.InnerText);		
				}
				
				else if(str == "depth")
				{
					
					rod.Depth = System.Convert.ToInt32(node.InnerText);			
				}
				
				else if(str == "range")
				{
					rod.Range = System.Convert.ToInt32(node.InnerText);		
				}
				
				else if(str == "pay")
				{
					rod.Pay = System.Convert.ToInt32(node.InnerText);		
				}
				
				else if(str == "needle")
				{
					rod.Needle = node.InnerText;			
				}
				
				else if(str == "ui")
				{
					
					rod.Ui = node.InnerText;			
				}
				
				else if(str == "descript1")
				{
					
					rod.Descript = node.InnerText;			
				}
				
				else if(str == "descript2")
				{
					
					rod.Descript2 = node.InnerText;			
				}
			}
			
			Rod_Info.RodData.Add(rod);		
		}	
	}
	
	
	/// <summary>
	/// Rebuilds StringInfo_GARNEREL.StringInfoData from no elements with integer ids, keeping cate
	/// and title as text; list order follows the file, not the ids.
	/// </summary>
	void String_Parsing(string txt)
	{
		StringInfo_GARNEREL.StringInfoData.Clear();
		
		XmlDocument xmlDocument = new XmlDocument();
		
		xmlDocument.XmlResolver = null;
		
		xmlDocument.LoadXml(txt);
		
		XmlNodeList nodeList = xmlDocument.GetElementsByTagName("no");
		
		StringInfo_GARNEREL.StringInfo stringData;
		
		XmlAttributeCollection attCol;
		
		XmlNode node;
		
		string str = " ";
		
		for(int i=0; i< nodeList.Count;++i)
		{
			
			stringData = new StringInfo_GARNEREL.StringInfo();
			
			attCol = nodeList[i].Attributes;
			
			stringData.id = System.Convert.ToInt32(attCol[0].InnerText);
			
			for(int j=0;j<nodeList[i].ChildNodes.Count;++j)
			{
				node = nodeList[i].ChildNodes[j];
				
				str = node.Name.ToLower();
				
				if(str == "cate")
				{
					stringData.Cate = node.InnerText;		
				}
				
				else if(str == "title")
				{
					
					stringData.Title = node.InnerText;			
				}
				
				
			}
			
			StringInfo_GARNEREL.StringInfoData.Add(stringData);
		
		}
	}
	
	
	/// <summary>
	/// Fills Item_Info.ItemData from index elements with integer ids; the local named character
	/// holds an Item.
	/// </summary>
	void Shop_List_Parsing(string txt)
	{
		Item_Info.ItemData.Clear();
		
		XmlDocument xmlDocument = new XmlDocument();
		
		xmlDocument.XmlResolver = null;
		
		xmlDocument.LoadXml(txt);
		
		XmlNodeList nodeList = xmlDocument.GetElementsByTagName("index");
		
		Item_Info.Item character;
		
		XmlAttributeCollection attCol;
		
		XmlNode node;
		
		string str = " ";
		
		for(int i=0; i< nodeList.Count;++i)
		{
			
			character = new Item_Info.Item();
			
			attCol = nodeList[i].Attributes;
			
			character.Idx = System.Convert.ToInt32(attCol[0].InnerText);
			
			for(int j=0;j<nodeList[i].ChildNodes.Count;++j)
			{
				node = nodeList[i].ChildNodes[j];
				
				str = node.Name.ToLower();
				
				if(str == "name")
				{
					character.Name = node.InnerText;		
				}
				
				else if(str == "ui")
				{
					
					character.Ui = node.InnerText;			
				}
				
				else if(str == "pay")
				{
					character.Pay = System.Convert.ToInt32(node.InnerText);		
				}
				
				else if(str == "descript")
				{
					character.Descript = node.InnerText;		
				}
			
			}
			
			Item_Info.ItemData.Add(character);		
		
		}
		
	}
	
	
	/// <summary>
	/// Same pattern for Gun_Info with an integer id; type, damage, fire and pay must be integer
	/// text, while effect and ui stay strings.
	/// </summary>
	void Gun_List_Parsing(string txt)
	{
		Gun_Info.GunData.Clear();
		
		XmlDocument xmlDocument = new XmlDocument();
		
		xmlDocument.XmlResolver = null;
		
		xmlDocument.LoadXml(txt);
		
		XmlNodeList nodeList = xmlDocument.GetElementsByTagName("index");
		
		Gun_Info.Gun gun;
		
		XmlAttributeCollection attCol;
		
		XmlNode node;
		
		string str = " ";
		
		for(int i=0; i< nodeList.Count;++i)
		{
			
			gun = new Gun_Info.Gun();
			
			attCol = nodeList[i].Attributes;
			
			gun.id = System.Convert.ToInt32(attCol[0].InnerText);
			
			for(int j=0;j<nodeList[i].ChildNodes.Count;++j)
			{
				node = nodeList[i].ChildNodes[j];
				
				str = node.Name.ToLower();
				
				if(str == "name")
				{
					gun.Name = node.InnerText;		
				}
				
				else if(str == "type")
				{
					
					gun.Type = System.Convert.ToInt32(node.InnerText);			
				}
				
				else if(str == "damage")
				{
					gun.Damage = System.Convert.ToInt32(node.InnerText);		
				}
				
				else if(str == "fire")
				{
					gun.Fire = System.Convert.ToInt32(node.InnerText);		
				}
				
				else if(str == "effect")
				{
					gun.Effect = node.InnerText;			
				}
				
				else if(str == "ui")
				{
					
					gun.Ui = node.InnerText;			
				}
				
				else if(str == "pay")
				{
					
					gun.Pay = System.Convert.ToInt32(node.InnerText);			
				}
				
				else if(str == "descript")
				{
					
					gun.Descript = node.InnerText;			
				}
				
				
			}
			
			Gun_Info.GunData.Add(gun);		
		
		}
		
	}
	
	
	
}
