namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;
    using UnityEngine;

    /// <summary>
    /// Invitation received delegate. Received when an invitation is received. The shouldAutoAccept
    /// parameter indicates whether Google recommends auto-accepting this invitation (for example, when
    /// you received this invite as a result of the player tapping a push notification or `Show
    /// Invitations' menu item.)
    /// </summary>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);
}
