/*
 * Local player record bundling game state, wallet, support and messages, each created empty so a
 * new User has no null parts.
 */
namespace LANTAVAN.Server.Core.LocalData
{
    using System;

    public class User
    {
        public string Username;
        public string SocialNetworkId;
        public DateTime LastSession;
        public DateTime ModifiedAt;
        public GameState GameState = new GameState();
        public Wallet Wallet = new Wallet();
        public Support Support = new Support();
        public Messages Messages = new Messages();
    }
}
