/*
 * Builds ten sample mails into the shared MailInfo.MailData list, reached through a lazily created
 * instance.
 */
using UnityEngine;

public class MailReLoad : MonoBehaviour {

	private static MailReLoad _instance;

	public static MailReLoad Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new MailReLoad();

			}
			return _instance;
		}
	}

	public void MailLoad()
	{
		// Each call appends another ten, so ids "0" to "9" repeat across calls.
		for(int i =0; i < 10; ++i)
		{
			MailInfo.Mails _Mail = new MailInfo.Mails();
			_Mail.Idx = i.ToString();
			_Mail.Coin = 500;
			_Mail.Des = i+"메일입니다";
			_Mail._Time = 60;
			MailInfo.MailData.Add(_Mail);
		}
		
		

	}

}
