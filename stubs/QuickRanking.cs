// Stand-in for the online ranking client (QuickRanking): its server can't be had here, so the entries
// are kept in a list and each is printed on one line.
using System.Collections.Generic;
using UnityEngine;

public class QuickRanking
{
    public struct Entry
    {
        public string Name;
        public int Score;
        public int SlashCount;
        public int Level;
    }

    public static QuickRanking Instance { get; } = new QuickRanking();

    public readonly List<Entry> Entries = new List<Entry>();

    public void SaveRanking(string name, int score, int slashCount, int level, System.Action callback)
    {
        Entries.Add(new Entry { Name = name, Score = score, SlashCount = slashCount, Level = level });
        Debug.Log("Ranking: " + name + " " + score + " (" + slashCount + " Slash, Lv" + level + ")");
        callback?.Invoke();
    }
}
