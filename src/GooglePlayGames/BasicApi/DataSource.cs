namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Indicates whether or not to retrieve data from the server. You should always use ReadCacheOrNetwork
    /// unless you need the very latest data from the server.
    /// </summary>
    public enum DataSource
    {
        /// Read the result from the cache, or from the network if no cached copy is found
        ReadCacheOrNetwork,

        /// Always retrieve data over the network
        ReadNetworkOnly
    }
}
