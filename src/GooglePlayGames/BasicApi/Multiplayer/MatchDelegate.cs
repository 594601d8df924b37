using System;

namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Delegate you specify to SetMatchStarted to be called whenever a match
    /// is accepted from an invitation (either while the game app is running, or
    /// global from the "Notifications" area of the Google+ app).
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
