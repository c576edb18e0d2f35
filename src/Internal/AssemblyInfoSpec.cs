/*
 * Names six kinds of assembly information, from company name to version.
 */
namespace Cmd.Internal
{
    internal enum AssemblyInfoSpec
    {
        CompanyName,
        CopyrightHolder,
        Description,
        ProductName,
        Title,
        Version
    }
}
