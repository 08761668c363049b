/*
 * Plain record of input values held as public fields. Compared with CS_XDesign_Input, it lacks
 * i_Serie and i_NET, and it adds i_WC, i_Net, i_FI, i_FCF, i_FCV, i_FCOF and i_FCMV.
 */
using System;
using System.Xml.Serialization;


namespace BelraNex {
	[Serializable]
	public class HS_XDesign_Input {

		public int i_Flags;
		/// <summary>
		/// The empty-string defaults keep these strings non-null on a new object.
		/// </summary>
		public string i_RPath = "";
		public string i_Typ = "";
		public string i_Ref = "";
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
		public float i_WC;
		public int i_Net;
		public int i_OV;
		public int i_FI;
		public double i_FCF;
		public int i_FCV;
		public int i_FCOF;
		public int i_FCMV;
		public int i_OP;
		public float i_CR;
	}
	
}
