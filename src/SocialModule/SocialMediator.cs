/*
 * Reports whether the Facebook SDK has a logged-in user.
 */
using Facebook;

namespace SocialModule
{
    public static class SocialMediator
    {
        public static bool LoggedInToFb()
        {
            return FB.IsLoggedIn;
        }
    }
}
