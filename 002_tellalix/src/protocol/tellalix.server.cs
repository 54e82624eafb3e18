// WMC.cs imports tellalix.server and uses nothing from it; the namespace is declared so the import
// resolves.
namespace tellalix.server
{
}
