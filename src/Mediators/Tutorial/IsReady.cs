/*
 * Checks whether a tutorial step may run now.
 */
namespace Mediators.Tutorial
{
	public delegate bool IsReady();
}
