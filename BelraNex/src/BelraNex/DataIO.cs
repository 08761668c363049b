/*
 * Shared by the records' ToData and FromData methods. Writers replace null strings, arrays and
 * elements with empty or default values, so a null array goes out as count 0 and comes back as an
 * empty array, never null. Readers allocate from whatever count they read.
 */
using System;
using System.IO;

namespace BelraNex
{
    /// <summary>
    /// Reads and writes the arrays of the byte streams exchanged with the engine: a 32-bit count, then the elements.
    /// </summary>
    internal static class DataIO
    {
        /// <summary>
        /// Fills each slot with a new instance so callers never see null elements; a count of 0
        /// gives an empty array, and a negative count throws OverflowException.
        /// </summary>
        public static T[] NewArray<T>(int count) where T : new()
        {
            var a = new T[count];
            for (int i = 0; i < count; i++)
                a[i] = new T();
            return a;
        }

        public static void Write(BinaryWriter w, string s)
        {
            w.Write(s ?? "");
        }

        public static void Write(BinaryWriter w, string[] a)
        {
            w.Write(a == null ? 0 : a.Length);
            if (a != null) foreach (var s in a) w.Write(s ?? "");
        }

        public static void Write(BinaryWriter w, double[] a)
        {
            w.Write(a == null ? 0 : a.Length);
            if (a != null) foreach (var v in a) w.Write(v);
        }

        public static void Write(BinaryWriter w, float[] a)
        {
            w.Write(a == null ? 0 : a.Length);
            if (a != null) foreach (var v in a) w.Write(v);
        }

        public static void Write(BinaryWriter w, bool[] a)
        {
            w.Write(a == null ? 0 : a.Length);
            if (a != null) foreach (var v in a) w.Write(v);
        }

        public static void Write<T>(BinaryWriter w, T[] a, Action<T> write) where T : new()
        {
            w.Write(a == null ? 0 : a.Length);
            // A null element is replaced by new T(), so the number of elements written always
            // equals the count already written.
            if (a != null) foreach (var e in a) write(e == null ? new T() : e);
        }

        public static string[] ReadStrings(BinaryReader r)
        {
            var a = new string[r.ReadInt32()];
            for (int i = 0; i < a.Length; i++) a[i] = r.ReadString();
            return a;
        }

        public static double[] ReadDoubles(BinaryReader r)
        {
            var a = new double[r.ReadInt32()];
            for (int i = 0; i < a.Length; i++) a[i] = r.ReadDouble();
            return a;
        }

        public static double[,] ReadDoubles2(BinaryReader r)
        {
            // C# evaluates the dimension arguments left to right, so the first int read is the row
            // count; values then follow row by row, e.g. counts 2 and 3 followed by six doubles
            // for [0,0] through [1,2].
            var a = new double[r.ReadInt32(), r.ReadInt32()];
            for (int i = 0; i < a.GetLength(0); i++)
                for (int j = 0; j < a.GetLength(1); j++) a[i, j] = r.ReadDouble();
            return a;
        }

        public static T[] ReadArray<T>(BinaryReader r, Action<T> read) where T : new()
        {
            // read fills each pre-built instance in place, so it must consume exactly one
            // element's fields from r.
            var a = NewArray<T>(r.ReadInt32());
            foreach (var e in a) read(e);
            return a;
        }

        public static T[,] ReadArray2<T>(BinaryReader r, Action<T> read) where T : new()
        {
            var a = new T[r.ReadInt32(), r.ReadInt32()];
            for (int i = 0; i < a.GetLength(0); i++)
                for (int j = 0; j < a.GetLength(1); j++)
                {
                    a[i, j] = new T();
                    read(a[i, j]);
                }
            return a;
        }
    }
}
