// Stand-in for the online sign-in and leaderboard service's plug-in, which can't be had here. It
// sits on the scenes' id_plugin object, signs in at once as a local name and keeps each user's best
// score in memory for the run; nothing leaves this machine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class id_plugin : MonoBehaviour
{
    // The name that a sign-in takes, set by whoever starts the game.
    public static string user = "player";
    public static string signed_in;
    public static readonly Dictionary<string, int> best_scores = new Dictionary<string, int>();

    public void LoginRegisterExampleCode()
    {
        signed_in = user;
        Tell("was_login", 1);
        Tell("user_name", signed_in);
        Tell("set_username", signed_in);
    }

    public void PostScoreExampleCode(int score)
    {
        if (signed_in == null) return;
        best_scores[signed_in] = Math.Max(score, best_scores.TryGetValue(signed_in, out int old) ? old : 0);
        Tell("was_submit");
    }

    public void LeaderboardExampleCode()
    {
        print("leaderboard:");
        int rank = 0;
        foreach (var entry in best_scores.OrderByDescending(e => e.Value))
            print($"{++rank}. {entry.Key} {entry.Value}");
    }

    // To every scene object that has the receiver.
    static void Tell(string method, params object[] args)
    {
        foreach (GameObject o in Engine.objects.ToArray()) o.Send(method, args);
    }
}
