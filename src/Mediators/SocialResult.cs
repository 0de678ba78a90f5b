/*
 * Carries only whether a social or server request succeeded.
 */
namespace Mediators
{
    public class SocialResult
    {
        public bool Succeeded;
    }
}
