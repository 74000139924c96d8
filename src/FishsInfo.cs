/*
 * Static fish tables shared by all fish: the Fish record holds a species' stats and its per-stage
 * mission counters, and FishDic maps the index string to that record for FishManager's lookups.
 */
using UnityEngine;
using System.Collections.Generic;

public class FishsInfo : MonoBehaviour {

    public static List<Fish> FishData = new List<Fish>();
    public static Dictionary<string, Fish> FishDic = new Dictionary<string, Fish>();

    public class Fish
    {
        public string idx;
        public string name;
        public int hp;
        public int speed;
        public int shot_coin;
        public int final_coin;
        public string mesh;
        public string ui;
        public int weight;
        public int bounce_rate;
        public int evade_rate;
        public string descript;
        public int FishingCount;
        public int ShotCount;
        public int DrillCount;
    }
}
