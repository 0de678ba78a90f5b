namespace UnityQuery
{
    // TutorialData imports this namespace and takes nothing from it.
    internal static class NamespaceMarker
    {
    }
}
