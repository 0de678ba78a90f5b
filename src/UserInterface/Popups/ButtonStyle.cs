/*
 * The name of each style is also the template part that GenericPopup clones for a button.
 */
namespace UserInterface.Popups
{
    public enum ButtonStyle
    {
        Reject,
        Confirm,
    }
}
