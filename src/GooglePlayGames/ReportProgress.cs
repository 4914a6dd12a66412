namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Internal. Used by NativeSocialPlatform to report progress on an operation
    /// (such as incrementing an achievement).
    ///
    /// The result may be true if the action succeeded immediately and false if
    /// it will succeed or fail later (i.e. needs to be sent to the server).
    /// </summary>
    delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
