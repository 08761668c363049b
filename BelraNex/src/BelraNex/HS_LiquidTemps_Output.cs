/*
 * Plain record of output values: an int result plus five double fields, all zero at first.
 */
using System;
using System.Xml.Serialization;


namespace BelraNex {
	[Serializable]
	public class HS_LiquidTemps_Output {
	
		public int result;
		public double o_TCbub;
		public double o_TUmin;
		public double o_TUopt;
		public double o_TUmax;
		public double o_TEmin;
	}
	
}
