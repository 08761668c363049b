/*
 * Holds the shared state and common flows of one calculation session: input, output, compressor
 * and module data, a per-session GUID and id, and the accessory objects bound to this calculation.
 * The constructor runs a fixed setup sequence and subscribes to the UI logic change event.
 * GetAccOptionsList turns rows of an option group table into display rows, merging consecutive
 * drop-down rows into two linked lists and writing chosen defaults back into Input. CalculateLOT
 * runs repeated SEPR calculations over compressor types and refrigerants, fills LOT sheet data and
 * passes it to subscribers through events. CSVExportResult renders Output as separator-delimited
 * text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

using Tordalio.Accessories;

namespace Tordalio
{
	public partial class CalculationBase
	{
		// calculation engine specific:
		private Guid sessionGuid = Guid.NewGuid();
		private long calcid = 0;
		/// <summary>
		/// GetAccessoryType appends to this list, and the update and reset helpers walk it.
		/// Replacing it through the Accessories setter changes which list those loops see.
		/// </summary>
		private List<AccessoryBase> accessories = new List<AccessoryBase>();
		/// <summary>
		/// Built on the first read of UILogic through GetUILogic, then reused for the life of this
		/// object.
		/// </summary>
		private UILogicBase uiLogic = null;

		// calculation data
		private GlobalOptions localOptions = new GlobalOptions();
		private CalculationInput input = new CalculationInput();
		private CalculationOutput output = new CalculationOutput();
		private CalculationComprData comprData = new CalculationComprData();
		private CalculationModulData modulData = new CalculationModulData();
		public enCO2Step co2step = enCO2Step.VOID;

		private Dictionary<string, List<string>> drawlegpool = new Dictionary<string, List<string>>();

		private double schema_t5_c1 = -200;
		private double schema_t5_c2 = -200;
		protected double schema_t7_c1 = -200;
		private double schema_t7_c2 = -200;

		private UserData user = null;
		private enAccKind lastViewedAccResult;

		private GetComprListResult compr1res = null;
		private int resmxrowcnt;

		/// <summary>
		/// Steps run in a fixed order: user first, because InitInputData reads User; then input
		/// defaults, the capacity-table range, input event wiring, and accessory creation followed
		/// by a compressor-list refresh. These steps are virtual calls made from the base
		/// constructor, so overrides run before any derived constructor body. Reading UILogic on
		/// the last line creates the UI logic object before the handler is attached.
		/// </summary>
		protected CalculationBase(UserData user = null)
		{
			this.user = user;

			this.InitInputData();

			this.GetCapTabRange();

			this.RegisterInputEvents();

			this.CreateAccessories();
			this.UpdateAccessories();

			UILogic.LogicChangeEvent += CalculationBase_LogicChangeEvent;
		}

		/// <summary>
		/// Sets the IP unit flag from the user's unit system. Without a user the flag keeps the
		/// value CalculationInput starts with.
		/// </summary>
		protected virtual void InitInputData()
		{
			if (User != null)
				Input.Flags_IPUnits = (User.Options.UnitSystem == enUnitSystem.IP);
		}

		/// <summary>
		/// An override that does not call the base leaves these two handlers unattached.
		/// </summary>
		protected virtual void RegisterInputEvents()
		{
			Input.ModePARChanged += Input_ModePARChanged;
			Input.PowerCtrlTypeChanged += Input_PowerCtrlTypeChanged;
		}

		/// <summary>
		/// Any change of the PAR mode sends every accessory back to its own defaults through
		/// ResetAccessorySettings.
		/// </summary>
		private void Input_ModePARChanged(object sender, EventArgs e)
		{
			this.ResetAccessorySettings();
		}

		/// <summary>
		/// For any power control other than CRStepless, capacity regulation is pinned to 100. For
		/// stepless control the current CapReg is kept.
		/// </summary>
		private void Input_PowerCtrlTypeChanged(object sender, EventArgs e)
		{
			if (Input.PowerCtrlType != enPowCtrlType.CRStepless && Input.PowerCtrlType != enPowCtrlType.CRStepless)
				Input.CapReg = 100;
		}

		/// <summary>
		/// Attached by the constructor; the body takes no action.
		/// </summary>
		void CalculationBase_LogicChangeEvent(object sender, LogicChangeData e)
		{
		}

		/// <summary>
		/// A new GUID per instance unless a caller overwrites it.
		/// </summary>
		public Guid SessionGuid
		{
			get { return sessionGuid; }
			set { sessionGuid = value; }
		}

		public long CalcID
		{
			get { return calcid; }
			set { calcid = value; }
		}

		public UILogicBase UILogic
		{
			get
			{
				if (uiLogic == null)
					uiLogic = GetUILogic();
				return uiLogic;
			}
		}

		/// <summary>
		/// True as soon as any operating point in CalcResList has a positive additional cooling
		/// capacity. Returns false when Output or its list is null or empty. The loop keeps
		/// scanning after a hit, which does not change the result.
		/// </summary>
		public bool NeedsAdditionalCooling
		{
			get
			{
				bool addc = false;
				if (Output != null && Output.CalcResList != null)
					foreach (OpPointResult r in Output.CalcResList)
						if (r.CapacityAddc > 0)
							addc = true;
				return addc;
			}
		}

		public List<AccessoryBase> Accessories
		{
			get { return accessories; }
			set { accessories = value; }
		}

		public enAccKind LastViewedAccResult
		{
			get { return lastViewedAccResult; }
			set { lastViewedAccResult = value; }
		}

		/// <summary>
		/// Empty in the base class. The Create helpers below are the shown means of filling the
		/// list.
		/// </summary>
		protected virtual void CreateAccessories()
		{
		}

		/// <summary>
		/// Only empties the list; the removed accessory objects are not notified.
		/// </summary>
		protected virtual void DestroyAccessories()
		{
			if (this.accessories != null)
				this.accessories.Clear();
		}

		/// <summary>
		/// Returns the first accessory assignable to TAcc in list order, so an instance of a
		/// derived accessory class also matches a request for its base type. If nothing matches and
		/// create is true, a new instance is built, bound through Init and appended. If create is
		/// false, null is returned. Because a match stops creation, this path never adds a second
		/// instance for a type already present.
		/// </summary>
		public TAcc GetAccessoryType<TAcc>(bool create = false)
			where TAcc : AccessoryBase, new()
		{
			TAcc result = null;
			foreach (AccessoryBase acc in accessories)
			{
				if (acc is TAcc)
				{
					result = (TAcc)acc;
					break;
				}
			}

			if (result == null && create)
			{
				// Init runs before Add, so the accessory is bound to this calculation before it
				// becomes visible in the list.
				result = new TAcc();
				result.Init(this);
				accessories.Add(result);
			}
			return result;
		}

		/// <summary>
		/// Each Create helper returns the existing accessory of its type or adds one, so repeated
		/// calls do not duplicate entries.
		/// </summary>
		protected virtual LiquidReceiver CreateLiquidReceiver()
		{
			return this.GetAccessoryType<LiquidReceiver>(true);
		}

		protected virtual OilCooler CreateOilCooler()
		{
			return this.GetAccessoryType<OilCooler>(true);
		}

		protected virtual OilSeparator CreateOilSeparator()
		{
			return this.GetAccessoryType<OilSeparator>(true);
		}

		protected virtual MotorCoupling CreateMotorCoupling()
		{
			return this.GetAccessoryType<MotorCoupling>(true);
		}

		protected virtual WaterCooledCondenser CreateWaterCooledCondenser()
		{
			return this.GetAccessoryType<WaterCooledCondenser>(true);
		}

		protected virtual ExtFrequInverter CreateExtFrequInverter()
		{
			return this.GetAccessoryType<ExtFrequInverter>(true);
		}

		protected virtual GeneralOptions CreateGeneralOptions()
		{
			return this.GetAccessoryType<GeneralOptions>(true);
		}

		/// <summary>
		/// Called from the constructor after CreateAccessories, so every created accessory gets an
		/// initial compressor list.
		/// </summary>
		public virtual void UpdateAccessories()
		{
			foreach (AccessoryBase acc in accessories)
				acc.UpdateCompressorList();
		}

		public void ResetAccessorySettings()
		{
			foreach (AccessoryBase acc in accessories)
				acc.Reset();
		}

		public bool HasAccessories
		{
			get { return accessories.Count > 0; }
		}

		/// <summary>
		/// Builds option rows for a compressor type from the groups named in its AccOptionsGroups,
		/// in the table's sort order. Each row is handled by objtype. A tt row becomes a heading. A
		/// cb row takes its value from Input. A dd row is only buffered as an (amount1, amount2)
		/// pair until the run of dd rows in its group ends; the run is then emitted as two linked
		/// drop-downs. Empty groups or a failed query return an empty list.
		/// </summary>
		public virtual AccOptionsResultList GetAccOptionsList(string type)
		{
			AccOptionsResultList res = new AccOptionsResultList();

			ComprDataResult cdata = GetComprData(type);
			if (string.IsNullOrEmpty(cdata.AccOptionsGroups) == false)
			{
				// Example: groups "A,B" become 'A','B'. A quote inside a group name is doubled, as
				// SQL string literals require.
				string[] groups = cdata.AccOptionsGroups.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				string grpin = "";
				foreach (string grp in groups)
					grpin += (grpin != "" ? "," : "") + "'" + grp.Replace("'", "''") + "'";

				string sqlquery = " SELECT * FROM iq_grp WHERE grp IN (" + grpin + ") ORDER BY sort ";
				SqlDBResult dbres = new SqlDataBase().SqlQuery(enSqlDB.IQNET, sqlquery);
				if (dbres.Success)
				{
					// These locals carry a pending dd run from row to row: the group, both titles,
					// the part numbers and amounts of the last dd row, the collected pairs, and
					// the index of the default pair. objtype holds the previous row's type.
					string grp = "";
					string title1 = "";
					int partno1 = 0;
					int amount1 = 0;
					string title2 = "";
					int partno2 = 0;
					int amount2 = 0;
					string objtype = "";
					List<Tuple<int, int>> links = new List<Tuple<int, int>>();
					int oldlink = 0;
					foreach (Dictionary<string, SqlDBResult.value> dsql in dbres.Data)
					{
						AccOptionsResultList.datarow dres = new AccOptionsResultList.datarow();
						string title2s;
						int partno2s;
						int amount2s;
						// If reading any column throws, the row is skipped and the pending dd
						// state is left unchanged.
						try
						{
							dres.group = dsql["grp"].s;
							dres.sort = dsql["sort"].i;
							dres.title = dsql["title1"].s;
							dres.partno = dsql["partno1"].i;
							dres.amount = dsql["amount1"].i;
							dres.defset = dsql["defset"].i;
							dres.type = dsql["objtype"].s;
							dres.value = dsql["defset"].i;
							dres.valuelist = new List<int>();
							title2s = dsql["title2"].s;
							partno2s = dsql["partno2"].i;
							amount2s = dsql["amount2"].i;
						}
						catch (Exception) { continue; }

						// A buffered dd run is emitted when the next row belongs to another group
						// or is not a dd row. A run that ends the result set meets no such row, so
						// nothing is emitted for it.
						if (objtype == "dd" && links.Count > 0) // fix dd-dd-dd groups
						{
							if (dres.group != grp || dres.type != "dd")
							{
								// oldlink points at the pair taken from the last row with a
								// positive defset. If it points past the current pairs, it falls
								// back to the first pair.
								if (oldlink >= links.Count)
									oldlink = 0;

								// The stored value is read from Input, passing the default pair's
								// first amount as the second argument.
								int val1 = Input.GetGeneralAccessoryOption(partno1, links[oldlink].Item1);

								AccOptionsResultList.datarow dresmix1 = new AccOptionsResultList.datarow()
								{
									group = grp,
									title = title1,
									partno = partno1,
									amount = amount1,
									defset = dres.defset,
									type = "dd",
									value = val1,
									valuelist = new List<int>()
								};

								int val2 = Input.GetGeneralAccessoryOption(partno2, links[oldlink].Item2);

								AccOptionsResultList.datarow dresmix3 = new AccOptionsResultList.datarow()
								{
									group = grp,
									title = title2,
									partno = partno2,
									amount = amount2,
									defset = dres.defset,
									type = "dd",
									value = val2,
									valuelist = new List<int>()
								};

								// The first list holds each distinct first amount in pair order.
								// If the current value is not among them, defaultapplied1 stays
								// true and the value falls back to the first entry, which is also
								// saved to Input. Example: pairs (1,10),(1,20),(2,30) give [1,2],
								// and a stored 3 becomes 1.
								bool defaultapplied1 = true;
								foreach (Tuple<int, int> tpl in links)
								{
									if (dresmix1.valuelist.Contains(tpl.Item1) == false)
									{
										dresmix1.valuelist.Add(tpl.Item1);
										if (dresmix1.value == tpl.Item1)
											defaultapplied1 = false;
									}
								}
								if (defaultapplied1)
								{
									dresmix1.value = val1 = dresmix1.valuelist[0]; //set to first value in list
									Input.SetGeneralAccessoryOption(dresmix1.partno, dresmix1.value);
								}

								res.Data.Add(dresmix1);

								// The second list holds only the second amounts paired with the
								// chosen first value. Example: with the pairs above and a first
								// value of 1, the list is [10,20], and a stored 30 is replaced by
								// 10 and saved.
								bool defaultapplied2 = true;
								foreach (Tuple<int, int> tpl in links)
								{
									if (tpl.Item1 == val1)
									{
										if (dresmix3.valuelist.Contains(tpl.Item2) == false)
										{
											dresmix3.valuelist.Add(tpl.Item2);
											if (dresmix3.value == tpl.Item2)
												defaultapplied2 = false;
										}
									}
								}
								if (defaultapplied2)
								{
									dresmix3.value = dresmix3.valuelist[0]; //set to first value in list
									Input.SetGeneralAccessoryOption(dresmix3.partno, dresmix3.value);
								}

								res.Data.Add(dresmix3);

								// Clearing the pairs ends the run, so the next dd row starts a new
								// one.
								links.Clear(); //remove all pairs
							}
						}

						// A tt row is rebuilt with only heading fields, partno 0 and no value
						// list.
						if (dres.type == "tt")
						{
							AccOptionsResultList.datarow dresmix = new AccOptionsResultList.datarow()
							{
								group = dres.group,
								sort = dres.sort,
								title = dres.title,
								type = "tt",
								partno = 0
							};
							res.Data.Add(dresmix);
						}
						else if (dres.type == "cb")
						{
							// The checkbox value comes from Input, with defset passed as the
							// second argument.
							dres.value = Input.GetGeneralAccessoryOption(dres.partno, dres.value);
							res.Data.Add(dres);
						}
						else if (dres.type == "dd")
						{
							// A dd row only records state; no row is added until the run is
							// emitted.
							grp = dres.group;
							title1 = dres.title;
							amount1 = dres.amount;
							partno1 = dres.partno;
							title2 = title2s;
							amount2 = amount2s;
							partno2 = partno2s;
							// The last row in the run with a positive defset chooses which pair is
							// the default.
							if (dres.defset > 0)
								oldlink = links.Count;

							links.Add(new Tuple<int, int>(dres.amount, amount2s));
						}
						// The type and group of this row drive the emit test on the next row.
						objtype = dres.type;
						grp = dres.group;
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Re-derives the IP flag from the current Options, the user's or the local ones, then asks
		/// the UI logic to refresh everything.
		/// </summary>
		public void Reset()
		{
			Input.Flags_IPUnits = (this.Options.UnitSystem == enUnitSystem.IP);
			UILogic.UpdateAll(true);
		}

		/// <summary>
		/// Example: module ADDR with unit system IP gives "addr_ip.defdata" inside the default data
		/// directory. Both parts are lower-cased.
		/// </summary>
		public virtual string GetResetFileName()
		{
			string reset = this.Input.ModulID.ToString().ToLower();
			reset += "_" + this.Options.UnitSystem.ToString().ToLower() + ".defdata";
			reset = Path.Combine(GlobalOptions.PathToDefaultDataDirectory, reset);
			return reset;
		}

		/// <summary>
		/// The user's options win. Setting User later switches which options object is read.
		/// </summary>
		public GlobalOptions Options
		{
			get { return user == null ? localOptions : user.Options; }
		}

		public UserData User
		{
			get { return user; }
			set { user = value; }
		}

		public CalculationInput Input
		{
			get { return input; }
		}

		public CalculationOutput Output
		{
			get { return output; }
		}

		public CalculationComprData ComprData
		{
			get { return comprData; }
		}

		public CalculationModulData ModulData
		{
			get { return modulData; }
		}

		/// <summary>
		/// Derived calculations must override this; reading it on the base class throws.
		/// </summary>
		public virtual enModulID InheritedModule
		{
			get { throw new NotImplementedException("Property ModelType not implemented in base class"); }
		}

		#region Calculate

		public virtual void CalculateSingle()
		{
		}

		/// <summary>
		/// CalculateLOT raises Begin and End around each compressor type in multi mode, and Create
		/// once per type and refrigerant sheet. A handler that sets Cancel stops the run, which
		/// then returns "Error: canceled".
		/// </summary>
		public event EventHandler<LotEventArgs> CreateLotPdfEvent;
		public event EventHandler<LotEventArgs> BeginLotPdfEvent;
		public event EventHandler<LotEventArgs> EndLotPdfEvent;

		/// <summary>
		/// Forces Input into an SEPR calculation with five operating points and gathers compressor
		/// types and refrigerants: all available ones when multi is true, otherwise the current
		/// selection. For each type and refrigerant the compressor supports, it runs SEPR at Temp0
		/// -10 and -35 and fills a LotSheetData. Returns an empty string or an error text. Input
		/// keeps the settings of the last pair processed.
		/// </summary>
		public string CalculateLOT(bool multi, string fpath)
		{
			string res = "";

			// These assignments overwrite the caller's Input and are not restored afterwards.
			Input.CalcMethod = enCalcMethod.SEPR;
			Input.CapReg = 1000;
			Input.LimitTrigger_CapReg = 1000;
			Input.Flags_PreselCapa = false;
			Input.ModeEER = true;
			Input.NumbOfOpPoints = 5;
			// The BOA659 series also gets a fixed inverter setup and operating mode.
			if (Input.Series == enSeries.BOA659)
			{
				Input.FCMotorFrequence = 87;
				Input.FCPowerFrequence = 50;
				Input.FCType = enFCType.FcBox;
				Input.FCVoltage = 400;
				Input.OpMode = enOpMode.H2O_45C;
			}

			// Each check assigns res in turn, so a later failing check replaces an earlier
			// message. Any non-empty message skips the export loop.
			if (string.IsNullOrEmpty(fpath))
				res = "Error: select path";

			List<string> types = new List<string>();
			if (Input.Flags_PreselCapa == false)
			{
				if (multi)
				{
					// A non-zero error code leaves the type list empty, which the count check
					// below reports.
					GetComprListResult comprres = GetComprList();
					if (comprres.ErrorCode == 0)
						foreach (GetComprListResult.comprdata compr in comprres.Data)
							if (string.IsNullOrEmpty(compr.type) == false)
								types.Add(compr.type);
				}
				else
				{
					if (!string.IsNullOrEmpty(Input.ComprType))
						types.Add(Input.ComprType);
				}
				if (types.Count < 1)
					res = "Error: no types found";
			}
			else
				res = "Please select a compressor type";

			List<enRef> refrigerants = new List<enRef>();
			if (multi)
			{
				// The undefined entry and R22 are left out.
				GetRefrigerantsListResult refres = GetRefrigerantsList(false);
				if (refres.ErrorCode == 0)
					foreach (GetRefrigerantsListResult.refdata refr in refres.Data)
						if (refr.type != enRef.undefined && refr.type != enRef.R22)
							refrigerants.Add(refr.type); // skip invalid refrigerant and R22
			}
			else
			{
				if (Input.Refrigerant != enRef.undefined)
					refrigerants.Add(Input.Refrigerant);
			}
			if (refrigerants.Count < 1)
				res = "Error: no refrigerants found";

			if (string.IsNullOrEmpty(res))
			{
				foreach (string cmpr in types)
				{
					// In single mode fpath is used as given. In multi mode it is a directory, and
					// each type gets its own file with slashes replaced, e.g. type "A/B" gives
					// fpath\A_B.pdf.
					string ptth = fpath;
					if (multi)
					{
						ptth = fpath + "\\" + cmpr.Replace("/", "_") + ".pdf";

						if (this.BeginLotPdfEvent != null)
						{
							LotEventArgs e = new LotEventArgs(null, ptth, multi);
							BeginLotPdfEvent(this, e);
							if (e.Cancel) return "Error: canceled";
						}
					}

					// Refrigerants absent from the compressor's Refr list are skipped without a
					// message.
					ComprDataResult cdr = GetComprData(cmpr);
					foreach (enRef refr in refrigerants)
					{
						if (cdr.Refr.Contains(refr))
						{
							Input.ModeEER = true;
							Input.ComprType = cmpr;
							Input.Refrigerant = refr;
							Output.Hint3 = 0;

							LotSheetData ls = new LotSheetData("LOT sheet", 
								Input.ComprType,
								Input.Refrigerant.ToString(),
								Input.Series == enSeries.BOA659 ? DataBase.Token("LOT_stepless", Options.Lang) : DataBase.Token("LOT_fixed", Options.Lang),
								Converter.DblStr(0.25, Options.DecimalCharMode));
							ls.Model = cmpr;

							// Each entry is read, changed and written back, so the new Temp0 is
							// stored in the list whatever the element type.
							for (int col = 0; col < Input.SelPerOpPoints.Count; col++)
							{
								CalculationInput.selperoppointdata selopdata = Input.SelPerOpPoints[col];
								selopdata.Temp0 = -10;
								Input.SelPerOpPoints[col] = selopdata;
							}
							Input.UsageType = enUsageType.Standard; // -10
							// The ADDR module skips the -10 calculation, so the -10 column reads
							// whatever Output already holds.
							if (Input.ModulID != enModulID.ADDR) // exclude addr			
								this.CalculateSEPR();
							ResultMatrix resmx = Output.ResMatrix;
							// At least ten matrix rows are required before rows are indexed by
							// enResultMatrixRows. The capacity, power and COP rows each supply
							// five values from cells 2, 4, 7, 10 and 13. For example, a row of 8
							// cells fills the first three values and leaves the other two empty.
							if (resmx != null && resmx.Mx.Count >= 10)
							{
								ls.lower5kW = Output.CalcResList[0].Capacity < 5;
								ls.series = Input.Series;
								ls.SeprResult[0] = new SeprData("-10", Math.Round(Output.AnnualPowerConsum, 0).ToString(), Output.EERCoeff_s);
								// This cell is read without a length check, so the model row must
								// have at least three cells.
								ls.Model = resmx.Mx[(int)enResultMatrixRows.CompressorModelSeries][2].Text1;
								ls.SeprResult[0].Data[0].P = resmx.Mx[(int)enResultMatrixRows.NominalCapacity].Count > 2  ? resmx.Mx[(int)enResultMatrixRows.NominalCapacity][2].Text1  : "";
								ls.SeprResult[0].Data[1].P = resmx.Mx[(int)enResultMatrixRows.NominalCapacity].Count > 4  ? resmx.Mx[(int)enResultMatrixRows.NominalCapacity][4].Text1  : "";
								ls.SeprResult[0].Data[2].P = resmx.Mx[(int)enResultMatrixRows.NominalCapacity].Count > 7  ? resmx.Mx[(int)enResultMatrixRows.NominalCapacity][7].Text1  : "";
								ls.SeprResult[0].Data[3].P = resmx.Mx[(int)enResultMatrixRows.NominalCapacity].Count > 10 ? resmx.Mx[(int)enResultMatrixRows.NominalCapacity][10].Text1 : "";
								ls.SeprResult[0].Data[4].P = resmx.Mx[(int)enResultMatrixRows.NominalCapacity].Count > 13 ? resmx.Mx[(int)enResultMatrixRows.NominalCapacity][13].Text1 : "";
								ls.SeprResult[0].Data[0].D = resmx.Mx[(int)enResultMatrixRows.PowerConsumption].Count > 2  ? resmx.Mx[(int)enResultMatrixRows.PowerConsumption][2].Text1  : "";
								ls.SeprResult[0].Data[1].D = resmx.Mx[(int)enResultMatrixRows.PowerConsumption].Count > 4  ? resmx.Mx[(int)enResultMatrixRows.PowerConsumption][4].Text1  : "";
								ls.SeprResult[0].Data[2].D = resmx.Mx[(int)enResultMatrixRows.PowerConsumption].Count > 7  ? resmx.Mx[(int)enResultMatrixRows.PowerConsumption][7].Text1  : "";
								ls.SeprResult[0].Data[3].D = resmx.Mx[(int)enResultMatrixRows.PowerConsumption].Count > 10 ? resmx.Mx[(int)enResultMatrixRows.PowerConsumption][10].Text1 : "";
								ls.SeprResult[0].Data[4].D = resmx.Mx[(int)enResultMatrixRows.PowerConsumption].Count > 13 ? resmx.Mx[(int)enResultMatrixRows.PowerConsumption][13].Text1 : "";
								ls.SeprResult[0].Data[0].COP = resmx.Mx[(int)enResultMatrixRows.COP].Count > 2  ? resmx.Mx[(int)enResultMatrixRows.COP][2].Text1  : "";
								ls.SeprResult[0].Data[1].COP = resmx.Mx[(int)enResultMatrixRows.COP].Count > 4  ? resmx.Mx[(int)enResultMatrixRows.COP][4].Text1  : "";
								ls.SeprResult[0].Data[2].COP = resmx.Mx[(int)enResultMatrixRows.COP].Count > 7  ? resmx.Mx[(int)enResultMatrixRows.COP][7].Text1  : "";
								ls.SeprResult[0].Data[3].COP = resmx.Mx[(int)enResultMatrixRows.COP].Count > 10 ? resmx.Mx[(int)enResultMatrixRows.COP][10].Text1 : "";
								ls.SeprResult[0].Data[4].COP = resmx.Mx[(int)enResultMatrixRows.COP].Count > 13 ? resmx.Mx[(int)enResultMatrixRows.COP][13].Text1 : "";
							}
							else
							{
								// Without a usable matrix every field stays empty, except that a
								// non-zero fatal error number is shown in the first P cell.
								ls.SeprResult[0] = new SeprData("-10", "", "");
								ls.SeprResult[0].Data[0].P = Output.FatalErrorNr == 0 ? "" : string.Format("Error: {0}", Output.FatalErrorNr);
								ls.SeprResult[0].Data[1].P = "";
								ls.SeprResult[0].Data[2].P = "";
								ls.SeprResult[0].Data[3].P = "";
								ls.SeprResult[0].Data[4].P = "";
								ls.SeprResult[0].Data[0].D = "";
								ls.SeprResult[0].Data[1].D = "";
								ls.SeprResult[0].Data[2].D = "";
								ls.SeprResult[0].Data[3].D = "";
								ls.SeprResult[0].Data[4].D = "";
								ls.SeprResult[0].Data[0].COP = "";
								ls.SeprResult[0].Data[1].COP = "";
								ls.SeprResult[0].Data[2].COP = "";
								ls.SeprResult[0].Data[3].COP = "";
								ls.SeprResult[0].Data[4].COP = "";
							}

							// oldtemps saves each point's TempCA before Temp0 switches to -35, so
							// values lowered by that run can be put back.
							List<double> oldtemps = new List<double>();
							for (int col = 0; col < Input.SelPerOpPoints.Count; col++)
							{
								CalculationInput.selperoppointdata selopdata = Input.SelPerOpPoints[col];
								selopdata.Temp0 = -35;
								oldtemps.Add(selopdata.TempCA);
								Input.SelPerOpPoints[col] = selopdata;
							}
							Input.UsageType = enUsageType.LowTemp; // -35
							// Output.Hint3 ends up holding the bits from both runs.
							int oldhint = Output.Hint3;
							this.CalculateSEPR();
							Output.Hint3 |= oldhint;
							for (int col = 0; col < Input.SelPerOpPoints.Count; col++)
							{
								CalculationInput.selperoppointdata selopdata = Input.SelPerOpPoints[col];
								// Only values that fell below their saved value are restored.
								// Example: saved 20 and 15 after the run gives 20 again; 25 after
								// the run stays 25.
								if (selopdata.TempCA < oldtemps[col])
								{
									selopdata.TempCA = oldtemps[col];
									Input.SelPerOpPoints[col] = selopdata;
								}
							}
							resmx = Output.ResMatrix;
							if (resmx != null && resmx.Mx.Count >= 10)
							{
								ls.SeprResult[1] = new SeprData("-35", Math.Round(Output.AnnualPowerConsum, 0).ToString(), Output.EERCoeff_s);
								ls.Model = resmx.Mx[(int)enResultMatrixRows.CompressorModelSeries][2].Text1;
								ls.SeprResult[1].Data[0].P = resmx.Mx[(int)enResultMatrixRows.NominalCapacity].Count > 2  ? resmx.Mx[(int)enResultMatrixRows.NominalCapacity][2].Text1  : "";
								ls.SeprResult[1].Data[1].P = resmx.Mx[(int)enResultMatrixRows.NominalCapacity].Count > 4  ? resmx.Mx[(int)enResultMatrixRows.NominalCapacity][4].Text1  : "";
								ls.SeprResult[1].Data[2].P = resmx.Mx[(int)enResultMatrixRows.NominalCapacity].Count > 7  ? resmx.Mx[(int)enResultMatrixRows.NominalCapacity][7].Text1  : "";
								ls.SeprResult[1].Data[3].P = resmx.Mx[(int)enResultMatrixRows.NominalCapacity].Count > 10 ? resmx.Mx[(int)enResultMatrixRows.NominalCapacity][10].Text1 : "";
								ls.SeprResult[1].Data[4].P = resmx.Mx[(int)enResultMatrixRows.NominalCapacity].Count > 13 ? resmx.Mx[(int)enResultMatrixRows.NominalCapacity][13].Text1 : "";
								ls.SeprResult[1].Data[0].D = resmx.Mx[(int)enResultMatrixRows.PowerConsumption].Count > 2  ? resmx.Mx[(int)enResultMatrixRows.PowerConsumption][2].Text1  : "";
								ls.SeprResult[1].Data[1].D = resmx.Mx[(int)enResultMatrixRows.PowerConsumption].Count > 4  ? resmx.Mx[(int)enResultMatrixRows.PowerConsumption][4].Text1  : "";
								ls.SeprResult[1].Data[2].D = resmx.Mx[(int)enResultMatrixRows.PowerConsumption].Count > 7  ? resmx.Mx[(int)enResultMatrixRows.PowerConsumption][7].Text1  : "";
								ls.SeprResult[1].Data[3].D = resmx.Mx[(int)enResultMatrixRows.PowerConsumption].Count > 10 ? resmx.Mx[(int)enResultMatrixRows.PowerConsumption][10].Text1 : "";
								ls.SeprResult[1].Data[4].D = resmx.Mx[(int)enResultMatrixRows.PowerConsumption].Count > 13 ? resmx.Mx[(int)enResultMatrixRows.PowerConsumption][13].Text1 : "";
								ls.SeprResult[1].Data[0].COP = resmx.Mx[(int)enResultMatrixRows.COP].Count > 2  ? resmx.Mx[(int)enResultMatrixRows.COP][2].Text1  : "";
								ls.SeprResult[1].Data[1].COP = resmx.Mx[(int)enResultMatrixRows.COP].Count > 4  ? resmx.Mx[(int)enResultMatrixRows.COP][4].Text1  : "";
								ls.SeprResult[1].Data[2].COP = resmx.Mx[(int)enResultMatrixRows.COP].Count > 7  ? resmx.Mx[(int)enResultMatrixRows.COP][7].Text1  : "";
								ls.SeprResult[1].Data[3].COP = resmx.Mx[(int)enResultMatrixRows.COP].Count > 10 ? resmx.Mx[(int)enResultMatrixRows.COP][10].Text1 : "";
								ls.SeprResult[1].Data[4].COP = resmx.Mx[(int)enResultMatrixRows.COP].Count > 13 ? resmx.Mx[(int)enResultMatrixRows.COP][13].Text1 : "";
							}
							else
							{
								ls.SeprResult[1] = new SeprData("-35", "", "");
								// The P cell stays empty when FatalErrorNr is -31. Any other
								// value, including 0, is shown as error text.
								ls.SeprResult[1].Data[0].P = Output.FatalErrorNr == -31 ? "" : string.Format("Error: {0}", Output.FatalErrorNr);
								ls.SeprResult[1].Data[1].P = "";
								ls.SeprResult[1].Data[2].P = "";
								ls.SeprResult[1].Data[3].P = "";
								ls.SeprResult[1].Data[4].P = "";
								ls.SeprResult[1].Data[0].D = "";
								ls.SeprResult[1].Data[1].D = "";
								ls.SeprResult[1].Data[2].D = "";
								ls.SeprResult[1].Data[3].D = "";
								ls.SeprResult[1].Data[4].D = "";
								ls.SeprResult[1].Data[0].COP = "";
								ls.SeprResult[1].Data[1].COP = "";
								ls.SeprResult[1].Data[2].COP = "";
								ls.SeprResult[1].Data[3].COP = "";
								ls.SeprResult[1].Data[4].COP = "";
							}

							// The sheet is passed on only when a subscriber exists. Without one,
							// the calculations still run but nothing is produced from them.
							if (this.CreateLotPdfEvent != null)
							{
								LotEventArgs e = new LotEventArgs(ls, ptth, multi);
								CreateLotPdfEvent(this, e);
								if (e.Cancel) return "Error: canceled";
							}
						}
					}

					if (multi)
					{
						if (this.EndLotPdfEvent != null)
						{
							LotEventArgs e = new LotEventArgs(null, ptth, multi);
							EndLotPdfEvent(this, e);
							if (e.Cancel) return "Error: canceled";
						}
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Writes a banner with the version and current time, the module title, preset legend
		/// lines, an EER summary, one line per result matrix row, and then either the fatal error
		/// or the hint, norm and non-fatal error texts. Columns are separated by
		/// Options.CSVSeparator.
		/// </summary>
		public virtual string CSVExportResult()
		{
			StringBuilder str = new StringBuilder();

			string sep = Options.CSVSeparator;
			string sh1 = "------------------------------------------------------------";
			string sh2 = "************************************************************";

			Version v = GlobalOptions.ProjectVersion;
			DateTime t = DateTime.Now;

			str.AppendLine(sh2);
			str.AppendLine("TORDALIO Software " + "v" + v.Major.ToString() + "." + v.Minor.ToString() + "." + v.Build.ToString() + " rev" + v.Revision.ToString());
			str.AppendLine("(c) " + t.Year.ToString("####") + ", TORDALIO, Germany. " + DataBase.Token("Dat_Gew", Options.Lang));
			str.AppendLine(t.ToLongDateString() + " " + t.ToLongTimeString());
			str.AppendLine(sh2);
			str.AppendLine();
			str.AppendLine(DataBase.Token("GLOB_VrdAus", Options.Lang) + ": " + DataBase.Token("modtitle_" + Input.ModulID.ToString(), Options.Lang));
			str.AppendLine(sh1);
			if (Output.PresetLegend.Count > 0)
			{
				str.AppendLine(DataBase.Token("Drk_Vorg", Options.Lang) + ":");
				str.AppendLine();
				for (int i = 0; i < Output.PresetLegend.Count; i++)
				{
					// Legend and value are split by three separators, and tabs inside a value
					// become separators. Example with ';': legend L and value "a\tb" give
					// "L;;;a;b".
					str.Append(Output.PresetLegend[i] + sep + sep + sep);
					if (Output.PresetValues.Count > i)
						str.Append(Output.PresetValues[i].Replace("\t", sep));
					str.AppendLine();
				}
				str.AppendLine();
				str.AppendLine(sh1);
			}

			str.AppendLine(DataBase.Token("PAR_Res", Options.Lang));
			str.AppendLine();
			if (Input.ModeEER && Output.ResMatrix.Mx.Count > 0)
			{
				if (Input.CalcMethod == enCalcMethod.ESEER)
					str.Append("ESEER: " + sep + sep + sep + Output.EERCoeff_s);
				if (Input.CalcMethod == enCalcMethod.IPLV)
					str.Append("IPLV: " + sep + sep + sep + Output.EERCoeff_s);
				if (Input.CalcMethod == enCalcMethod.ISEER)
					str.Append("ISEER: " + sep + sep + sep + Output.EERCoeff_s);
				if (Input.CalcMethod == enCalcMethod.SEPR)
					str.Append("SEPR: " + sep + sep + sep + Output.EERCoeff_s);
				str.AppendLine();
				if (Input.CalcMethod == enCalcMethod.SEPR)
					str.Append("P_annual: " + sep + sep + sep + Output.AnnualPowerConsum.ToString("#") + sep + " kW");
				str.AppendLine();
				str.AppendLine();
			}

			// The first cell of each row is skipped. A later cell writes Text1, sep, Text2 when it
			// is plain or one of the listed Special kinds, then always a separator. An extra
			// separator follows the second cell. Example with ';' and cells [x, a/b, c/d]: the
			// line is "a;b;;c;d;".
			foreach (List<ResultMatrixCell> row in Output.ResMatrix.Mx)
			{
				int i = 0;
				foreach (ResultMatrixCell cell in row)
				{
					if (i > 0)
					{
						if (cell.Special == "" && cell.Image == "")
						{
							str.Append(cell.Text1 + sep + cell.Text2);
						}
						if (cell.Special == "TYPVORG" || cell.Special == "OPNCLS" || cell.Special == "OPNCLS0")
						{
							str.Append(cell.Text1 + sep + cell.Text2);
						}
						str.Append(sep);
					}
					if (i == 1)
					{
						str.Append(sep);
					}
					i++;
				}
				str.AppendLine();
			}

			str.AppendLine();
			str.AppendLine(sh1);
			// A fatal error replaces all hint and norm texts. Otherwise the first operating
			// point's texts come first, then the overall norm texts, then the non-fatal errors if
			// flagged.
			if (Output.FatalErrorNr != 0)
			{
				str.Append(Output.FatalErrorTxt);
			}
			else if (Output.CalcResList.Count > 0)
			{
				foreach (string txt in Output.CalcResList[0].HintTxt)
				{
					str.AppendLine(txt);
				}
				foreach (string txt in Output.CalcResList[0].NormTxt)
				{
					str.AppendLine(txt);
				}
				foreach (string txt in Output.NormTxt)
				{
					str.AppendLine(txt);
				}
				if (Output.NonFatalError)
				{
					foreach (string txt in Output.NonFatalErrorTxt)
					{
						str.AppendLine(txt);
					}
				}
			}
			str.AppendLine(sh1);
			str.AppendLine();

			return str.ToString();
		}

		/// <summary>
		/// The base class returns a new, empty OpPointResult.
		/// </summary>
		public virtual OpPointResult CalculateCapTab_myres()
		{
			return new OpPointResult();
		}

		#endregion
	}
}
