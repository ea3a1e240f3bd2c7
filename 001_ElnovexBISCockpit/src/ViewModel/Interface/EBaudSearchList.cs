/*
 * Three states of a baud search: not_found, searching and found.
 */
namespace Elnovex.BISCockpit.ViewModel.Interface
{
    public enum EBaudSearchList
    {
        not_found,
        searching,
        found
    }
}
