/*
 * Holds mail entries in one static list, shared by the mail list, item and count scripts.
 */
using UnityEngine;
using System.Collections.Generic;

public class MailInfo : MonoBehaviour {
    public static List<Mails> MailData = new List<Mails>();
    public class Mails
    {
        public string Idx;
        public int Coin;
        public int itemCode;
        public string Des;
        public int _Time;
    }

}
