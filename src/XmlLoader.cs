using UnityEngine;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// Loads the mission and fish tables, by the rules of XML_Parser_GARNEREL: the list is cleared
/// first, the first attribute of each "index" element is its key, child tags match
/// case-insensitively and a missing child keeps the field's default.
/// </summary>
public class XmlLoader
{
	XmlNodeList Load(string filePath)
	{
		TextAsset textAsset = (TextAsset)Resources.Load(filePath, typeof(TextAsset));

		XmlDocument xmlDocument = new XmlDocument();

		xmlDocument.XmlResolver = null;

		xmlDocument.LoadXml(textAsset.text);

		return xmlDocument.GetElementsByTagName("index");
	}

	/// <summary>
	/// Missions, one a stage in stage order; target holds the target fish, separated by commas.
	/// </summary>
	public void MissionLoad(string filePath)
	{
		StageInfo.MissionData.Clear();

		XmlNodeList nodeList = Load(filePath);

		for (int i = 0; i < nodeList.Count; ++i)
		{
			StageInfo.Mission mission = new StageInfo.Mission();

			foreach (XmlNode node in nodeList[i].ChildNodes)
			{
				string str = node.Name.ToLower();

				if (str == "level")
				{
					mission.level = node.InnerText;
				}
				else if (str == "name")
				{
					mission.name = node.InnerText;
				}
				else if (str == "descript")
				{
					mission.descript = node.InnerText;
				}
				else if (str == "type")
				{
					mission.type = System.Convert.ToInt32(node.InnerText);
				}
				else if (str == "target")
				{
					mission.target = node.InnerText.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
				}
			}

			StageInfo.MissionData.Add(mission);
		}
	}

	/// <summary>
	/// Fish, by their index; the fish book gets one entry a fish and keeps the catches it had.
	/// </summary>
	public void FishLoad(string filePath)
	{
		FishsInfo.FishData.Clear();
		FishsInfo.FishDic.Clear();
		List<Book_Info.Book> book = new List<Book_Info.Book>();

		XmlNodeList nodeList = Load(filePath);

		for (int i = 0; i < nodeList.Count; ++i)
		{
			FishsInfo.Fish fish = new FishsInfo.Fish();

			fish.idx = nodeList[i].Attributes[0].InnerText;

			foreach (XmlNode node in nodeList[i].ChildNodes)
			{
				string str = node.Name.ToLower();

				if (str == "name")
				{
					fish.name = node.InnerText;
				}
				else if (str == "hp")
				{
					fish.hp = System.Convert.ToInt32(node.InnerText);
				}
				else if (str == "speed")
				{
					fish.speed = System.Convert.ToInt32(node.InnerText);
				}
				else if (str == "shot_coin")
				{
					fish.shot_coin = System.Convert.ToInt32(node.InnerText);
				}
				else if (str == "final_coin")
				{
					fish.final_coin = System.Convert.ToInt32(node.InnerText);
				}
				else if (str == "mesh")
				{
					fish.mesh = node.InnerText;
				}
				else if (str == "ui")
				{
					fish.ui = node.InnerText;
				}
				else if (str == "weight")
				{
					fish.weight = System.Convert.ToInt32(node.InnerText);
				}
				else if (str == "bounce_rate")
				{
					fish.bounce_rate = System.Convert.ToInt32(node.InnerText);
				}
				else if (str == "evade_rate")
				{
					fish.evade_rate = System.Convert.ToInt32(node.InnerText);
				}
				else if (str == "descript")
				{
					fish.descript = node.InnerText;
				}
			}

			FishsInfo.FishData.Add(fish);
			FishsInfo.FishDic[fish.idx] = fish;

			Book_Info.Book entry = new Book_Info.Book();
			entry.Idx = System.Convert.ToInt32(fish.idx);
			Book_Info.Book old = Book_Info.BookData1.Find(item => item.Idx == entry.Idx);
			entry.Catch = old != null ? old.Catch : 0;
			book.Add(entry);
		}

		Book_Info.BookData1.Clear();
		Book_Info.BookData1.AddRange(book);
	}
}
