/*
 * Stands in for the games sign-in service (leaderboards and achievements). The player is signed in;
 * reported scores and achievement progress are recorded here and shown from that record.
 */
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayGamesHandler : MonoBehaviour
{
    public static GooglePlayGamesHandler Instance;

    public bool isSignIn = true;

    /// <summary>Every reported score, in order: leaderboard id and score.</summary>
    public readonly List<KeyValuePair<string, long>> ReportedScores = new List<KeyValuePair<string, long>>();

    /// <summary>Highest progress reported per achievement id.</summary>
    public readonly Dictionary<string, double> AchievementProgress = new Dictionary<string, double>();

    void Awake()
    {
        Instance = this;
    }

    public void ReportScore(string leaderboardId, long score)
    {
        ReportedScores.Add(new KeyValuePair<string, long>(leaderboardId, score));
        Debug.Log("Games service: score " + score + " reported to " + leaderboardId);
    }

    public void ReportProgress(string achievementId, double progress)
    {
        double old;
        if (!AchievementProgress.TryGetValue(achievementId, out old) || progress > old)
            AchievementProgress[achievementId] = progress;
        Debug.Log("Games service: achievement " + achievementId + " at " + progress + "%");
    }

    public void ShowLeaderboard()
    {
        Dictionary<string, long> best = new Dictionary<string, long>();
        foreach (KeyValuePair<string, long> s in ReportedScores)
            if (!best.ContainsKey(s.Key) || s.Value > best[s.Key])
                best[s.Key] = s.Value;
        List<string> rows = new List<string>();
        foreach (KeyValuePair<string, long> b in best)
            rows.Add(b.Key + " best " + b.Value);
        Debug.Log("Games service: leaderboard: " + (rows.Count == 0 ? "no scores" : string.Join(", ", rows)));
    }

    public void ShowAchievements()
    {
        List<string> rows = new List<string>();
        foreach (KeyValuePair<string, double> a in AchievementProgress)
            rows.Add(a.Key + " " + a.Value + "%");
        Debug.Log("Games service: achievements: " + (rows.Count == 0 ? "none" : string.Join(", ", rows)));
    }
}
