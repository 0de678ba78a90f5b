/*
 * Builds the friend list in two steps: it gets the friend ids from the social network, then asks
 * the game server for those users and turns them into SocialPlayers with their scores.
 */
using System;
using System.Collections.Generic;
using Facebook;
using LANTAVAN.Server;
using LANTAVAN.Server.Core.ServerData;
using SocialModule;
using UnityEngine;

namespace Mediators
{
    /// <summary>
    /// The player's friends: their ids from the social network, their progress from the game server.
    /// </summary>
    public static class FriendMediator
    {
        public static void RetrieveFriendData(Action<SocialResult, List<SocialPlayer>> callback)
        {
            // Not being logged in, and every failure below, calls back with an unsucceeded result
            // and a null list, so callers must check Succeeded before using the list.
            if (!SocialMediator.LoggedInToFb())
            {
                callback(new SocialResult(), null);
                return;
            }

            FB.GetFriends((succeeded, ids) =>
            {
                if (!succeeded)
                {
                    callback(new SocialResult(), null);
                    return;
                }

                ApiAssistant.FetchFriends("socialNetworkId", ids, result =>
                {
                    if (!result.isSuccessful || result.payload == null)
                    {
                        callback(new SocialResult(), null);
                        return;
                    }

                    List<SocialPlayer> friends = new List<SocialPlayer>();
                    foreach (User user in result.payload)
                    {
                        // A user with no game state gets an empty score list, so no friend built
                        // here has null Scores.
                        friends.Add(new SocialPlayer
                        {
                            User = new SocialUser { Id = user.SocialNetworkId, Name = user.Username },
                            Data = new SocialPlayerData { Scores = user.GameState != null ? user.GameState.Scores : new List<int>() }
                        });
                    }

                    callback(new SocialResult { Succeeded = true }, friends);
                });
            });
        }

        public static void RetrieveProfilePicture(SocialUser user, Action<SocialResult, Texture2D> callback)
        {
            // The network's success flag becomes Succeeded, and the texture is passed on as it
            // came.
            FB.GetPicture(user.Id, (succeeded, texture) => callback(new SocialResult { Succeeded = succeeded }, texture));
        }
    }
}
