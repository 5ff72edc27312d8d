// Stand-in for the maker's licensing library, which no package registry serves. It holds only
// the member that this project reads: the company name that Collabo's Constants keeps.
namespace ObtaVio.Licensing
{
    /// <summary>
    /// Company names known to the licensing library.
    /// </summary>
    public static class CompanyNames
    {
        public const string ObtaVio = "ObtaVio";
    }
}
