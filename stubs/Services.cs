// Stand-ins for the game's online services: server, store, sign-in, analytics, leaderboards, sharing, cross-promotion.
using System;
using System.Collections.Generic;

namespace Services
{
    /// <summary>The game's server: keeps the gifts, rejections and promo codes sent, and which friends sent keys.</summary>
    public static class GameServer
    {
        public static readonly List<string> promoCodes = new List<string>();
        public static readonly List<(string from, string to, string kind)> gifts = new List<(string, string, string)>();
        public static readonly List<(string uid, string itemId)> rejections = new List<(string, string)>();
        public static readonly List<string> keySenders = new List<string>();

        public static void SendPromoCode(string uid, string code) => promoCodes.Add(code);
        public static void SendGift(string from, string to, string kind) => gifts.Add((from, to, kind));
        public static void Reject(string uid, string itemId) => rejections.Add((uid, itemId));
    }

    /// <summary>The app store: answers unpaid unless a test sets paying.</summary>
    public static class Store
    {
        public static bool paying;
        public static readonly List<string> asked = new List<string>();

        public static void Buy(string productId, Action<bool> onResult)
        {
            asked.Add(productId);
            onResult(paying);
        }
    }

    /// <summary>Sign-in with a partner network, and that network's friends (uid to name).</summary>
    public static class SignIn
    {
        public static string uid;
        public static readonly Dictionary<string, string> friends = new Dictionary<string, string>();

        public static void Login(string partner, string deviceId) => uid = partner + ":" + deviceId;
    }

    public static class Analytics
    {
        public static readonly List<string> events = new List<string>();
        public static void Send(string category, string action, string label, long value) => events.Add(category + "/" + action + "/" + label + "/" + value);
    }

    public static class Leaderboards
    {
        public static readonly List<string> shown = new List<string>();
        public static void Show(string leaderboardId) => shown.Add(leaderboardId);
    }

    public static class Sharing
    {
        public static readonly List<string> shared = new List<string>();
        public static void Share(string text) => shared.Add(text);
    }

    public static class CrossPromotion
    {
        public static int offerChecks;
        public static void CheckOffers() => offerChecks++;
    }
}
