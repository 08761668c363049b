/*
 * Plain record of input values held as public fields with no behaviour; every numeric field starts
 * at zero until it is assigned.
 */
using System;
using System.Xml.Serialization;


namespace BelraNex {
	[Serializable]
	public class CS_XDesign_Input {

		public int i_Flags;
		/// <summary>
		/// The strings start as empty text, so a new object holds no null strings.
		/// </summary>
		public string i_RPath = "";
		public string i_Typ = "";
		public string i_Ref = "";
		public int i_Serie;
		public int i_CC;
		public double i_T0;
		public double i_TC;
		public double i_TS;
		public double i_TL;
		public int i_TM;
		public double i_TLC;
		public int i_TOC;
		public double i_TOL;
		public double i_TN;
		public float i_FC;
		public int i_NET;
		public int i_OV;
		public int i_OP;
		public float i_CR;
	}
	
}
