namespace WinSoftware
{
    /// <summary>
    /// Pair of values stored in the Tag of a control or grid cell.
    /// </summary>
    public class GenericTag<T1, T2>
    {
        /// <summary>
        /// No equality is defined, so two tags compare by reference.
        /// </summary>
        public T1 arg0;
        public T2 arg1;

        public GenericTag(T1 a, T2 b)
        {
            arg0 = a;
            arg1 = b;
        }
    }
}
