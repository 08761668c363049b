/*
 * Rebuilds a HeatRecovery_Design result from a binary stream in the writer's order: two ints, then
 * HXResult entries through DataIO.ReadArray, each entry reading six doubles and two arrays of
 * ThPoint entries of four doubles apiece. A type or order slip anywhere shifts every later read.
 */
using System;
using System.IO;

namespace BelraNex
{
    [Serializable]
    public class HeatRecovery_Design_Output
    {
        public int result;
        public int o_Err2;
        /// <summary>
        /// Starts as an empty array rather than null, so code reading o_HXArray before FromData
        /// runs sees zero entries.
        /// </summary>
        public HeatRecovery_Design_HXResult[] o_HXArray = new HeatRecovery_Design_HXResult[0];

        public void FromData(BinaryReader r)
        {
            result = r.ReadInt32();
            o_Err2 = r.ReadInt32();
            o_HXArray = DataIO.ReadArray<HeatRecovery_Design_HXResult>(r, e => e.FromData(r));
        }
    }

    [Serializable]
    public class HeatRecovery_Design_HXResult
    {
        public double o_RefrOutTemperature;
        public double o_FluidMassflow;
        public double o_DeltaT1;
        public double o_DeltaT2;
        public double o_PinchPoint;
        public double o_LogDeltaT;
        public HeatRecovery_Design_ThPoint[] o_RefrThCurve = new HeatRecovery_Design_ThPoint[0];
        public HeatRecovery_Design_ThPoint[] o_FluidThCurve = new HeatRecovery_Design_ThPoint[0];

        public void FromData(BinaryReader r)
        {
            o_RefrOutTemperature = r.ReadDouble();
            o_FluidMassflow = r.ReadDouble();
            o_DeltaT1 = r.ReadDouble();
            o_DeltaT2 = r.ReadDouble();
            o_PinchPoint = r.ReadDouble();
            o_LogDeltaT = r.ReadDouble();
            // The refrigerant curve is read in full before the fluid curve; swapping these two
            // lines would put the fluid points into o_RefrThCurve.
            o_RefrThCurve = DataIO.ReadArray<HeatRecovery_Design_ThPoint>(r, e => e.FromData(r));
            o_FluidThCurve = DataIO.ReadArray<HeatRecovery_Design_ThPoint>(r, e => e.FromData(r));
        }
    }

    [Serializable]
    public class HeatRecovery_Design_ThPoint
    {
        public double o_H1;
        public double o_T1;
        public double o_H2;
        public double o_T2;

        /// <summary>
        /// Each point takes 32 bytes, four doubles in the order o_H1, o_T1, o_H2, o_T2.
        /// </summary>
        public void FromData(BinaryReader r)
        {
            o_H1 = r.ReadDouble();
            o_T1 = r.ReadDouble();
            o_H2 = r.ReadDouble();
            o_T2 = r.ReadDouble();
        }
    }
}
