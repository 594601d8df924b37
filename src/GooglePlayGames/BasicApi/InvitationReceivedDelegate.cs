using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// A delegate callback called when the user accepts an invitation from
    /// within the game.
    /// </summary>
    /// <param name="invitation">The accepted invitation.</param>
    /// <param name="shouldAutoAccept">If set to <c>true</c> indicates that the game
    /// should automatically proceed to the waiting room, without prompting the user.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
