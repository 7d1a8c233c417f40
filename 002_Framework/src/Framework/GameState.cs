/*
 * Connection-level game states, from None at zero through login, game, reconnect, establish and
 * kick.
 */
namespace Framework
{
    public enum GameState
    {
        None = 0,
        Connect_Login,
        Connect_Game,
        Reconnect,
        Establish,
        KickOffline,
    }
}
