/*
 * Runs design calculations end to end through the engine set in the constructor, and checks that
 * the results move in the right direction with the operating point. The screw design reads its
 * result from Outputs1 and the LH design from rows in o_Data. Invoke returns 0 on success and
 * negative codes for an unknown type or for a point outside the limits.
 */
using Tordalio;
using Xunit;

namespace Tests
{
    /// <summary>The 003 engine wrappers as the calculations call them, through GalriRio and the engine stand-in (bin/libGalriRio.so).</summary>
    public class EngineTests
    {
        public EngineTests()
        {
            // TordalioDLL is static, so each test sets it before any calculation runs; the
            // assembly attribute in DataTests keeps tests from running in parallel.
            TordalioFunction.TordalioDLL = new GalriRio.GalriRio();
        }

        private static HS_Design Screw(string type, double t0, double tc)
        {
            var input = new CalculationInput { Flags_PreselCapa = false, ComprType = type, Refrigerant = enRef.R134a, Temp0 = t0, TempCond = tc };
            var hs = new HS_Design(input, new GlobalOptions());
            // Invoke must return 0 before Outputs1 is read, so a failed design stops the test here
            // instead of feeding its output into the comparisons.
            Assert.Equal(0, hs.Invoke());
            return hs;
        }

        [Fact]
        public void StructEntryPointFollowsTheOperatingPoint()
        {
            HSDesignOutput basePoint = Screw("HSK7451-60", -10, 40).Outputs1;
            HSDesignOutput warmerSuction = Screw("HSK7451-60", -5, 40).Outputs1;
            HSDesignOutput warmerCondenser = Screw("HSK7451-60", -10, 50).Outputs1;

            Assert.Equal("HSK7451-60", basePoint.Output_T);
            Assert.True(basePoint.Output_Q > 0 && basePoint.Output_P > 0 && basePoint.Output_M > 0);
            // Raising suction from -10 to -5 °C must raise capacity; raising condensing from 40 to
            // 50 °C must lower capacity and raise power.
            Assert.True(warmerSuction.Output_Q > basePoint.Output_Q);
            Assert.True(warmerCondenser.Output_Q < basePoint.Output_Q);
            Assert.True(warmerCondenser.Output_P > basePoint.Output_P);
        }

        [Fact]
        public void ByteStreamEntryPointFollowsTheAmbientTemperature()
        {
            double CondensingTemperature(double ambient)
            {
                var input = new CalculationInput { ComprType = "LH64E/2KES-05Y", Refrigerant = enRef.R404A, Temp0 = -10, TempAmbient = ambient };
                var lh = new LH_Design(input, new GlobalOptions());
                Assert.Equal(0, lh.Invoke());
                Assert.NotEmpty(lh.Output.o_Data);
                return lh.Output.o_Data[0].o_TC;
            }

            // A warmer ambient of 32 °C against 20 °C must give a higher condensing temperature in
            // the first output row.
            Assert.True(CondensingTemperature(32) > CondensingTemperature(20));
        }

        [Fact]
        public void UnknownTypeAndPointOutsideTheLimitsGiveErrorCodes()
        {
            var unknown = new HS_Design(new CalculationInput { Flags_PreselCapa = false, ComprType = "NOSUCHTYPE", Refrigerant = enRef.R134a, Temp0 = -10, TempCond = 40 }, new GlobalOptions());
            // The code is both returned by Invoke and kept in Error; on the next case, -103 comes
            // from a suction temperature of -40 °C with a type that designs fine at -10.
            Assert.Equal(-101, unknown.Invoke());
            Assert.Equal(-101, unknown.Error);

            var outside = new HS_Design(new CalculationInput { Flags_PreselCapa = false, ComprType = "HSK7451-60", Refrigerant = enRef.R134a, Temp0 = -40, TempCond = 40 }, new GlobalOptions());
            Assert.Equal(-103, outside.Invoke());
        }
    }
}
