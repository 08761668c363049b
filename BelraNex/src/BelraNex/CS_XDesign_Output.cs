/*
 * Plain record of output values held as public fields with no logic; HS_XDesign_Output has the
 * same field names and types.
 */
using System;
using System.Xml.Serialization;


namespace BelraNex {
	[Serializable]
	public class CS_XDesign_Output {
	
		/// <summary>
		/// Starts at zero, as every numeric field here does, until it is assigned.
		/// </summary>
		public int result;
		public string o_T = "";
		public int o_SZ;
		public int o_OP;
		public double o_Q;
		public double o_QU;
		public double o_QN;
		public double o_QC;
		public double o_QH;
		public double o_P;
		public double o_I;
		public double o_COS;
		public double o_E;
		public double o_EN;
		public double o_VG;
		public double o_M;
		public double o_ME;
		public double o_QS;
		public double o_TE;
		public double o_PE;
		public double o_TL;
		public double o_TH;
		public double o_QA;
		public double o_VOL;
		public double o_TOL;
		public double o_TJ;
		public double o_PJ;
		public int o_Hint1;
		public int o_Hint2;
		/// <summary>
		/// Like o_T, this field starts as empty text rather than null.
		/// </summary>
		public string o_Err = "";
	}
	
}
