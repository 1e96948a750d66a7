namespace GooglePlayGames.BasicApi.Multiplayer
{
    using GooglePlayGames.BasicApi.Multiplayer;
    using UnityEngine;

    /// <summary>
    /// Match delegate. This is called when a match is found.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
