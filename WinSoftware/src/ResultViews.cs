/*
 * Defines two enumerations whose members take implicit values counting from zero in declared
 * order.
 */
namespace WinSoftware
{
    public enum ResultLinkFunction
    {
        Open,
        Close
    }

    public enum TabUpdateMode
    {
        Normal,
        ForceIfVisible,
        ForceAlways
    }
}
