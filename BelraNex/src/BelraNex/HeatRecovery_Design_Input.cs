/*
 * Holds a HeatRecovery_Design request and serializes it to a binary stream: ToData writes the six
 * scalar fields in declaration order, then passes i_Array to DataIO.Write with a callback that
 * lets each HeatRecovery_Design_HX write its five doubles. The reading side has to take the bytes
 * in exactly this order.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class HeatRecovery_Design_Input
    {
        public int i_Flags;
        public int i_NoHX;
        public double i_RefrInTemperature;
        public double i_RefrMassflow;
        public double i_RefrPressure;
        public double i_TotalCapacity;
        /// <summary>
        /// i_NoHX is written as its own int; ToData does not derive it from this array's length.
        /// </summary>
        public HeatRecovery_Design_HX[] i_Array = DataIO.NewArray<HeatRecovery_Design_HX>(3);

        public void ToData(BinaryWriter w)
        {
            // BinaryWriter picks the overload by field type, so ints go out as 4 bytes and doubles
            // as 8, little-endian.
            w.Write(i_Flags);
            w.Write(i_NoHX);
            w.Write(i_RefrInTemperature);
            w.Write(i_RefrMassflow);
            w.Write(i_RefrPressure);
            w.Write(i_TotalCapacity);
            DataIO.Write(w, i_Array, e => e.ToData(w));
        }
    }

    [Serializable]
    public class HeatRecovery_Design_HX
    {
        public double i_Capacity;
        public double i_FluidInTemperature;
        public double i_FluidOutTemperature;
        public double i_FluidSpecHeatCapacity;
        public double i_MinPinchPoint;

        /// <summary>
        /// Each HX entry adds five 8-byte doubles, 40 bytes, in this fixed order.
        /// </summary>
        public void ToData(BinaryWriter w)
        {
            w.Write(i_Capacity);
            w.Write(i_FluidInTemperature);
            w.Write(i_FluidOutTemperature);
            w.Write(i_FluidSpecHeatCapacity);
            w.Write(i_MinPinchPoint);
        }
    }
}
