using System;

namespace BelraNex
{
    /// <summary>
    /// Input of the Gustav Lorentzen CO2 system design: the booster data, calculated with the GL architecture.
    /// </summary>
    [Serializable]
    public class CO2CALC_GustavLorentzen_Input : CO2CALC_CO2BoosterDesign_Input
    {
    }
}
