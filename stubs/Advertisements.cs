// A plain stand-in for the Unity Ads service: it prints what the game asks of it; no ad is fetched.
using System;

namespace UnityEngine.Advertisements;

public static class Advertisement
{
    public static void Initialize(string gameId, bool testMode) =>
        Console.WriteLine($"ads: initialize {gameId}, test mode {testMode}");

    public static void Show(string placementId) => Console.WriteLine("ads: show " + placementId);
}
