// Stand-in for the Infragistics controls: Infragistics.Shared. The program imports the namespace
// but uses none of its types, so it holds one placeholder.
namespace Infragistics.Shared
{
    /// <summary>Keeps the namespace in the assembly.</summary>
    public static class SharedNamespace
    {
    }
}
