/*
 * Declares an interface whose implementers supply parameterless Hook, Unhook and RefreshData
 * methods.
 */
namespace WinSoftware
{
    interface IUIControl
    {
        void Hook();
        void Unhook();
        void RefreshData();
    }
}
