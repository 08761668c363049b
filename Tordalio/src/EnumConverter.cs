/*
 * FromInt boxes the int and unboxes it as T, which succeeds only when T is int or an int-backed
 * enum.
 */
using System;

namespace Tordalio
{
    public class EnumConverter<T>
    {
        public static T FromInt(int n)
        {
            return (T)((object)n);
        }

        public static void Validate(int n, Type en)
        {
        }
    }
}
