/*
 * Keeps one shared static list of Character records, each with an id string, text fields, damage,
 * pay, buy type and UI name.
 */
using UnityEngine;
using System.Collections.Generic;

public class Character_Info : MonoBehaviour {
    public static List<Character> CharacterData = new List<Character>();
    public class Character
    {
        public string Idx;
        public string Name = " ";
        public string Effect1 = " ";
        public string Effect2 = " ";
        public int Damage;
        public int Pay;
        public int BuyType;
        public string Ui = string.Empty;
        public string Descript = " ";
        public string Descript2 = " ";
       
    }
}
