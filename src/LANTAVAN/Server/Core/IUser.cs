/*
 * Contract for anything carrying a settable username.
 */
namespace LANTAVAN.Server.Core
{
    public interface IUser
    {
        string Username { get; set; }
    }
}
