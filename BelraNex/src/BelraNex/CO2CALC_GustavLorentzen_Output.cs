/*
 * Adds nothing, so it decodes exactly the booster design result stream.
 */
using System;

namespace BelraNex
{
    [Serializable]
    public class CO2CALC_GustavLorentzen_Output : CO2CALC_CO2BoosterDesign_Output
    {
    }
}
