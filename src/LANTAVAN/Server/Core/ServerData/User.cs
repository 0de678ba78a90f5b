/*
 * Server form of the user, stored in Parse's built-in user class, with four child objects for game
 * state, wallet, support and messages. The copy constructor always builds fresh children from the
 * local user. Populate instead updates existing children in place and creates only the missing
 * ones, while Translate copies just the four scalar fields and leaves the children alone.
 * IsChanged is a plain flag that callers set and clear through NewChanges and AcceptChanges;
 * nothing here sets it automatically.
 */
namespace LANTAVAN.Server.Core.ServerData
{
    using System;
    using LocalData;
    using Parse;

    [ParseClassName("_User")]
    public class User : ParseUser, IObject, IUser
    {
        public User()
        {
        }

        public User(LocalData.User localUser)
        {
            Username = localUser.Username;
            SocialNetworkId = localUser.SocialNetworkId;
            LastSession = localUser.LastSession;
            ModifiedAt = localUser.ModifiedAt;
            GameState = new GameState(localUser.GameState);
            Wallet = new Wallet(localUser.Wallet);
            Support = new Support(localUser.Support);
            Messages = new Messages(localUser.Messages);
        }

        [ParseFieldName("socialNetworkId")]
        public string SocialNetworkId
        {
            get { return GetProperty<string>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("lastSession")]
        public DateTime LastSession
        {
            get { return GetProperty<DateTime>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("modifiedAt")]
        public DateTime ModifiedAt
        {
            get { return GetProperty<DateTime>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("gameState")]
        public GameState GameState
        {
            get { return GetProperty<GameState>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("wallet")]
        public Wallet Wallet
        {
            get { return GetProperty<Wallet>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("support")]
        public Support Support
        {
            get { return GetProperty<Support>(); }
            set { SetProperty(value); }
        }

        [ParseFieldName("messages")]
        public Messages Messages
        {
            get { return GetProperty<Messages>(); }
            set { SetProperty(value); }
        }

        public bool IsChanged { get; set; }
        public void AcceptChanges() { IsChanged = false; }
        public void NewChanges() { IsChanged = true; }
        /// <summary>
        /// True only when all four child objects are set; Translate alone never sets them.
        /// </summary>
        public bool IsValid() { return GameState != null && Wallet != null && Support != null && Messages != null; }

        public void Translate(LocalData.User localUser)
        {
            Username = localUser.Username;
            SocialNetworkId = localUser.SocialNetworkId;
            LastSession = localUser.LastSession;
            ModifiedAt = localUser.ModifiedAt;
        }

        public void Populate(LocalData.User localUser)
        {
            Username = localUser.Username;
            SocialNetworkId = localUser.SocialNetworkId;
            LastSession = localUser.LastSession;
            ModifiedAt = localUser.ModifiedAt;
            if (GameState != null) GameState.Populate(localUser.GameState);
            else GameState = new GameState(localUser.GameState);
            if (Wallet != null) Wallet.Populate(localUser.Wallet);
            else Wallet = new Wallet(localUser.Wallet);
            if (Support != null) Support.Populate(localUser.Support);
            else Support = new Support(localUser.Support);
            // Unlike the other children, an existing Messages object is left unchanged; only a
            // missing one is built from the local messages.
            if (Messages == null) Messages = new Messages(localUser.Messages);
        }

        // IUser interfaces:
        string IUser.Username
        {
            // These explicit interface members route IUser and IObject through the ParseUser
            // properties. User already derives from ParseUser, so it cannot also inherit
            // ServerObject's IObject members.
            get { return base.Username; }
            set { base.Username = value; }
        }

        // IObject interfaces:
        string IObject.ObjectId
        {
            get { return ObjectId; }
            set { ObjectId = value; }
        }

        DateTime? IObject.CreatedAt { get { return CreatedAt; } }
        DateTime? IObject.UpdatedAt { get { return UpdatedAt; } }
    }
}
