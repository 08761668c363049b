/*
 * Plain record of input values held as public fields; the strings start empty and the numbers
 * start at zero.
 */
using System;
using System.Xml.Serialization;


namespace BelraNex {
	[Serializable]
	public class HS_LiquidTemps_Input {

		public int i_Flags;
		public string i_RPath = "";
		public string i_Typ = "";
		public string i_Ref = "";
		public int i_CC;
		public double i_T0;
		public double i_TC;
		public double i_TS;
		public int i_Net;
	}
	
}
