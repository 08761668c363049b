/*
 * Builds and drives the CO2 input form. The constructor adds each group and input element in
 * screen order and fills each new element once through its Update method, unchained and in reset
 * mode. Most elements attach a ChangeEvent handler that writes the user's value into InputData or
 * Calculation.Input inside a BeginDataUpdate/EndDataUpdate bracket. Many handlers then continue a
 * fixed refresh chain: a chained Update_X calls a ChainUpdate link, which calls the Update of the
 * next element, and the main chain ends in Update_Visibility. Update methods take ranges, units,
 * lists and enabled states from the CalculationCO2 getters, and many hide fields using the LT and
 * PA stage bits and the ejector switch.
 */
using System;
using System.Collections.Generic;

namespace Tordalio
{
    /// <summary>
    /// Form logic for the CO2 module. Fields are addressed by their position inside each
    /// InputElement, so three things must stay in step: the InputField array built in an AddInput
    /// method, the indexes its Update method writes, and the fieldIndex values its ChangeEvent
    /// handler tests. Inserting a field in one place shifts every later index in the other two. The
    /// per-stage combo rows all use the same layout: field 1 for LT, field 2 for MT, field 3 for PA
    /// and field 4 for the ejector.
    /// </summary>
    public class UILogicCO2 : UILogicBase
    {
        /// <summary>
        /// Nesting depth of ChainUpdate_First. It rises by one on entry and falls by one on exit.
        /// The chain runs only while the raised value is below 10, so a tenth nested entry writes a
        /// log line instead of recursing further. The counter is set back to 0 when it drops below
        /// zero or when an exception leaves the method.
        /// </summary>
        private int updateFirstCounter;

        /// <summary>
        /// InputElements keeps the order in which elements are added here, which is the screen
        /// order. Each AddInput call ends with an unchained reset-mode Update, so an element gets
        /// the calculation's reset defaults as soon as it exists and does not refresh any element
        /// added after it. The order matters where one Update reads state that an earlier one
        /// wrote: for example, Update_CO2_SystemDesign stores SystemDesign before the header and
        /// IHX caption read it.
        /// </summary>
        public UILogicCO2( CalculationBase calc ) : base( calc )
        {
            AddInput_CO2_SystemDesign();
            AddInput_CO2_SelectCapacity();
            AddInput_CO2_SelectComprType();
            AddInput_CO2_OperatingHeader();
            AddInput_CO2_Series2();
            AddInput_CO2_OpMode2();
            AddInput_CO2_FreqInv2();

            // Group1 goes through the two-argument helper declared in this class. The later group
            // headers pass an int ID and two extra flags.
            AddInput_Group( InputID.Group1, "GROUP_ProdSelection" );
            // Capacity first, then the compressor counts, then the per-compressor rows. The
            // per-compressor loop also inserts the frequency slider element after its first pair
            // of rows.
            AddInput_CO2_Capacity();
            AddInput_CO2_CompressorCount();
            AddInput_CO2_CompressorTypeOrRatio();

            AddInput_Group( (int)InputID.Group2, "GROUP_OperatingPoint", true, true );
            AddInput_CO2_Temp0();
            AddInput_CO2_TempCond();
            AddInput_CO2_TempSuction();
            AddInput_CO2_TempUsefSuperheat();
            AddInput_CO2_HighPressure();
            AddInput_CO2_GasCoolOut();
            AddInput_CO2_SubCoolInt();
            AddInput_CO2_MidPressure();

            AddInput_Group( (int)InputID.Group3, "GROUP_AdditionalConfiguration", true, true );
            AddInput_CO2_ParallelSideload();
            AddInput_CO2_IHXParallel();
            AddInput_CO2_Deheater();
            AddInput_CO2_IwtTkStufe();

            AddInput_Group( (int)InputID.Group4, "GROUP_PowerSupply", true, true );
            AddInput_PowerFrequence();
            AddInput_MotorVoltage();

            AddInput_Group( (int)InputID.Group5, "GROUP_HR", true, true );
            AddInput_CO2_HeatRecoveryEnable();
            AddInput_CO2_HeatFluidInletTemperature();
            AddInput_CO2_HeatFluidOutletTemperature();
            AddInput_CO2_HeatRecoveryCapacity();
            AddInput_CO2_SpecificHeatCapacityOfHeatFluid();
            AddInput_CO2_MinPinchPoint();

            // Subscribed after every element exists. A change of the PAR mode forces the heat-load
            // method and rebuilds the operating point matrix.
            InputData.ModePARChanged += new EventHandler( InputData_ModePARChanged );
        }

        /// <summary>
        /// CalcMethod is set before GetOpPointsMatrix is called, so the matrix is always built
        /// under HeatLoad, whatever method was selected before the mode change.
        /// </summary>
        private void InputData_ModePARChanged( object sender, EventArgs e )
        {
            InputData.CalcMethod = enCalcMethod.HeatLoad;
            Calculation.GetOpPointsMatrix( true );
        }

        /// <summary>
        /// Adds a group box header. Field 0 is a check button that carries the title string, and
        /// fields 1 and 2 are null. No ChangeEvent handler and no Update method are attached, so
        /// the header is never refreshed by the chain.
        /// </summary>
        protected void AddInput_Group( UILogicBase.InputID groupId, string title )
        {
            // The enum ID is cast to int because InputElement takes plain int IDs, like every
            // other element here.
            InputElement inputElement = new InputElement( (int)groupId, InputElementType.GroupBox, true, new InputField[]
            {
                new InputCheckButton( Calculation.Options, title, true, true, true ),
                null, null
            } );
            InputElements.Add( inputElement );
        }

        /// <summary>
        /// Label plus system design combo. The combo is first created with the current
        /// InputData.SystemDesign and then rebuilt at once from the calculation's design list by
        /// the reset-mode Update below.
        /// </summary>
        protected void AddInput_CO2_SystemDesign()
        {
            InputElement inputElement = new InputElement( (int)InputID.System, InputElementType.LabelComboBox,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "PAR_System", true, true ),
                    new InputComboBox( Calculation.Options, InputData.SystemDesign, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_SystemDesign );
            InputElements.Add( inputElement );
            Update_CO2_SystemDesign( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        /// <summary>
        /// Rebuilds the design combo from GetCO2SystemDesignList and copies the shown selection
        /// back into InputData.SystemDesign. The el argument lets the AddInput method pass the
        /// element it has just built. Other callers pass null, the element is looked up by its ID,
        /// and the method returns quietly if the form has no such element. No ChainUpdate link
        /// leads here, so after construction this list is rebuilt only by a direct call.
        /// </summary>
        protected void Update_CO2_SystemDesign( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.System );
                if( el == null )
                    return;
            }
            // Field 1 is the combo; field 0 is the label.
            InputComboBox inputComboBox = (InputComboBox)el.Fields[1];
            // The bool argument is true only in reset mode. The result carries the items, an error
            // code with text, and NewItemIndex, which is used as the position to select.
            GetGenericListResult<enSystemDesign> co2SystemDesignList = ((CalculationCO2)Calculation).GetCO2SystemDesignList( reset == UIResetMode.Reset );
            List<ComboBoxElement> list = new List<ComboBoxElement>();
            // On an error no items are built and only a log line is written, so the combo is given
            // an empty item array.
            if( co2SystemDesignList.ErrorCode == 0 )
            {
                foreach( GetGenericListResult<enSystemDesign>.ListItem listItem in co2SystemDesignList.Data )
                {
                    list.Add( new ComboBoxElement( Calculation.Options, listItem.text, listItem.localize, listItem.value ) );
                }
            }
            else
                GlobalOptions.WriteLog( "Update_OpMode", "Error in GetOpModeList()", co2SystemDesignList.ErrorText, Calculation.Input.ModulID.ToString() );
            // NewItemIndex decides the selection, so the selected entry can differ from the design
            // that was stored before.
            inputComboBox.UpdateComboBox( list.ToArray(), co2SystemDesignList.NewItemIndex );
            // The stored design follows the combo's SelectedIndex after the rebuild, so a moved
            // selection also changes InputData.SystemDesign. The write is skipped when the result
            // has no items, which keeps the previous design.
            if( co2SystemDesignList.Data.Count > 0 )
                inputComboBox.Value = InputData.SystemDesign = co2SystemDesignList.Data[inputComboBox.SelectedIndex].value;
            // Only chained mode walks on to the elements below. Construction uses unchained mode,
            // so each element fills only itself.
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_SystemDesign( chain, reset );
        }

        /// <summary>
        /// Handles the combo at field 1. A value equal to the stored design is ignored, so picking
        /// the same entry again does no work.
        /// </summary>
        private void ChangeEvent_CO2_SystemDesign( object sender, InputChangeEventArgs e )
        {
            if( e.fieldIndex == 1 && InputData.SystemDesign != (enSystemDesign)e.value )
            {
                BeginDataUpdate( false, false );
                try
                {
                    InputData.SystemDesign = (enSystemDesign)e.value;
                    // After the design is stored, the chain starts at the capacity radio, so every
                    // element from there down to Update_Visibility is refreshed in Normal mode.
                    ChainUpdate_CO2_SystemDesign( UIChainMode.Chained, UIResetMode.Normal );
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Radio button for capacity preselection; its checked state is Flags_PreselCapa itself. It
        /// pairs with the compressor type radio, which shows the negated flag, so exactly one of
        /// the two is meant to be checked.
        /// </summary>
        protected void AddInput_CO2_SelectCapacity()
        {
            InputElement inputElement = new InputElement( (int)InputID.SelectCO2Capa, InputElementType.RadioLabel,
              true, new InputField[]
              {
                    new InputRadioButton( Calculation.Options, "GLOB_KLeis", true, InputData.Flags_PreselCapa, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_SelectCapacity );
            InputElements.Add( inputElement );
            Update_CO2_SelectCapacity( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        /// <summary>
        /// Only mirrors Flags_PreselCapa into the radio; nothing is fetched from the calculation.
        /// </summary>
        protected void Update_CO2_SelectCapacity( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.SelectCO2Capa );
                if( el == null )
                    return;
            }
            el.SetField( 0, InputData.Flags_PreselCapa );
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_SelectCapacity( chain, reset );
        }

        private void ChangeEvent_CO2_SelectCapacity( object sender, InputChangeEventArgs e )
        {
            // The flag takes the radio's new value directly. Example: the flag is false and the
            // user checks this radio, so e.value is true and differs; the flag becomes true and
            // the chain refreshes the type radio and everything after it.
            if( e.fieldIndex == 0 && (bool)e.value != InputData.Flags_PreselCapa )
            {
                BeginDataUpdate( false, false );
                try
                {
                    InputData.Flags_PreselCapa = (bool)e.value;
                    ChainUpdate_CO2_SelectCapacity( UIChainMode.Chained, UIResetMode.Normal );
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Second radio of the pair: it is checked when Flags_PreselCapa is false.
        /// </summary>
        protected void AddInput_CO2_SelectComprType()
        {
            InputElement inputElement = new InputElement( (int)InputID.SelectComprType, InputElementType.RadioLabel,
              true, new InputField[]
              {
                    new InputRadioButton( Calculation.Options, "GLOB_Typ", true, !InputData.Flags_PreselCapa, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_SelectComprType );
            InputElements.Add( inputElement );
            Update_CO2_SelectComprType( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_SelectComprType( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.SelectComprType );
                if( el == null )
                    return;
            }
            // Written as the negation, so after a refresh the two radios never show the same
            // state.
            el.SetField( 0, !InputData.Flags_PreselCapa );
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_SelectComprType( chain, reset );
        }

        private void ChangeEvent_CO2_SelectComprType( object sender, InputChangeEventArgs e )
        {
            // The test is for equality, not inequality, because this radio shows the negated flag:
            // the stored value is out of date exactly when the new checked state equals the flag.
            // Example: the flag is true (capacity mode) and the user checks this radio; e.value
            // true equals the flag, so the flag becomes !true, which is false.
            if( e.fieldIndex == 0 && (bool)e.value == InputData.Flags_PreselCapa )
            {
                BeginDataUpdate( false, false );
                try
                {
                    InputData.Flags_PreselCapa = !(bool)e.value;
                    // Switching between capacity and type selection swaps which compressor rows
                    // are visible, so the whole form is refreshed through InternalUpdateAll
                    // instead of the next chain link.
                    InternalUpdateAll( false );
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Stage header. Field 0 toggles the LT stage, field 1 is a plain label, field 2 toggles
        /// the PA stage and field 3 switches the ejector. The two stage toggles are bits of
        /// InputData.Co2EnabledStage, while the ejector state is held by the calculation.
        /// </summary>
        protected void AddInput_CO2_OperatingHeader()
        {
            InputElement inputElement = new InputElement( (int)InputID.OpModeHead, InputElementType.CO2Header,
              true, new InputField[]
              {
                    new InputCheckButton( Calculation.Options, "FCO2_TKStufe", true, true, true ),
                    new InputLabel( Calculation.Options, "FCO2_NKStufe", true, true ),
                    new InputCheckButton( Calculation.Options, "FCO2_ParalleStufe", true, true, true ),
                    new InputCheckButton( Calculation.Options, "GLOB_Ejector", true, true, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_OperatingHeader );
            InputElements.Add( inputElement );
            Update_CO2_OperatingHeader( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_OperatingHeader( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.OpModeHead );
                if( el == null )
                    return;
            }
            // Every later element that hides LT, PA or ejector fields reads the state left here,
            // so this step must run before them in the chain.
            bool sysCO2 = InputData.SystemDesign == enSystemDesign.CO2;
            if( !sysCO2 )
            {
                // For any design other than CO2, the LT and PA bits are cleared and the ejector is
                // switched off before the fields are filled. The stage rows below therefore see
                // both stages off, and the header itself is hidden further down.
                InputData.Co2EnabledStage = InputData.Co2EnabledStage & ~enCo2StageEnable.LT;
                InputData.Co2EnabledStage = InputData.Co2EnabledStage & ~enCo2StageEnable.PA;
                ((CalculationCO2)Calculation).SetCo2EjectorEnabled( false );
            }
            // The ejector state arrives as a CheckResult with Value, Enabled and Visible. It is
            // read after the possible switch-off above, so it already reflects that change.
            CheckResult check_en = ((CalculationCO2)Calculation).GetCo2EjectorEnabled();
            // The check boxes show the stage bits as stored, including bits just cleared for a
            // non-CO2 design.
            el.SetField( 0, InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.LT ) );
            el.SetField( 2, InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.PA ) );
            el.SetField( 3, check_en.Value );
            // The PA toggle at field 2 can be changed only while the ejector is off. The ejector
            // box follows the calculation's Enabled and Visible values.
            el.EnableFields( true, true, !check_en.Value, check_en.Enabled );
            el.ShowFields( true, true, true, check_en.Visible );
            el.IsVisible = sysCO2;
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_OperatingHeader( chain, reset );
        }

        /// <summary>
        /// Fields 0 and 2 set or clear one stage bit and go straight to the next chain link,
        /// because the clicked box already shows its new state. Field 3 instead reruns this
        /// element's own Update, because switching the ejector changes whether field 2 is enabled.
        /// </summary>
        private void ChangeEvent_CO2_OperatingHeader( object sender, InputChangeEventArgs e )
        {
            try
            {
                BeginDataUpdate( false, false );
                if( e.fieldIndex == 0 )
                {
                    // Example: with stages LT|PA and the LT box unchecked, (LT|PA) & ~LT leaves
                    // PA. With PA alone and the LT box checked, PA | LT gives both.
                    InputData.Co2EnabledStage = (bool)e.value ? InputData.Co2EnabledStage | enCo2StageEnable.LT :
                      InputData.Co2EnabledStage & ~enCo2StageEnable.LT;
                    ChainUpdate_CO2_OperatingHeader( UIChainMode.Chained, UIResetMode.Normal );
                }
                else if( e.fieldIndex == 2 )
                {
                    InputData.Co2EnabledStage = (bool)e.value ? InputData.Co2EnabledStage | enCo2StageEnable.PA :
                      InputData.Co2EnabledStage & ~enCo2StageEnable.PA;
                    ChainUpdate_CO2_OperatingHeader( UIChainMode.Chained, UIResetMode.Normal );
                }
                else if( e.fieldIndex == 3 )
                {
                    ((CalculationCO2)Calculation).SetCo2EjectorEnabled( (bool)e.value );
                    Update_CO2_OperatingHeader( UIChainMode.Chained, UIResetMode.Normal, null );
                }
            }
            finally
            {
                EndDataUpdate();
            }
        }

        /// <summary>
        /// Series row: a label, then one combo each for LT, MT, PA and the ejector, first created
        /// with the SeriesArray entries.
        /// </summary>
        protected void AddInput_CO2_Series2()
        {
            InputElement inputElement = new InputElement( (int)InputID.SeriesMA, InputElementType.LabelComboBoxComboBox,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "GLOB_Serie", true, true ),
                    new InputComboBox( Calculation.Options, InputData.SeriesArray[0], true ),
                    new InputComboBox( Calculation.Options, InputData.SeriesArray[1], true ),
                    new InputComboBox( Calculation.Options, InputData.SeriesArray[2], true ),
                    new InputComboBox( Calculation.Options, InputData.SeriesArray[3], true ),
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_Series2 );
            InputElements.Add( inputElement );
            Update_CO2_Series2( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        /// <summary>
        /// The LT and PA combos are shown only when their stage bit is set, and the ejector combo
        /// only while the ejector is enabled. This method does not change the visibility of the MT
        /// combo.
        /// </summary>
        protected void Update_CO2_Series2( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.SeriesMA );
                if( el == null )
                    return;
            }
            el.Fields[1].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.LT );
            el.Fields[3].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.PA );
            el.Fields[4].Visible = InputData.CO2EjectorEnabled;

            List<ComboBoxElement> list = new List<ComboBoxElement>();
            // Steps run from LT to EJ, and step n fills field n + 1, so the order of the step enum
            // has to match the field order of the row.
            for( enCO2Step IDC_COMBOBOX_CO2_SERIES_MT = enCO2Step.LT; IDC_COMBOBOX_CO2_SERIES_MT <= enCO2Step.EJ; ++IDC_COMBOBOX_CO2_SERIES_MT )
            {
                InputComboBox inputComboBox = (InputComboBox)el.Fields[(int)IDC_COMBOBOX_CO2_SERIES_MT + 1];
                // A stored series that is missing from the fetched list falls back to position 0,
                // the first entry. Unlike the op mode row, NewItemIndex is not consulted and
                // SeriesArray is not changed here.
                int index = 0;
                // No reset flag is passed, so the series lists are fetched the same way in reset
                // and Normal mode.
                GetSeriesListResult seriesList = Calculation.GetSeriesList2( IDC_COMBOBOX_CO2_SERIES_MT );
                if( seriesList.ErrorCode == 0 )
                {
                    int num = 0;
                    foreach( GetSeriesListResult.seriesdata seriesdata in seriesList.Data )
                    {
                        if( seriesdata.type == InputData.SeriesArray[(int)IDC_COMBOBOX_CO2_SERIES_MT] )
                            index = num;
                        list.Add( new ComboBoxElement( Calculation.Options, seriesdata.text, false, seriesdata.type ) );
                        ++num;
                    }
                }
                inputComboBox.UpdateComboBox( list.ToArray(), index );
                // One list object serves all four steps, so it is cleared after each combo has
                // taken its copy through ToArray.
                list.Clear();
            }
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_Series2( chain, reset );
        }

        private void ChangeEvent_CO2_Series2( object sender, InputChangeEventArgs e )
        {
            try
            {
                BeginDataUpdate( false, false );
                // Combo fields 1 to 4 map to SeriesArray entries 0 to 3. The length check ignores
                // a field whose step has no entry in the array.
                if( e.fieldIndex >= 1 && e.fieldIndex <= 4 )
                {
                    int index = e.fieldIndex - 1;
                    if( index < InputData.SeriesArray.Length && InputData.SeriesArray[index] != (enSeries)e.value )
                    {
                        // The whole array is assigned back through the property after one entry is
                        // changed, so the setter sees the edit whatever the getter returned.
                        enSeries[] seriesArray = InputData.SeriesArray;
                        seriesArray[index] = (enSeries)e.value;
                        InputData.SeriesArray = seriesArray;
                        // A changed series refreshes from the op mode row downward; the series
                        // combos themselves are not rebuilt.
                        ChainUpdate_CO2_Series2( UIChainMode.Chained, UIResetMode.Normal );
                    }
                }
            }
            finally
            {
                EndDataUpdate();
            }
        }

        /// <summary>
        /// Operating mode row: a label and one combo per step, first created with the OpModeArray
        /// entries.
        /// </summary>
        protected void AddInput_CO2_OpMode2()
        {
            InputElement inputElement = new InputElement( (int)InputID.OpModeMA, InputElementType.LabelComboBoxComboBox,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "GLOB_Betr", true, true ),
                    new InputComboBox( Calculation.Options, InputData.OpModeArray[0], true ),
                    new InputComboBox( Calculation.Options, InputData.OpModeArray[1], true ),
                    new InputComboBox( Calculation.Options, InputData.OpModeArray[2], true ),
                    new InputComboBox( Calculation.Options, InputData.OpModeArray[3], true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_OpMode2 );
            InputElements.Add( inputElement );
            Update_CO2_OpMode2( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        /// <summary>
        /// Refreshes the op mode combos and keeps InputData.OpModeArray equal to what each combo
        /// shows.
        /// </summary>
        protected void Update_CO2_OpMode2( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.OpModeMA );
                if( el == null )
                    return;
            }
            el.Fields[1].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.LT );
            el.Fields[3].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.PA );
            el.Fields[4].Visible = InputData.CO2EjectorEnabled;

            List<ComboBoxElement> list = new List<ComboBoxElement>();
            for( enCO2Step IDC_COMBOBOX_CO2_OPMODE_MT = enCO2Step.LT; IDC_COMBOBOX_CO2_OPMODE_MT <= enCO2Step.EJ; ++IDC_COMBOBOX_CO2_OPMODE_MT )
            {
                InputComboBox inputComboBox = (InputComboBox)el.Fields[(int)IDC_COMBOBOX_CO2_OPMODE_MT + 1];
                // Starts at -1 so that a stored mode missing from the list can be detected; in
                // that case NewItemIndex is used. If the list fails to load, the index stays -1
                // and the array entry is left as it is.
                int index = -1;
                // Unlike the series list, the op mode list receives the reset flag.
                GetOpModeListResult opModeList = Calculation.GetOpModeList2( IDC_COMBOBOX_CO2_OPMODE_MT, reset == UIResetMode.Reset );
                if( opModeList.ErrorCode == 0 )
                {
                    int num = 0;
                    foreach( GetOpModeListResult.opmodedata opmodedata in opModeList.Data )
                    {
                        if( opmodedata.type == InputData.OpModeArray[(int)IDC_COMBOBOX_CO2_OPMODE_MT] )
                            index = num;
                        list.Add( new ComboBoxElement( Calculation.Options, opmodedata.text, false, opmodedata.type ) );
                        ++num;
                    }
                    if( index == -1 )
                        index = opModeList.NewItemIndex;
                }
                inputComboBox.UpdateComboBox( list.ToArray(), index );
                // Writes the shown selection back for each step. Example: the stored MT mode is
                // missing and NewItemIndex is 2, so OpModeArray[1] becomes Data[2].type.
                if( index >= 0 )
                {
                    enOpMode[] opModeArray = InputData.OpModeArray;
                    opModeArray[(int)IDC_COMBOBOX_CO2_OPMODE_MT] = opModeList.Data[index].type;
                    InputData.OpModeArray = opModeArray;
                }
                list.Clear();
            }
            // The PA combo at field 3 is always disabled here, whatever its visibility; the LT, MT
            // and ejector combos stay enabled.
            el.EnableFields( true, true, true, false, true );
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_OpMode2( chain, reset );
        }

        private void ChangeEvent_CO2_OpMode2( object sender, InputChangeEventArgs e )
        {
            try
            {
                BeginDataUpdate( false, false );
                // Field 1 to 4 becomes array index 0 to 3. The length check drops any field past
                // the end of the array.
                int index = e.fieldIndex - 1;
                if( index < InputData.OpModeArray.Length && InputData.OpModeArray[index] != (enOpMode)e.value )
                {
                    enOpMode[] opModeArray = InputData.OpModeArray;
                    opModeArray[index] = (enOpMode)e.value;
                    InputData.OpModeArray = opModeArray;
                    // Unlike most handlers, this one reruns its own Update in chained mode, so the
                    // op mode lists are rebuilt with the new choice before the chain continues to
                    // the frequency inverter row.
                    Update_CO2_OpMode2( UIChainMode.Chained, UIResetMode.Normal, null );
                }
            }
            finally
            {
                EndDataUpdate();
            }
        }

        /// <summary>
        /// Frequency inverter row: power control combos for LT, MT and PA. Field 4 is an empty
        /// combo that is hidden right away; there is no power control entry for the ejector.
        /// </summary>
        protected void AddInput_CO2_FreqInv2()
        {
            InputElement inputElement = new InputElement( (int)InputID.UseVFDMA, InputElementType.LabelComboBoxComboBox,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "GLOB_UsesFC", true, true ),
                    new InputComboBox( Calculation.Options, InputData.PowerCtrlTypeAry[0], true ),
                    new InputComboBox( Calculation.Options, InputData.PowerCtrlTypeAry[1], true ),
                    new InputComboBox( Calculation.Options, InputData.PowerCtrlTypeAry[2], true ),
                    new InputComboBox( Calculation.Options, "", false )
              } );
            inputElement.Fields[4].Visible = false;
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_FreqInv2 );
            InputElements.Add( inputElement );
            Update_CO2_FreqInv2( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_FreqInv2( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.UseVFDMA );
                if( el == null )
                    return;
            }
            // Same stage-based visibility as the series row; the hidden field 4 is not touched.
            el.Fields[1].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.LT );
            el.Fields[3].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.PA );

            List<ComboBoxElement> list = new List<ComboBoxElement>();
            // Only LT to PA are walked, matching the three PowerCtrlTypeAry entries used at
            // creation.
            for( enCO2Step index1 = enCO2Step.LT; index1 <= enCO2Step.PA; ++index1 )
            {
                InputComboBox inputComboBox = (InputComboBox)el.Fields[(int)index1 + 1];
                // Same fallback as the op mode row: -1 first, then NewItemIndex. Unlike that row,
                // the chosen entry is not written back to PowerCtrlTypeAry; only a user change
                // stores it.
                int index2 = -1;
                GetPowerCtrlTypeListResult pwrCtrlTypeList = Calculation.GetPowerCtrlTypeList2( index1, reset == UIResetMode.Reset );
                if( pwrCtrlTypeList.ErrorCode == 0 )
                {
                    int num = 0;
                    foreach( GetPowerCtrlTypeListResult.pwrctrltpdata pwrctrltpdata in pwrCtrlTypeList.Data )
                    {
                        if( pwrctrltpdata.type == InputData.PowerCtrlTypeAry[(int)index1] )
                            index2 = num;
                        list.Add( new ComboBoxElement( Calculation.Options, pwrctrltpdata.text, false, pwrctrltpdata.type ) );
                        ++num;
                    }
                    if( index2 == -1 )
                        index2 = pwrCtrlTypeList.NewItemIndex;
                }
                inputComboBox.UpdateComboBox( list.ToArray(), index2 );
                list.Clear();
            }
            // The PA combo is disabled, as in the op mode row, and no value is passed for field 4.
            el.EnableFields( true, true, true, false );
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_FreqInv2( chain, reset );
        }

        private void ChangeEvent_CO2_FreqInv2( object sender, InputChangeEventArgs e )
        {
            try
            {
                BeginDataUpdate( false, false );
                // Only the LT and MT combos are handled. Events from field 3 or field 4 are
                // ignored.
                if( e.fieldIndex == 1 || e.fieldIndex == 2 )
                {
                    int index = e.fieldIndex - 1;
                    if( index < InputData.PowerCtrlTypeAry.Length && InputData.PowerCtrlTypeAry[index] != (enPowCtrlType)e.value )
                    {
                        enPowCtrlType[] powerCtrlTypeAry = InputData.PowerCtrlTypeAry;
                        powerCtrlTypeAry[index] = (enPowCtrlType)e.value;
                        InputData.PowerCtrlTypeAry = powerCtrlTypeAry;
                        // A new power control type continues the chain at the capacity row.
                        ChainUpdate_CO2_FreqInv2( UIChainMode.Chained, UIResetMode.Normal );
                    }
                }
            }
            finally
            {
                EndDataUpdate();
            }
        }

        /// <summary>
        /// Evaporating temperature row: a label, then an edit and unit label for Temp0Array[0]
        /// (fields 1 and 2) and another pair for Temp0Array[1] (fields 3 and 4).
        /// </summary>
        protected void AddInput_CO2_Temp0()
        {
            InputElement inputElement = new InputElement( (int)InputID.EvapTempMain, InputElementType.LabelEditEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "GLOB_TTo", true, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_Temp0 );
            InputElements.Add( inputElement );
            Update_CO2_Temp0( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_Temp0( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.EvapTempMain );
                if( el == null )
                    return;
            }
            // The first pair is hidden when the LT bit is off; the second pair always stays
            // visible.
            el.Fields[1].Visible = el.Fields[2].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.LT );

            // Returns one EditResult per pair, carrying range, text, value, unit and enabled
            // state.
            EditResult[] co2Temp0Edit = ((CalculationCO2)Calculation).GetCO2Temp0Edit( reset == UIResetMode.Reset );

            // Results are applied only when exactly two arrive; any other count leaves the fields
            // and their enabled state untouched. A result with an error keeps the old range and
            // value but disables its edit.
            if( co2Temp0Edit.Length == 2 )
            {
                if( co2Temp0Edit[0].ErrorCode == 0 )
                {
                    InputNumber field = (InputNumber)el.Fields[1];
                    field.Minimum = co2Temp0Edit[0].Min;
                    field.Maximum = co2Temp0Edit[0].Max;
                    // AutoText is set before Value, as in every edit filled in this class.
                    field.AutoText = co2Temp0Edit[0].Text;
                    field.Value = co2Temp0Edit[0].Value;
                    field.Unit = co2Temp0Edit[0].Unit;
                    el.SetField( 2, co2Temp0Edit[0].Unit );
                }
                else
                    co2Temp0Edit[0].Enabled = false;

                if( co2Temp0Edit[1].ErrorCode == 0 )
                {
                    InputNumber field = (InputNumber)el.Fields[3];
                    field.Minimum = co2Temp0Edit[1].Min;
                    field.Maximum = co2Temp0Edit[1].Max;
                    field.AutoText = co2Temp0Edit[1].Text;
                    field.Value = co2Temp0Edit[1].Value;
                    field.Unit = co2Temp0Edit[1].Unit;
                    el.SetField( 4, co2Temp0Edit[1].Unit );
                }
                else
                    co2Temp0Edit[1].Enabled = false;

                // The label and the two unit labels stay enabled; only the two edits follow their
                // results.
                el.EnableFields( true, co2Temp0Edit[0].Enabled, true, co2Temp0Edit[1].Enabled, true );
            }

            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_Temp0( chain, reset );
        }

        private void ChangeEvent_CO2_Temp0( object sender, InputChangeEventArgs e )
        {
            // Field 1 writes Temp0Array[0] and field 3 writes Temp0Array[1]. The array is read,
            // one element is changed, and the whole array is assigned back to Calculation.Input.
            // No chain link follows, so other rows keep their values until the next refresh.
            if( e.fieldIndex == 1 )
            {
                double[] temp0Array = Calculation.Input.Temp0Array;
                if( temp0Array[0] != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        temp0Array[0] = (double)e.value;
                        Calculation.Input.Temp0Array = temp0Array;
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
            else if( e.fieldIndex == 3 )
            {
                double[] temp0Array = Calculation.Input.Temp0Array;
                if( temp0Array[1] != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        temp0Array[1] = (double)e.value;
                        Calculation.Input.Temp0Array = temp0Array;
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Condensing or gas cooler outlet row. Fields 1 and 2 are null, so only the second pair
        /// (fields 3 and 4) exists. The label token depends on Calculation.Input.OpMode being
        /// HFC_HHKF at creation and is chosen again on each Update.
        /// </summary>
        protected void AddInput_CO2_TempCond()
        {
            InputElement inputElement = new InputElement( (int)InputID.CondTempMain, InputElementType.LabelEditEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, Calculation.Input.OpMode == enOpMode.HFC_HHKF ?
                      "SEL_LiqTempMode_HHK_GasCoolOutl" : "SEL_CondTempCapMode_CondTemp", true, true ),
                    null,
                    null,
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_TempCond );
            InputElements.Add( inputElement );
            Update_CO2_TempCond( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_TempCond( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.CondTempMain );
                if( el == null )
                    return;
            }
            // Here the token is translated with DataBase.Token in the current language before it
            // is set, whereas the constructor passed the raw token to InputLabel.
            el.SetField( 0, DataBase.Token( Calculation.Input.OpMode == enOpMode.HFC_HHKF ? "SEL_LiqTempMode_HHK_GasCoolOutl" :
              "SEL_CondTempCapMode_CondTemp", Calculation.Options.Lang ) );

            EditResult[] co2TempCondEdit = ((CalculationCO2)Calculation).GetCO2TempCondEdit( reset == UIResetMode.Reset );

            if( co2TempCondEdit.Length == 2 )
            {
                // Only entry 1 of the two results is used; it fills field 3 and the unit label at
                // field 4.
                if( co2TempCondEdit[1].ErrorCode == 0 )
                {
                    InputNumber field = (InputNumber)el.Fields[3];
                    field.Minimum = co2TempCondEdit[1].Min;
                    field.Maximum = co2TempCondEdit[1].Max;
                    field.AutoText = co2TempCondEdit[1].Text;
                    field.Value = co2TempCondEdit[1].Value;
                    field.Unit = co2TempCondEdit[1].Unit;
                    el.SetField( 4, co2TempCondEdit[1].Unit );
                }
                else
                    co2TempCondEdit[1].Enabled = false;
                // Fields 1 and 2 are passed false because they are null in this element.
                el.EnableFields( true, false, false, co2TempCondEdit[1].Enabled, true );
            }

            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_TempCond( chain, reset );
        }

        private void ChangeEvent_CO2_TempCond( object sender, InputChangeEventArgs e )
        {
            // Field 1 is null in this element, so the handler returns at once for it. Field 3
            // writes TempCondArray[1].
            if( e.fieldIndex == 1 )
                return;
            else if( e.fieldIndex == 3 )
            {
                double[] tempCondArray = Calculation.Input.TempCondArray;
                if( tempCondArray[1] != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        tempCondArray[1] = (double)e.value;
                        Calculation.Input.TempCondArray = tempCondArray;
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Desuperheater row: a check button for Flags_CO2Deheater, one edit and its unit label. It
        /// is placed after the IHX element and comes after it in the chain.
        /// </summary>
        protected void AddInput_CO2_Deheater()
        {
            InputElement inputElement = new InputElement( (int)InputID.Desuperheater, InputElementType.CheckBoxEditEditLabel,
              true, new InputField[]
              {
                    new InputCheckButton( Calculation.Options, "cadnote_desuperheater", true, InputData.Flags_CO2Deheater, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_Deheater );
            InputElements.Add( inputElement );
            Update_CO2_Deheater( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_Deheater( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.Desuperheater );
                if( el == null )
                    return;
            }
            // The row is used only for the LT stage. With the LT bit off it is hidden and none of
            // its fields are touched.
            if( InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.LT ) )
            {
                el.SetField( 0, InputData.Flags_CO2Deheater );
                // Fetched only when the row is shown.
                EditResult deheaterEdit = ((CalculationCO2)Calculation).GetDeheaterEdit( reset == UIResetMode.Reset );
                if( deheaterEdit.ErrorCode == 0 )
                {
                    InputNumber field = (InputNumber)el.Fields[1];
                    field.Minimum = deheaterEdit.Min;
                    field.Maximum = deheaterEdit.Max;
                    field.AutoText = deheaterEdit.Text;
                    field.Value = deheaterEdit.Value;
                    field.Unit = deheaterEdit.Unit;
                    el.SetField( 2, deheaterEdit.Unit );
                }
                // The edit follows deheaterEdit.Enabled; the check button and the unit label stay
                // enabled.
                el.EnableFields( true, deheaterEdit.Enabled, true );
                el.IsVisible = true;
            }
            else
                el.IsVisible = false;
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_Deheater( chain, reset );
        }

        private void ChangeEvent_CO2_Deheater( object sender, InputChangeEventArgs e )
        {
            // Field 0 toggles the flag and refreshes this row in chained mode, so the IwtTkStufe
            // row and everything below follow. Field 1 writes TempDeheatArray[0] and refreshes
            // nothing.
            if( e.fieldIndex == 0 )
            {
                if( InputData.Flags_CO2Deheater != (bool)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        InputData.Flags_CO2Deheater = (bool)e.value;
                        Update_CO2_Deheater( UIChainMode.Chained, UIResetMode.Normal );
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
            else if( e.fieldIndex == 1 )
            {
                double[] tempDeheatArray = Calculation.Input.TempDeheatArray;
                if( tempDeheatArray[0] != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        tempDeheatArray[0] = (double)e.value;
                        Calculation.Input.TempDeheatArray = tempDeheatArray;
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Suction superheat row. It has the same two-pair layout and LT visibility rule as the
        /// evaporating temperature row, filled from GetCO2TempSuctionEdit and stored in
        /// TempSuctionArray.
        /// </summary>
        protected void AddInput_CO2_TempSuction()
        {
            InputElement inputElement = new InputElement( (int)InputID.EvapTempSuphMain, InputElementType.LabelEditEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "FCO2_EvapSuperheat", true, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_TempSuction );
            InputElements.Add( inputElement );
            Update_CO2_TempSuction( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_TempSuction( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.EvapTempSuphMain );
                if( el == null )
                    return;
            }

            el.Fields[1].Visible = el.Fields[2].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.LT );

            EditResult[] tempSuctionEdit = ((CalculationCO2)Calculation).GetCO2TempSuctionEdit( reset == UIResetMode.Reset );

            // As in the evaporating temperature row, exactly two results are needed. An error
            // disables that edit and leaves its previous contents.
            if( tempSuctionEdit.Length == 2 )
            {
                if( tempSuctionEdit[0].ErrorCode == 0 )
                {
                    InputNumber field = (InputNumber)el.Fields[1];
                    field.Minimum = tempSuctionEdit[0].Min;
                    field.Maximum = tempSuctionEdit[0].Max;
                    field.AutoText = tempSuctionEdit[0].Text;
                    field.Value = tempSuctionEdit[0].Value;
                    field.Unit = tempSuctionEdit[0].Unit;
                    el.SetField( 2, tempSuctionEdit[0].Unit );
                }
                else
                    tempSuctionEdit[0].Enabled = false;

                if( tempSuctionEdit[1].ErrorCode == 0 )
                {
                    InputNumber field = (InputNumber)el.Fields[3];
                    field.Minimum = tempSuctionEdit[1].Min;
                    field.Maximum = tempSuctionEdit[1].Max;
                    field.AutoText = tempSuctionEdit[1].Text;
                    field.Value = tempSuctionEdit[1].Value;
                    field.Unit = tempSuctionEdit[1].Unit;
                    el.SetField( 4, tempSuctionEdit[1].Unit );
                }
                else
                    tempSuctionEdit[1].Enabled = false;
                el.EnableFields( true, tempSuctionEdit[0].Enabled, true, tempSuctionEdit[1].Enabled, true );
            }

            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_TempSuction( chain, reset );
        }


        private void ChangeEvent_CO2_TempSuction( object sender, InputChangeEventArgs e )
        {
            // Field 1 writes TempSuctionArray[0] and field 3 writes TempSuctionArray[1]. No chain
            // link runs afterwards.
            if( e.fieldIndex == 1 )
            {
                double[] tempSuctionArray = Calculation.Input.TempSuctionArray;
                if( tempSuctionArray[0] != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        tempSuctionArray[0] = (double)e.value;
                        Calculation.Input.TempSuctionArray = tempSuctionArray;
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
            else if( e.fieldIndex == 3 )
            {
                double[] tempSuctionArray = Calculation.Input.TempSuctionArray;
                if( tempSuctionArray[1] != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        tempSuctionArray[1] = (double)e.value;
                        Calculation.Input.TempSuctionArray = tempSuctionArray;
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Useful superheat row with three edit/unit pairs: fields 1 and 2, 3 and 4, and 5 and 6,
        /// for TempUsefSuperhArray entries 0, 1 and 2.
        /// </summary>
        protected void AddInput_CO2_TempUsefSuperheat()
        {
            InputElement inputElement = new InputElement( (int)InputID.EvapTempSuphAHM, InputElementType.LabelEditEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "FCO2_SuperhSuctLine", true, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_TempUsefSuperheat );
            InputElements.Add( inputElement );
            Update_CO2_TempUsefSuperheat( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_TempUsefSuperheat( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.EvapTempSuphAHM );
                if( el == null )
                    return;
            }

            el.Fields[1].Visible = el.Fields[2].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.LT );
            // The third pair is shown only when Calculation.Input.IsCo2ParallelMode is true.
            el.Fields[5].Visible = el.Fields[6].Visible = Calculation.Input.IsCo2ParallelMode;

            EditResult[] usefulSuperheatEdit = ((CalculationCO2)Calculation).GetCO2UsefulSuperheatEdit( reset == UIResetMode.Reset );

            // Requires exactly three results; with any other count nothing is applied.
            if( usefulSuperheatEdit.Length == 3 )
            {
                if( usefulSuperheatEdit[0].ErrorCode == 0 )
                {
                    InputNumber field = (InputNumber)el.Fields[1];
                    field.Minimum = usefulSuperheatEdit[0].Min;
                    field.Maximum = usefulSuperheatEdit[0].Max;
                    field.AutoText = usefulSuperheatEdit[0].Text;
                    field.Value = usefulSuperheatEdit[0].Value;
                    field.Unit = usefulSuperheatEdit[0].Unit;
                    el.SetField( 2, usefulSuperheatEdit[0].Unit );
                }
                else
                    usefulSuperheatEdit[0].Enabled = false;

                if( usefulSuperheatEdit[1].ErrorCode == 0 )
                {
                    InputNumber field = (InputNumber)el.Fields[3];
                    field.Minimum = usefulSuperheatEdit[1].Min;
                    field.Maximum = usefulSuperheatEdit[1].Max;
                    field.AutoText = usefulSuperheatEdit[1].Text;
                    field.Value = usefulSuperheatEdit[1].Value;
                    field.Unit = usefulSuperheatEdit[1].Unit;
                    el.SetField( 4, usefulSuperheatEdit[1].Unit );
                }
                else
                    usefulSuperheatEdit[1].Enabled = false;

                if( usefulSuperheatEdit[2].ErrorCode == 0 )
                {
                    InputNumber field = (InputNumber)el.Fields[5];
                    field.Minimum = usefulSuperheatEdit[2].Min;
                    field.Maximum = usefulSuperheatEdit[2].Max;
                    field.AutoText = usefulSuperheatEdit[2].Text;
                    field.Value = usefulSuperheatEdit[2].Value;
                    field.Unit = usefulSuperheatEdit[2].Unit;
                    el.SetField( 6, usefulSuperheatEdit[2].Unit );
                }
                else
                    usefulSuperheatEdit[2].Enabled = false;

                // After filling, all three Enabled values are replaced by Flags_UsefulSuperheat,
                // so that flag alone decides whether the edits can be changed. The per-result
                // error handling above only decides which values were copied in.
                usefulSuperheatEdit[0].Enabled = usefulSuperheatEdit[1].Enabled = usefulSuperheatEdit[2].Enabled = InputData.Flags_UsefulSuperheat;
                el.EnableFields( true, usefulSuperheatEdit[0].Enabled, true, usefulSuperheatEdit[1].Enabled, true, usefulSuperheatEdit[2].Enabled, true );
            }
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_TempUsefSuperheat( chain, reset );
        }

        private void ChangeEvent_CO2_TempUsefSuperheat( object sender, InputChangeEventArgs e )
        {
            if( e.fieldIndex == 1 || e.fieldIndex == 3 || e.fieldIndex == 5 )
            {
                // Maps fields 1, 3 and 5 to array positions 0, 1 and 2: (1-1)/2 = 0, (3-1)/2 = 1,
                // (5-1)/2 = 2.
                int index = ( e.fieldIndex - 1 ) / 2;
                double[] superhArray = Calculation.Input.TempUsefSuperhArray;
                if( superhArray[index] != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        superhArray[index] = (double)e.value;
                        Calculation.Input.TempUsefSuperhArray = superhArray;
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Middle pressure row. Fields 1 and 2 are null; the edits are at fields 3 and 5, with
        /// their unit labels at 4 and 6.
        /// </summary>
        protected void AddInput_CO2_MidPressure()
        {
            InputElement inputElement = new InputElement( (int)InputID.MiddlePressure, InputElementType.LabelEditEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "F2HK_MDrk", true, true ),
                    null,
                    null,
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_MidPressure );
            InputElements.Add( inputElement );
            Update_CO2_MidPressure( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_MidPressure( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.MiddlePressure );
                if( el == null )
                    return;
            }

            // Entries 1 and 2 are read without a length check, so GetMediumPressureEdit has to
            // return at least three results. Entry 0 is not used.
            EditResult[] mediumPressureEdit = ((CalculationCO2)Calculation).GetMediumPressureEdit( reset == UIResetMode.Reset );
            EditResult editResult = mediumPressureEdit[1];
            if( editResult.ErrorCode == 0 )
            {
                InputNumber field = (InputNumber)el.Fields[3];
                field.Minimum = editResult.Min;
                field.Maximum = editResult.Max;
                field.AutoText = editResult.Text;
                field.Value = editResult.Value;
                field.Unit = editResult.Unit;
                el.SetField( 4, editResult.Unit );
            }
            editResult = mediumPressureEdit[2];
            if( editResult.ErrorCode == 0 )
            {
                InputNumber field = (InputNumber)el.Fields[5];
                field.Minimum = editResult.Min;
                field.Maximum = editResult.Max;
                field.AutoText = editResult.Text;
                field.Value = editResult.Value;
                field.Unit = editResult.Unit;
                el.SetField( 6, editResult.Unit );
            }
            // Each edit follows the Enabled value of its own result. An error result leaves the
            // old value in place but still sets the edit's enabled state.
            el.EnableFields( true, false, false, mediumPressureEdit[1].Enabled, true, mediumPressureEdit[2].Enabled, true );
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_MidPressure( chain, reset );
        }

        private void ChangeEvent_CO2_MidPressure( object sender, InputChangeEventArgs e )
        {
            // Only field 3 is stored, into InputData.MediumPressure; this handler does not store
            // changes from field 5. The refresh that follows is unchained, so only this row
            // rereads its ranges.
            if( e.fieldIndex == 3 && InputData.MediumPressure != (double)e.value )
            {
                BeginDataUpdate( false, false );
                try
                {
                    InputData.MediumPressure = (double)e.value;
                    Update_CO2_MidPressure( UIChainMode.Unchained, UIResetMode.Normal, null );
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Gas cooler outlet row with a single edit at field 3 and its unit label at field 4.
        /// </summary>
        protected void AddInput_CO2_GasCoolOut()
        {
            InputElement inputElement = new InputElement( (int)InputID.TempGasCooler, InputElementType.LabelEditEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "HHK_GasCoolingOutlet", true, true ),
                    null,
                    null,
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_GasCoolOut );
            InputElements.Add( inputElement );
            Update_CO2_GasCoolOut( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_GasCoolOut( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.TempGasCooler );
                if( el == null )
                    return;
            }

            // Reset mode lets the calculation supply its default value, which is then stored
            // below.
            EditResult gasCoolOutEdit = ((CalculationCO2)Calculation).GetGasCoolOutEdit( reset == UIResetMode.Reset );
            if( gasCoolOutEdit.ErrorCode == 0 )
            {
                InputNumber field = (InputNumber)el.Fields[3];
                field.Minimum = gasCoolOutEdit.Min;
                field.Maximum = gasCoolOutEdit.Max;
                field.AutoText = gasCoolOutEdit.Text;
                field.Value = gasCoolOutEdit.Value;
                field.Unit = gasCoolOutEdit.Unit;
                el.SetField( 4, gasCoolOutEdit.Unit );
                // The enabled state changes only when the result has no error; after an error the
                // previous state stays.
                el.EnableFields( true, false, false, gasCoolOutEdit.Enabled, true );
                // The calculation's value is copied back into InputData.TempGasCooler after every
                // successful refresh, so the stored input always matches what the field shows,
                // including a reset default.
                InputData.TempGasCooler = gasCoolOutEdit.Value;
            }
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_GasCoolOut( chain, reset );
        }

        private void ChangeEvent_CO2_GasCoolOut( object sender, InputChangeEventArgs e )
        {
            // Writes TempGasCooler and nothing else; no chain link runs.
            if( e.fieldIndex == 3 && InputData.TempGasCooler != (double)e.value )
            {
                BeginDataUpdate( false, false );
                try
                {
                    InputData.TempGasCooler = (double)e.value;
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Inner subcooling row with a single edit at field 3; its label switches with the system
        /// design.
        /// </summary>
        protected void AddInput_CO2_SubCoolInt()
        {
            InputElement inputElement = new InputElement( (int)InputID.SubcoolingTemp, InputElementType.LabelEditEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "PAR_TLCrel", true, true ),
                    null,
                    null,
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_SubCoolInt );
            InputElements.Add( inputElement );
            Update_CO2_SubCoolInt( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_SubCoolInt( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.SubcoolingTemp );
                if( el == null )
                    return;
            }

            EditResult[] subCoolEdit = ((CalculationCO2)Calculation).GetSubCoolIntEdit( reset == UIResetMode.Reset );
            // Needs exactly two results, with entry 1 free of errors. Otherwise the field keeps
            // its previous range, value and enabled state.
            if( subCoolEdit.Length == 2 && subCoolEdit[1].ErrorCode == 0 )
            {
                InputNumber field = (InputNumber)el.Fields[3];
                field.Minimum = subCoolEdit[1].Min;
                field.Maximum = subCoolEdit[1].Max;
                field.AutoText = subCoolEdit[1].Text;
                field.Value = subCoolEdit[1].Value;
                field.Unit = subCoolEdit[1].Unit;
                el.SetField( 4, subCoolEdit[1].Unit );
                el.EnableFields( true, false, false, subCoolEdit[1].Enabled, true );
            }
            // The label text depends on the design and is updated even when the edit could not be
            // filled.
            InputLabel field1 = (InputLabel)el.Fields[0];
            if( InputData.SystemDesign == enSystemDesign.Subcooling )
                field1.UpdateText( "SEL_LiqTempMode_LiquidSubcooling", true );
            else
                field1.UpdateText( "PAR_TLCrel", true );
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_SubCoolInt( chain, reset );
        }

        private void ChangeEvent_CO2_SubCoolInt( object sender, InputChangeEventArgs e )
        {
            // Only field 3 passes this test, so the index expression gives 1 here and the value
            // lands in TempSubCoolIntArray[1].
            if( e.fieldIndex == 3 )
            {
                double[] subCoolIntArray = InputData.TempSubCoolIntArray;
                int index = e.fieldIndex == 1 ? 0 : 1;
                if( subCoolIntArray[index] != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        subCoolIntArray[index] = (double)e.value;
                        InputData.TempSubCoolIntArray = subCoolIntArray;
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// High pressure row: a check button for Flags_CO2HighPressure, null fields 1 and 2, an
        /// edit at field 3 and its unit label at field 4.
        /// </summary>
        protected void AddInput_CO2_HighPressure()
        {
            InputElement inputElement = new InputElement( (int)InputID.HighPressState, InputElementType.CheckBoxEditEditLabel,
              true, new InputField[]
              {
                    new InputCheckButton( Calculation.Options, "GLOB_Highpressure", true, false, true ),
                    null,
                    null,
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_HighPressure );
            InputElements.Add( inputElement );
            Update_CO2_HighPressure( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_HighPressure( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.HighPressState );
                if( el == null )
                    return;
            }

            // The check box always mirrors Calculation.Input.Flags_CO2HighPressure, before the
            // edit is filled.
            el.SetField( 0, Calculation.Input.Flags_CO2HighPressure );

            EditResult highPressureEdit = ((CalculationCO2)Calculation).GetHighPressureEdit( reset == UIResetMode.Reset );
            if( highPressureEdit.ErrorCode == 0 )
            {
                InputNumber field = (InputNumber)el.Fields[3];
                field.Minimum = highPressureEdit.Min;
                field.Maximum = highPressureEdit.Max;
                field.AutoText = highPressureEdit.Text;
                field.Value = highPressureEdit.Value;
                field.Unit = highPressureEdit.Unit;
                el.SetField( 4, highPressureEdit.Unit );
                el.EnableFields( true, highPressureEdit.Enabled, true );
                // As in the gas cooler row, the calculated value is copied back into
                // InputData.HighPressure.
                InputData.HighPressure = highPressureEdit.Value;
            }
            el.EnableFields( true, false, false, highPressureEdit.Enabled, true );
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_HighPressure( chain, reset );
        }

        private void ChangeEvent_CO2_HighPressure( object sender, InputChangeEventArgs e )
        {
            // Field 0 stores the flag and refreshes this row in chained mode, which also carries
            // on through the gas cooler row and the rows below. Field 3 only stores
            // InputData.HighPressure.
            if( e.fieldIndex == 0 )
            {
                if( Calculation.Input.Flags_CO2HighPressure != (bool)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        Calculation.Input.Flags_CO2HighPressure = (bool)e.value;
                        Update_CO2_HighPressure( UIChainMode.Chained, UIResetMode.Normal, null );
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
            else if( e.fieldIndex == 3 && InputData.HighPressure != (double)e.value )
            {
                BeginDataUpdate( false, false );
                try
                {
                    InputData.HighPressure = (double)e.value;
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Group box for the sideload settings. Field 0 is the title button and field 1 a check
        /// button holding Flags_CO2Sideload. Unlike the other AddInput methods, this one runs no
        /// initial Update.
        /// </summary>
        protected void AddInput_CO2_SideloadGroup()
        {
            InputElement inputElement = new InputElement( (int)InputID.Co2SideloadGroup, InputElementType.GroupBox,
              true, new InputField[]
              {
                    new InputCheckButton( Calculation.Options, "FO2_Sideload", true, true, true ),
                    new InputCheckButton( Calculation.Options, "", true, Calculation.Input.Flags_CO2Sideload, true ), null
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_SideloadGroup );
            InputElements.Add( inputElement );
        }

        protected void Update_CO2_SideloadGroup( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.Co2SideloadGroup );
                if( el == null )
                    return;
            }
            // Mirrors Flags_CO2Sideload into the check button at field 1.
            el.SetField( 1, Calculation.Input.Flags_CO2Sideload );
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_SideloadGroup( chain, reset );
        }

        private void ChangeEvent_CO2_SideloadGroup( object sender, InputChangeEventArgs e )
        {
            // Stores the flag and calls ChainUpdate_CO2_SideloadGroup, whose body is empty, so no
            // other element is refreshed.
            if( e.fieldIndex == 1 && (bool)e.value != Calculation.Input.Flags_CO2Sideload )
            {
                BeginDataUpdate( false, false );
                try
                {
                    Calculation.Input.Flags_CO2Sideload = (bool)e.value;
                    ChainUpdate_CO2_SideloadGroup( UIChainMode.Chained, UIResetMode.Normal );
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Sideload capacity: a label, an edit with lower bound 0 and no upper bound, started from
        /// Co2SideloadCapacity, and a unit label.
        /// </summary>
        protected void AddInput_CO2_SideloadCapacity()
        {
            InputElement inputElement = new InputElement( (int)InputID.Co2SideloadCapa, InputElementType.LabelEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "GLOB_KLeis", true, true ),
                    new InputNumber( Calculation.Options, Calculation.Input.Co2SideloadCapacity, false, 0, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_SideloadCapacity );
            InputElements.Add( inputElement );
            Update_CO2_SideloadCapacity( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_SideloadCapacity( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.Co2SideloadCapa );
                if( el == null )
                    return;
            }

            EditResult co2SideloadCapacityEdit = ((CalculationCO2)Calculation).GetCO2SideloadCapacityEdit( reset == UIResetMode.Reset );
            if( co2SideloadCapacityEdit.ErrorCode == 0 )
            {
                InputNumber field = (InputNumber)el.Fields[1];
                field.Minimum = co2SideloadCapacityEdit.Min;
                field.Maximum = co2SideloadCapacityEdit.Max;
                field.AutoText = co2SideloadCapacityEdit.Text;
                field.Value = co2SideloadCapacityEdit.Value;
                field.Unit = co2SideloadCapacityEdit.Unit;
                el.SetField( 2, co2SideloadCapacityEdit.Unit );
                el.EnableFields( true, co2SideloadCapacityEdit.Enabled, true );
            }
            // Continues to ChainUpdate_CO2_SideloadPower, an empty link, so in chained mode the
            // refresh stops here.
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_SideloadPower( chain, reset );
        }

        private void ChangeEvent_CO2_SideloadCapacity( object sender, InputChangeEventArgs e )
        {
            if( e.fieldIndex == 1 && Calculation.Input.Co2SideloadCapacity != (double)e.value )
            {
                BeginDataUpdate( false, false );
                try
                {
                    Calculation.Input.Co2SideloadCapacity = (double)e.value;
                    // Also passes through the empty sideload power link, so only the stored
                    // capacity changes.
                    ChainUpdate_CO2_SideloadPower( UIChainMode.Chained, UIResetMode.Normal );
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Sideload useful superheat: a label, an edit with lower bound 0 started from
        /// Co2SideloadTempUsefSuperh, and a unit label.
        /// </summary>
        protected void AddInput_CO2_SideloadUsefulOverheat()
        {
            InputElement inputElement = new InputElement( (int)InputID.Co2SideloadUsefOverheat, InputElementType.LabelEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "GLOB_TTn", true, true ),
                    new InputNumber( Calculation.Options, Calculation.Input.Co2SideloadTempUsefSuperh, false, 0, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_SideloadUsefulOverheat );
            InputElements.Add( inputElement );
            Update_CO2_SideloadUsefulOverheat( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_SideloadUsefulOverheat( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.Co2SideloadUsefOverheat );
                if( el == null )
                    return;
            }

            EditResult overheatEdit = ((CalculationCO2)Calculation).GetCO2SideloadUsefulOverheatEdit( reset == UIResetMode.Reset );
            if( overheatEdit.ErrorCode == 0 )
            {
                InputNumber field = (InputNumber)el.Fields[1];
                field.Minimum = overheatEdit.Min;
                field.Maximum = overheatEdit.Max;
                field.AutoText = overheatEdit.Text;
                field.Value = overheatEdit.Value;
                field.Unit = overheatEdit.Unit;
                el.SetField( 2, overheatEdit.Unit );
                el.EnableFields( true, overheatEdit.Enabled, true );
            }
            // Ends in an empty link, like the sideload capacity row.
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_SideloadUsefulOverheat( chain, reset );
        }

        private void ChangeEvent_CO2_SideloadUsefulOverheat( object sender, InputChangeEventArgs e )
        {
            if( e.fieldIndex == 1 && Calculation.Input.Co2SideloadTempUsefSuperh != (double)e.value )
            {
                BeginDataUpdate( false, false );
                try
                {
                    Calculation.Input.Co2SideloadTempUsefSuperh = (double)e.value;
                    ChainUpdate_CO2_SideloadUsefulOverheat( UIChainMode.Chained, UIResetMode.Normal );
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Check button plus edit bound to Co2IwtTkStage. The edit starts enabled according to
        /// Flags_CO2Iwt, with the range -273 to 300 until the first Update replaces the range.
        /// </summary>
        protected void AddInput_CO2_IwtTkStufe()
        {
            InputElement inputElement = new InputElement( (int)InputID.IwtTkStufeMain, InputElementType.CheckBoxEditEditLabel,
              true, new InputField[]
              {
                    new InputCheckButton( Calculation.Options, "FCO2_IWTTK", true, false, true ),
                    new InputNumber( Calculation.Options, Calculation.Input.Co2IwtTkStage, Calculation.Input.Flags_CO2Iwt, -273, 300 ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_IwtTkStufe );
            InputElements.Add( inputElement );
            Update_CO2_IwtTkStufe( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_IwtTkStufe( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.IwtTkStufeMain );
                if( el == null )
                    return;
            }
            // Like the desuperheater row, this row exists only for the LT stage and is hidden
            // otherwise.
            if( InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.LT ) )
            {
                // Fetched from Calculation directly, without the CalculationCO2 cast used
                // elsewhere.
                EditResult co2IwtTkStufeEdit = Calculation.GetCO2IwtTkStufeEdit( reset == UIResetMode.Reset );
                if( co2IwtTkStufeEdit.ErrorCode == 0 )
                {
                    // The check box shows the result's Enabled value, not Flags_CO2Iwt directly.
                    // While disabled, the edit shows -- in place of the calculated text.
                    el.SetField( 0, co2IwtTkStufeEdit.Enabled );
                    InputNumber field = (InputNumber)el.Fields[1];
                    field.Minimum = co2IwtTkStufeEdit.Min;
                    field.Maximum = co2IwtTkStufeEdit.Max;
                    field.AutoText = co2IwtTkStufeEdit.Enabled ? co2IwtTkStufeEdit.Text : "--";
                    field.Value = co2IwtTkStufeEdit.Value;
                    field.Unit = co2IwtTkStufeEdit.Unit;
                    el.SetField( 2, co2IwtTkStufeEdit.Unit );
                }
                else
                    co2IwtTkStufeEdit.Enabled = false;
                // On an error Enabled is forced to false, so the edit is locked while the row
                // stays visible.
                el.EnableFields( true, co2IwtTkStufeEdit.Enabled, true );
                el.IsVisible = true;
            }
            else
                el.IsVisible = false;
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_IwtTkStage( chain, reset );
        }

        private void ChangeEvent_CO2_IwtTkStufe( object sender, InputChangeEventArgs e )
        {
            // Field 0 stores Flags_CO2Iwt and reruns this row in chained mode to pick up the new
            // enabled state. Field 1 stores Co2IwtTkStage and goes straight to the power frequency
            // link.
            if( e.fieldIndex == 0 )
            {
                if( (bool)e.value != Calculation.Input.Flags_CO2Iwt )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        Calculation.Input.Flags_CO2Iwt = (bool)e.value;
                        Update_CO2_IwtTkStufe( UIChainMode.Chained, UIResetMode.Normal, null );
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
            else if( e.fieldIndex == 1 && Calculation.Input.Co2IwtTkStage != (double)e.value )
            {
                BeginDataUpdate( false, false );
                try
                {
                    Calculation.Input.Co2IwtTkStage = (double)e.value;
                    ChainUpdate_CO2_IwtTkStage( UIChainMode.Chained, UIResetMode.Normal );
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Capacity row with two edit/unit pairs for CapacityArray[0] and CapacityArray[1], laid
        /// out like the evaporating temperature row.
        /// </summary>
        protected void AddInput_CO2_Capacity()
        {
            InputElement inputElement = new InputElement( (int)InputID.CapacityMA, InputElementType.LabelEditEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "GLOB_KLeis", true, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_Capacity );
            InputElements.Add( inputElement );
            Update_CO2_Capacity( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_Capacity( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.CapacityMA );
                if( el == null )
                    return;
            }

            // The first pair is shown only with the LT stage on.
            el.Fields[1].Visible = el.Fields[2].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.LT );

            EditResult[] co2CapacityEdit = ((CalculationCO2)Calculation).GetCO2CapacityEdit( reset == UIResetMode.Reset );

            if( co2CapacityEdit.Length == 2 )
            {
                // The loop maps result 0 to field 1 and result 1 to field 3, each with its unit
                // label one field to the right, at fields 2 and 4.
                for( int index = 0; index < 2; ++index )
                {
                    if( co2CapacityEdit[index].ErrorCode == 0 )
                    {
                        int fldIndex = index == 0 ? 1 : 3;
                        InputNumber field2 = (InputNumber)el.Fields[fldIndex];
                        field2.Minimum = co2CapacityEdit[index].Min;
                        field2.Maximum = co2CapacityEdit[index].Max;
                        field2.AutoText = co2CapacityEdit[index].Text;
                        field2.Value = co2CapacityEdit[index].Value;
                        field2.Unit = co2CapacityEdit[index].Unit;
                        el.SetField( fldIndex + 1, co2CapacityEdit[index].Unit );
                    }
                    else
                        co2CapacityEdit[index].Enabled = false;
                }
                el.EnableFields( true, co2CapacityEdit[0].Enabled, true, co2CapacityEdit[1].Enabled, true );
            }

            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_Capacity( chain, reset );
        }

        private void ChangeEvent_CO2_Capacity( object sender, InputChangeEventArgs e )
        {
            // Field 1 stores CapacityArray[0] and field 3 stores CapacityArray[1]. BeginDataUpdate
            // runs even when the value is unchanged, and EndDataUpdate always follows. No chain
            // link runs.
            if( e.fieldIndex == 1 || e.fieldIndex == 3 )
            {
                try
                {
                    BeginDataUpdate( false, false );
                    int index = e.fieldIndex == 1 ? 0 : 1;
                    double[] capacityArray = Calculation.Input.CapacityArray;
                    if( capacityArray[index] != (double)e.value )
                    {
                        capacityArray[index] = (double)e.value;
                        Calculation.Input.CapacityArray = capacityArray;
                    }
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Compressor count row: one combo each for LT, MT, PA and the ejector, first created with
        /// the ComprCountArray entries.
        /// </summary>
        protected void AddInput_CO2_CompressorCount()
        {
            InputElement inputElement = new InputElement( (int)InputID.ComprCountCBox, InputElementType.LabelComboBoxComboBox,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "PAR_Cnt", true, true ),
                    new InputComboBox( Calculation.Options, InputData.ComprCountArray[0], true ),
                    new InputComboBox( Calculation.Options, InputData.ComprCountArray[1], true ),
                    new InputComboBox( Calculation.Options, InputData.ComprCountArray[2], true ),
                    new InputComboBox( Calculation.Options, InputData.ComprCountArray[3], true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_CompressorCount );
            InputElements.Add( inputElement );
            Update_CO2_CompressorCount( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_CompressorCount( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.ComprCountCBox );
                if( el == null )
                    return;
            }

            // Same stage and ejector visibility as the series row.
            el.Fields[1].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.LT );
            el.Fields[3].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.PA );
            el.Fields[4].Visible = InputData.CO2EjectorEnabled;

            List<ComboBoxElement> list = new List<ComboBoxElement>();
            for( enCO2Step step = enCO2Step.LT; step <= enCO2Step.EJ; ++step )
            {
                int index1 = (int)step;
                InputComboBox field = (InputComboBox)el.Fields[index1 + 1];
                // A stored count that is missing from the list selects position 0.
                int index2 = 0;
                // The list is requested by step number as int; ComprCountArray uses the same step
                // order.
                GetGenericListResult<int> selectionList = Calculation.GetCompressorCountSelectionList( index1 );
                if( selectionList.ErrorCode == 0 )
                {
                    for( int index3 = 0; index3 < selectionList.Data.Count; ++index3 )
                    {
                        int num = selectionList.Data[index3].value;
                        if( num == InputData.ComprCountArray[index1] )
                            index2 = index3;
                        list.Add( new ComboBoxElement( Calculation.Options, selectionList.Data[index3].text, false, num ) );
                    }
                }
                field.UpdateComboBox( list.ToArray(), index2 );
                list.Clear();
                // In reset mode SetEvenComprRatio is called for every step after its combo is
                // filled.
                if( reset == UIResetMode.Reset )
                    ((CalculationCO2)Calculation).SetEvenComprRatio( index1 );
            }
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_CompressorCount( chain, reset );
        }

        private void ChangeEvent_CO2_CompressorCount( object sender, InputChangeEventArgs e )
        {
            try
            {
                BeginDataUpdate( false, false );
                // Fields 1 to 4 map to ComprCountArray entries 0 to 3.
                if( e.fieldIndex >= 1 && e.fieldIndex <= 4 )
                {
                    int index = e.fieldIndex - 1;
                    if( index < InputData.ComprCountArray.Length && InputData.ComprCountArray[index] != (int)e.value )
                    {
                        int[] comprCountArray = InputData.ComprCountArray;
                        comprCountArray[index] = (int)e.value;
                        InputData.ComprCountArray = comprCountArray;
                        ((CalculationCO2)Calculation).SetEvenComprRatio( index );
                        // Refreshes only the compressor rows, unchained, passing null because the
                        // rows are looked up by their own IDs. The frequency sliders and the rows
                        // below are not refreshed.
                        Update_CO2_CompressorTypeOrRatio( UIChainMode.Unchained, UIResetMode.Normal, null, true );
                    }
                }
            }
            finally
            {
                EndDataUpdate();
            }
        }

        protected void AddInput_CO2_CompressorTypeOrRatio()
        {
            // Builds ten compressor rows in two forms each. A type row with ID 50000 + n has the
            // label # n+1 and combos for LT, MT, PA and the ejector. A ratio row with ID 50100 + n
            // has three percentage edits from 0 to 100 with % labels, then an ejector combo.
            // Flags_PreselCapa decides which of the two forms is visible.
            for( int index = 0; index < 10; ++index )
            {
                InputElement inputElement = new InputElement( 50000 + index, InputElementType.LabelComboBoxComboBox,
                  true, new InputField[]
                  {
                        new InputLabel( Calculation.Options, string.Format( "# {0}", index + 1 ), false, true ),
                        new InputComboBox( Calculation.Options, "", true ),
                        new InputComboBox( Calculation.Options, "", true ),
                        new InputComboBox( Calculation.Options, "", true ),
                        new InputComboBox( Calculation.Options, "SEL_UsageType_Auto", true )
                  } );
                inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_CompressorType );
                InputElements.Add( inputElement );
                inputElement = new InputElement( 50100 + index, InputElementType.LabelEditEditLabel,
                  true, new InputField[]
                  {
                        new InputLabel( Calculation.Options, string.Format( "# {0}", index + 1 ), false, true ), new InputNumber( Calculation.Options, 0, true, 0, 100 ), new InputLabel( Calculation.Options, "%", false, true ), new InputNumber( Calculation.Options, 0, true, 0, 100 ), new InputLabel( Calculation.Options, "%", false, true ), new InputNumber( Calculation.Options, 0, true, 0, 100 ), new InputLabel( Calculation.Options, "%", false, true ), new InputComboBox( Calculation.Options, "SEL_UsageType_Auto", true )
                  } );
                inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_CompressorRatio );
                InputElements.Add( inputElement );
                // The frequency slider element is inserted right after the first pair, so in
                // InputElements it sits between compressor #1 and compressor #2.
                if( index == 0 )
                    AddInput_CO2_ExtFU();
            }
            // One reset-mode refresh for all twenty rows once they exist; the rows get no Update
            // when they are added.
            Update_CO2_CompressorTypeOrRatio( UIChainMode.Unchained, UIResetMode.Reset, null, false );
        }

        /// <summary>
        /// Fills and shows the compressor rows. In type mode it fetches each step's compressor list
        /// once and shares it across all rows; in capacity mode it fills the ratio edits row by
        /// row. Which rows and fields are visible depends on ComprCountArray, the stage bits and
        /// the ejector switch.
        /// </summary>
        protected void Update_CO2_CompressorTypeOrRatio( UIChainMode chain, UIResetMode reset, InputElement el = null, bool visiblityOnly = false )
        {
            GetComprListResult comprListResult1 = null;
            GetComprListResult comprListResult2 = null;
            GetComprListResult comprListResult3 = null;
            GetComprListResult comprListResult4 = null;
            GetComprListResult comprListResult5 = null;
            GetComprListResult comprListResult6 = null;
            // Lists are fetched only in type mode. In capacity mode the LT, MT and PA results stay
            // null, and the type rows that would use them are not filled.
            if( !InputData.Flags_PreselCapa )
            {
                comprListResult1 = ((CalculationCO2)Calculation).GetComprList( enCO2Step.LT, reset == UIResetMode.Reset, 0, 10 );
                // For MT with series All or T67, the first compressor gets its own list:
                // firstcompr is set to true around a call with the arguments 0, 1, and then reset
                // to false before a 1, 9 call for the remaining rows. Any other series uses a
                // single 0, 10 call.
                if( InputData.SeriesArray[1] == enSeries.All || InputData.SeriesArray[1] == enSeries.T67 )
                {
                    ((CalculationCO2)Calculation).firstcompr = true;
                    comprListResult5 = ((CalculationCO2)Calculation).GetComprList( enCO2Step.MT, reset == UIResetMode.Reset, 0, 1 );
                    ((CalculationCO2)Calculation).firstcompr = false;
                    comprListResult2 = ((CalculationCO2)Calculation).GetComprList( enCO2Step.MT, reset == UIResetMode.Reset, 1, 9 );
                }
                else
                    comprListResult2 = ((CalculationCO2)Calculation).GetComprList( enCO2Step.MT, reset == UIResetMode.Reset, 0, 10 );
                // The same split is applied to PA, driven by SeriesArray[2].
                if( InputData.SeriesArray[2] == enSeries.All || InputData.SeriesArray[2] == enSeries.T67 )
                {
                    ((CalculationCO2)Calculation).firstcompr = true;
                    comprListResult6 = ((CalculationCO2)Calculation).GetComprList( enCO2Step.PA, reset == UIResetMode.Reset, 0, 1 );
                    ((CalculationCO2)Calculation).firstcompr = false;
                    comprListResult3 = ((CalculationCO2)Calculation).GetComprList( enCO2Step.PA, reset == UIResetMode.Reset, 1, 9 );
                }
                else
                    comprListResult3 = ((CalculationCO2)Calculation).GetComprList( enCO2Step.PA, reset == UIResetMode.Reset, 0, 10 );
            }
            // The ejector list is fetched in both modes. In capacity mode Update_CO2_EjectorType
            // ignores it and offers only Auto.
            GetComprListResult comprListResult7 = ((CalculationCO2)Calculation).GetComprList( enCO2Step.EJ, reset == UIResetMode.Reset, 0, 10 );
            bool flag1 = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.LT );
            bool flag2 = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.PA );
            int[] comprCountArray = InputData.ComprCountArray;
            for( int index = 0; index < 10; ++index )
            {
                // Row n shows a step when n is below that step's count and, for LT, PA and the
                // ejector, that stage is on; MT depends on its count only. Example: counts {2, 3,
                // 1, 0}, LT on, PA off: rows 0 and 1 show LT and MT, row 2 shows MT only, rows 3
                // to 9 are hidden.
                bool flag3 = index < comprCountArray[0] & flag1;
                bool flag4 = index < comprCountArray[1];
                bool flag5 = index < comprCountArray[2] & flag2;
                bool flag6 = index < comprCountArray[3] && InputData.CO2EjectorEnabled;
                el = FindElement( 50000 + index );
                if( el != null )
                {
                    // comprListResult4 is left null in this method, so LT row 0 uses the main LT
                    // list. MT and PA row 0 use their first-compressor list when one was fetched.
                    if( flag3 && !InputData.Flags_PreselCapa )
                        Update_CO2_CompressorType( 1, comprListResult1, comprListResult4, reset, el );
                    if( flag4 && !InputData.Flags_PreselCapa )
                        Update_CO2_CompressorType( 2, comprListResult2, comprListResult5, reset, el );
                    if( flag5 && !InputData.Flags_PreselCapa )
                        Update_CO2_CompressorType( 3, comprListResult3, comprListResult6, reset, el );
                    if( flag6 && !InputData.Flags_PreselCapa )
                        Update_CO2_EjectorType( 4, comprListResult7, reset, el );
                    // | binds tighter than &&, so this reads as (any step shown) && type mode.
                    el.IsVisible = flag3 | flag4 | flag5 | flag6 && !InputData.Flags_PreselCapa;
                    el.ShowFields( true, flag3, flag4, flag5, flag6 );
                }
                el = FindElement( 50100 + index );
                if( el != null )
                {
                    // Ratio edits sit at fields 1, 3 and 5 for LT, MT and PA, leaving the % label
                    // of each at the next field.
                    if( flag3 && InputData.Flags_PreselCapa )
                        Update_CO2_CompressorRatio( 1, enCO2Step.LT, reset, el );
                    if( flag4 && InputData.Flags_PreselCapa )
                        Update_CO2_CompressorRatio( 3, enCO2Step.MT, reset, el );
                    if( flag5 && InputData.Flags_PreselCapa )
                        Update_CO2_CompressorRatio( 5, enCO2Step.PA, reset, el );
                    if( flag6 && InputData.Flags_PreselCapa )
                        Update_CO2_EjectorType( 7, comprListResult7, reset, el );
                    el.IsVisible = flag3 | flag4 | flag5 | flag6 && InputData.Flags_PreselCapa;
                    // Each step owns an edit and its % label, so its flag is passed twice; the
                    // ejector has a single combo field.
                    el.ShowFields( true, flag3, flag3, flag4, flag4, flag5, flag5, flag6 );
                }
            }
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_CompressorType( chain, reset );
        }

        /// <summary>
        /// Fills one ejector combo. The row number comes from ElementId % 100; for example, element
        /// 50103 gives row 3.
        /// </summary>
        protected void Update_CO2_EjectorType( int field, GetComprListResult result, UIResetMode reset, InputElement el )
        {
            List<ComboBoxElement> list = new List<ComboBoxElement>();
            int index = el.ElementId % 100;
            int index1 = -1;
            // In capacity mode the combo holds only an Auto entry, which is selected.
            if( InputData.Flags_PreselCapa )
            {
                list.Add( new ComboBoxElement( Calculation.Options, "Auto", false, "Auto" ) );
                index1 = 0;
            }
            else
            {
                string[,] comprTypeArray = InputData.ComprTypeArray;
                string co2Ejektor1Typ = InputData.GetCO2EjektorTyp( index );
                if( result.ErrorCode == 0 )
                {
                    int index2 = 0;
                    foreach( GetComprListResult.comprdata comprdata in result.Data )
                    {
                        list.Add( new ComboBoxElement( Calculation.Options, comprdata.text, false, comprdata.type ) );
                        // An empty stored type never matches any entry.
                        if( string.IsNullOrEmpty( co2Ejektor1Typ ) == false && comprdata.type == co2Ejektor1Typ )
                            index1 = index2;
                        ++index2;
                    }
                    // A stored type that is not in the list, or is empty, is appended as an extra
                    // entry and selected, so the combo keeps showing what InputData holds. This
                    // runs only when the list loaded without error; after an error the combo gets
                    // an empty list with index -1.
                    if( index1 < 0 )
                    {
                        index1 = list.Count;
                        list.Add( new ComboBoxElement( Calculation.Options, co2Ejektor1Typ, false, co2Ejektor1Typ ) );
                    }
                }
                else
                    GlobalOptions.WriteLog( "Update_CO2_EjectorType", "Error in GetEjektorList()", result.ErrorText, Calculation.Input.ModulID.ToString() );
            }
            ((InputComboBox)el.Fields[field]).UpdateComboBox( list.ToArray(), index1 );
        }

        /// <summary>
        /// Fills one compressor type combo. field is 1, 2 or 3 for LT, MT or PA, and field - 1
        /// selects the ComprTypeArray row; the column is the compressor number from ElementId %
        /// 100.
        /// </summary>
        protected void Update_CO2_CompressorType( int field, GetComprListResult result, GetComprListResult result1, UIResetMode reset, InputElement el )
        {
            List<ComboBoxElement> list = new List<ComboBoxElement>();
            string[,] comprTypeArray = InputData.ComprTypeArray;
            int index1 = el.ElementId % 100;
            int index2 = -1;
            string str = InputData.ComprTypeArray[field - 1, index1];
            // Row 0 uses result1 when the caller fetched a separate first-compressor list. Every
            // other row, and row 0 without result1, uses result.
            if( index1 == 0 && result1 != null )
            {
                if( result1.ErrorCode == 0 )
                {
                    int index3 = 0;
                    foreach( GetComprListResult.comprdata comprdata in result1.Data )
                    {
                        list.Add( new ComboBoxElement( Calculation.Options, comprdata.text, false, comprdata.type ) );
                        if( string.IsNullOrEmpty( str ) == false && comprdata.type == str )
                            index2 = index3;
                        ++index3;
                    }
                    // Unlike the ejector combo, a stored type that is not found is not appended;
                    // the selection moves to NewItemIndex, and ComprTypeArray is not changed.
                    if( index2 < 0 )
                        index2 = result1.NewItemIndex;
                }
                else
                    GlobalOptions.WriteLog( "Update_CO2_CompressorType", "Error in GetComprList()", result1.ErrorText, Calculation.Input.ModulID.ToString() );
            }
            else if( result.ErrorCode == 0 )
            {
                int index3 = 0;
                foreach( GetComprListResult.comprdata comprdata in result.Data )
                {
                    list.Add( new ComboBoxElement( Calculation.Options, comprdata.text, false, comprdata.type ) );
                    if( string.IsNullOrEmpty( str ) == false && comprdata.type == str )
                        index2 = index3;
                    ++index3;
                }
                if( index2 < 0 )
                    index2 = result.NewItemIndex;
            }
            else
                GlobalOptions.WriteLog( "Update_CO2_CompressorType", "Error in GetComprList()", result.ErrorText, Calculation.Input.ModulID.ToString() );
            ((InputComboBox)el.Fields[field]).UpdateComboBox( list.ToArray(), index2 );
        }

        /// <summary>
        /// Fills one ratio edit. field is 1, 3 or 5, and the unit label sits at field + 1. The step
        /// and the row number select the ratio from GetComprRatioEdit.
        /// </summary>
        protected void Update_CO2_CompressorRatio( int field, enCO2Step step, UIResetMode reset, InputElement el )
        {
            int index = el.ElementId % 100;
            EditResult comprRatioEdit = ((CalculationCO2)Calculation).GetComprRatioEdit( step, index );
            if( comprRatioEdit.ErrorCode == 0 )
            {
                InputNumber field1 = (InputNumber)el.Fields[field];
                field1.Minimum = comprRatioEdit.Min;
                field1.Maximum = comprRatioEdit.Max;
                field1.AutoText = comprRatioEdit.Text;
                field1.Value = comprRatioEdit.Value;
                field1.Unit = comprRatioEdit.Unit;
                el.SetField( field + 1, comprRatioEdit.Unit );
                el.EnableFields( true, comprRatioEdit.Enabled, true );
            }
        }

        private void ChangeEvent_CO2_CompressorType( object sender, InputChangeEventArgs e )
        {
            // The sender is the row element, and ElementId % 100 recovers the compressor number;
            // for example, 50002 gives 2.
            int index1 = ( sender as InputElement ).ElementId % 100;
            if( e.fieldIndex >= 1 && e.fieldIndex <= 4 )
            {
                BeginDataUpdate( false, false );
                try
                {
                    int index2 = e.fieldIndex - 1;
                    // Field 1 to 4 becomes ComprTypeArray row 0 to 3, provided the array has that
                    // many rows.
                    if( index2 < InputData.ComprTypeArray.GetLength( 0 ) )
                    {
                        string[,] comprTypeArray = InputData.ComprTypeArray;
                        if( comprTypeArray[index2, index1] != (string)e.value )
                        {
                            comprTypeArray[index2, index1] = (string)e.value;
                            InputData.ComprTypeArray = comprTypeArray;
                            // After a type change only the frequency slider element is refreshed,
                            // unchained.
                            Update_CO2_ExtFU( UIChainMode.Unchained, UIResetMode.Normal, null );
                        }
                    }
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        private void ChangeEvent_CO2_CompressorRatio( object sender, InputChangeEventArgs e )
        {
            int index1 = ( sender as InputElement ).ElementId % 100;
            if( e.fieldIndex == 1 || e.fieldIndex == 3 || e.fieldIndex == 5 )
            {
                BeginDataUpdate( false, false );
                try
                {
                    // Fields 1, 3 and 5 map to ComprRatioArray rows 0, 1 and 2 by (fieldIndex - 1)
                    // / 2. The value arrives as a boxed double and is narrowed to float before the
                    // comparison, so a difference smaller than float precision counts as no
                    // change.
                    int index2 = ( e.fieldIndex - 1 ) / 2;
                    if( index2 < InputData.ComprRatioArray.GetLength( 0 ) )
                    {
                        float[,] comprRatioArray = InputData.ComprRatioArray;
                        if( comprRatioArray[index2, index1] != (float)(double)e.value )
                        {
                            comprRatioArray[index2, index1] = (float)(double)e.value;
                            InputData.ComprRatioArray = comprRatioArray;
                        }
                    }
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Frequency slider element: a label, three sliders for LT, MT and PA, and a hidden fifth
        /// number fixed to the range 0 to 100 with value 0.
        /// </summary>
        protected void AddInput_CO2_ExtFU()
        {
            InputNumber inputNumber = new InputNumber( Calculation.Options, 0, false, double.NegativeInfinity, double.PositiveInfinity );
            inputNumber.Minimum = 0.0;
            inputNumber.Maximum = 100.0;
            inputNumber.Value = 0;
            inputNumber.Visible = false;
            InputElement inputElement = new InputElement( (int)InputID.ExtFU, InputElementType.LabelSliderSlider,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "FLH_ComprFreq", true, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    inputNumber
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_ExtFU );
            InputElements.Add( inputElement );
            Update_CO2_ExtFU( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_ExtFU( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.ExtFU );
                if( el == null )
                    return;
            }
            // Only the LT and PA sliders have their visibility set here; the MT slider keeps its
            // visibility.
            el.Fields[1].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.LT );
            el.Fields[3].Visible = InputData.Co2EnabledStage.HasFlag( enCo2StageEnable.PA );

            bool[] flagArray = new bool[3];
            // Slider n + 1 is filled from GetCO2FreqSlider for step n. A slider whose result has
            // an error keeps its previous values and is disabled.
            for( enCO2Step index = enCO2Step.LT; index <= enCO2Step.PA; ++index )
            {
                EditResult co2FreqSlider = ((CalculationCO2)Calculation).GetCO2FreqSlider( index, reset == UIResetMode.Reset );
                if( co2FreqSlider.ErrorCode == 0 )
                {
                    InputNumber field = (InputNumber)el.Fields[(int)index + 1];
                    field.Minimum = co2FreqSlider.Min;
                    field.Maximum = co2FreqSlider.Max;
                    field.Value = co2FreqSlider.Value;
                    field.Unit = co2FreqSlider.Unit;
                    field.AutoText = co2FreqSlider.Text;
                    flagArray[(int)index] = co2FreqSlider.Enabled;
                }
                else
                    flagArray[(int)index] = false;
            }
            // The flags array holds one entry per slider, in step order, after the always-enabled
            // label.
            el.EnableFields( true, flagArray[0], flagArray[1], flagArray[2] );
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_ExtFU( chain, reset );
        }

        private void ChangeEvent_CO2_ExtFU( object sender, InputChangeEventArgs e )
        {
            // Fields 1 to 3 map to FCMotorFrequAry entries 0 to 2.
            if( e.fieldIndex >= 1 && e.fieldIndex <= 3 )
            {
                BeginDataUpdate( false, false );
                try
                {
                    int index = e.fieldIndex - 1;
                    int[] mtFrequency = InputData.FCMotorFrequAry;
                    // The slider value is truncated to int: 49.7 becomes 49. There is no equality
                    // test, so every event writes the value and refreshes the sliders.
                    mtFrequency[index] = (int)(double)e.value;
                    InputData.FCMotorFrequAry = mtFrequency;
                    // Reuses the sender element and runs unchained, so only the sliders are read
                    // again from the calculation.
                    Update_CO2_ExtFU( UIChainMode.Unchained, UIResetMode.Normal, sender as InputElement );
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// Parallel sideload row, registered under the ID IHXParallelCO2Label: a check button at
        /// field 0, null fields 1 to 4, an edit at field 5 and its unit label at field 6.
        /// </summary>
        protected void AddInput_CO2_ParallelSideload()
        {
            InputElement inputElement = new InputElement( (int)InputID.IHXParallelCO2Label, InputElementType.CheckBoxEditEditLabel,
              true, new InputField[]
              {
                    new InputCheckButton( Calculation.Options, "FCO2_ParallelSideload", true, false, true ), null, null, null, null, new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ), new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_ParallelSideload );
            InputElements.Add( inputElement );
            Update_CO2_ParallelSideload( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_ParallelSideload( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.IHXParallelCO2Label );
                if( el == null )
                    return;
            }
            bool e = true;
            // While the ejector is on, the flag is forced off and the check box is disabled
            // further down.
            if( Calculation.Input.CO2EjectorEnabled )
            {
                Calculation.Input.Flags_CO2ParallelSideload = false;
                e = false;
            }
            el.SetField( 0, Calculation.Input.Flags_CO2ParallelSideload );
            EditResult parallelSideloadEdit = ((CalculationCO2)Calculation).GetParallelSideloadEdit( reset == UIResetMode.Reset );
            if( parallelSideloadEdit.ErrorCode == 0 )
            {
                InputNumber field = (InputNumber)el.Fields[5];
                field.Minimum = parallelSideloadEdit.Min;
                field.Maximum = parallelSideloadEdit.Max;
                field.AutoText = parallelSideloadEdit.Text;
                field.Value = parallelSideloadEdit.Value;
                field.Unit = parallelSideloadEdit.Unit;
                el.SetField( 6, parallelSideloadEdit.Unit );
            }
            else
                parallelSideloadEdit.Enabled = false;
            // The first value disables the check box while the ejector is on; the null slots 1 to
            // 4 are passed false.
            el.EnableFields( e, false, false, false, false, parallelSideloadEdit.Enabled, true );
            // Visible only in parallel mode.
            el.IsVisible = Calculation.Input.IsCo2ParallelMode;
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_ParallelSideload( chain, reset );
        }

        private void ChangeEvent_CO2_ParallelSideload( object sender, InputChangeEventArgs e )
        {
            // Field 0 stores the flag and reruns this row in chained mode, which continues with
            // the IHX row and the rows after it. Field 5 stores Co2ParallelSideloadCapacity.
            if( e.fieldIndex == 0 )
            {
                if( Calculation.Input.Flags_CO2ParallelSideload != (bool)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        Calculation.Input.Flags_CO2ParallelSideload = (bool)e.value;
                        Update_CO2_ParallelSideload( UIChainMode.Chained, UIResetMode.Normal, null );
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
            else if( e.fieldIndex == 5 && InputData.Co2ParallelSideloadCapacity != (double)e.value )
            {
                BeginDataUpdate( false, false );
                try
                {
                    InputData.Co2ParallelSideloadCapacity = (double)e.value;
                }
                finally
                {
                    EndDataUpdate();
                }
            }
        }

        /// <summary>
        /// IHX row whose two edits share one result: fields 3 and 4 for normal mode, fields 5 and 6
        /// for parallel mode. ShowFields makes only one of the pairs visible.
        /// </summary>
        protected void AddInput_CO2_IHXParallel()
        {
            InputElement inputElement = new InputElement( (int)InputID.IHXCO2Label, InputElementType.CheckBoxEditEditLabel,
              true, new InputField[]
              {
                    new InputCheckButton( Calculation.Options, "FCO2_IHXParallel", true, true, true ),
                    null,
                    null,
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_IHXParallel );
            InputElements.Add( inputElement );
            Update_CO2_IHXParallel( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_IHXParallel( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.IHXCO2Label );
                if( el == null )
                    return;
            }

            bool e = true;
            // The same ejector rule as the parallel sideload row: the flag is forced off and the
            // check box is disabled.
            if( Calculation.Input.CO2EjectorEnabled )
            {
                Calculation.Input.Flags_CO2IHXParallel = false;
                e = false;
            }
            el.SetField( 0, Calculation.Input.Flags_CO2IHXParallel );

            EditResult iHXParallelEdit = ((CalculationCO2)Calculation).GetIHXParallelEdit( reset == UIResetMode.Reset );
            if( iHXParallelEdit.ErrorCode == 0 )
            {
                InputNumber field1 = (InputNumber)el.Fields[3];
                InputNumber field2 = (InputNumber)el.Fields[5];
                // Both edits receive the same range, text, value and unit, so either visible pair
                // shows identical data.
                field1.Minimum = field2.Minimum = iHXParallelEdit.Min;
                field1.Maximum = field2.Maximum = iHXParallelEdit.Max;
                field1.AutoText = field2.AutoText = iHXParallelEdit.Text;
                field1.Value = field2.Value = iHXParallelEdit.Value;
                field1.Unit = field2.Unit = iHXParallelEdit.Unit;
                el.SetField( 4, iHXParallelEdit.Unit );
                el.SetField( 6, iHXParallelEdit.Unit );
                el.EnableFields( true, false, false, iHXParallelEdit.Enabled, false, iHXParallelEdit.Enabled, true );
            }
            else
                iHXParallelEdit.Enabled = false;
            // This call sets the check box from the ejector rule; after an error it also disables
            // both edits.
            el.EnableFields( e, false, false, iHXParallelEdit.Enabled, false, iHXParallelEdit.Enabled, true );

            bool flag = Calculation.Input.IsCo2ParallelMode;
            // Example: with parallel mode on, fields 5 and 6 are shown and fields 3 and 4 hidden;
            // with it off, the reverse. Fields 1 and 2 are null and stay hidden.
            el.ShowFields( true, false, false, !flag, !flag, flag, flag );
            InputCheckButton field3 = (InputCheckButton)el.Fields[0];
            // The check button caption switches with the system design.
            if( InputData.SystemDesign == enSystemDesign.Subcooling )
                field3.UpdateText( "FCO2_IHX", true );
            else
                field3.UpdateText( "FCO2_IHXParallel", true );
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_IHXParallel( chain, reset );
        }

        private void ChangeEvent_CO2_IHXParallel( object sender, InputChangeEventArgs e )
        {
            // Field 0 stores Flags_CO2IHXParallel and then refreshes from the parallel sideload
            // row, whose chain comes back into this row and continues onward. Fields 3 and 5 both
            // store Co2IHXParallelCapacity.
            if( e.fieldIndex == 0 )
            {
                if( Calculation.Input.Flags_CO2IHXParallel != (bool)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        Calculation.Input.Flags_CO2IHXParallel = (bool)e.value;
                        Update_CO2_ParallelSideload( UIChainMode.Chained, UIResetMode.Normal, null );
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
            else if( e.fieldIndex == 3 || e.fieldIndex == 5 )
            {
                if( InputData.Co2IHXParallelCapacity != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        InputData.Co2IHXParallelCapacity = (double)e.value;
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Heat recovery switches: a label and three numbered check buttons, one for each heat
        /// recovery stage.
        /// </summary>
        protected void AddInput_CO2_HeatRecoveryEnable()
        {
            InputElement inputElement = new InputElement( (int)InputID.HR_Label, InputElementType.LabelCheckBox3,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "GLOB_HX", true, true ),
                    new InputCheckButton( Calculation.Options, "1", false, false, true ),
                    new InputCheckButton( Calculation.Options, "2", false, false, true ),
                    new InputCheckButton( Calculation.Options, "3", false, false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_HeatRecoveryEnable );
            InputElements.Add( inputElement );
            Update_CO2_HeatRecoveryEnable( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_HeatRecoveryEnable( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.HR_Label );
                if( el == null )
                    return;
            }

            bool hcEnabled1 = Calculation.Input.GetCo2HeatRecovery( 0 );
            bool hcEnabled2 = Calculation.Input.GetCo2HeatRecovery( 1 );
            bool hcEnabled3 = Calculation.Input.GetCo2HeatRecovery( 2 );
            // Stages depend on each other in order: stage 2 needs stage 1, and stage 3 needs stage
            // 2. Clearing an earlier stage also clears the later ones in Calculation.Input.
            // Example: 1 off, 2 on, 3 on gives 2 off and then 3 off.
            if( !hcEnabled1 )
            {
                hcEnabled2 = false;
                Calculation.Input.SetCo2HeatRecovery( 1, hcEnabled2 );
            }
            if( !hcEnabled2 )
            {
                hcEnabled3 = false;
                Calculation.Input.SetCo2HeatRecovery( 2, hcEnabled3 );
            }
            el.SetField( 1, hcEnabled1 );
            el.SetField( 2, hcEnabled2 );
            el.SetField( 3, hcEnabled3 );
            // Button 2 is enabled only with stage 1 on, and button 3 only with stages 1 and 2 on.
            el.EnableFields( true, true, hcEnabled1, hcEnabled1 & hcEnabled2 );
            el.ShowFields( true, true, true, true );

            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_HeatRecoveryEnable( chain, reset );
        }

        private void ChangeEvent_CO2_HeatRecoveryEnable( object sender, InputChangeEventArgs e )
        {
            // Fields 1 to 3 map to stages 0 to 2. After the value is stored, the row refreshes in
            // chained mode, so the dependency rule runs and every heat recovery row below is read
            // again.
            if( e.fieldIndex >= 1 && e.fieldIndex <= 3 )
            {
                int stageIndex = e.fieldIndex - 1;
                if( Calculation.Input.GetCo2HeatRecovery( stageIndex ) != (bool)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        Calculation.Input.SetCo2HeatRecovery( stageIndex, (bool)e.value );
                        Update_CO2_HeatRecoveryEnable( UIChainMode.Chained, UIResetMode.Normal, null );
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Heat fluid inlet row: one edit per heat recovery stage at fields 1 to 3, and a single
        /// unit label at field 4.
        /// </summary>
        protected void AddInput_CO2_HeatFluidInletTemperature()
        {
            InputElement inputElement = new InputElement( (int)InputID.Co2HeatFluidInletTemperature, InputElementType.LabelEditEditEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "GLOB_FluidIn", true, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_HeatFluidInletTemperature );
            InputElements.Add( inputElement );
            Update_CO2_HeatFluidInletTemperature( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_HeatFluidInletTemperature( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.Co2HeatFluidInletTemperature );
                if( el == null )
                    return;
            }

            EditResult[] fluidInletTempEdit = ((CalculationCO2)Calculation).GetCO2HeatFluidInletTemperatureEdit( reset == UIResetMode.Reset );
            // Requires three results. UpdateEditField gets 4 as the label index only for the third
            // edit; the first two pass -1.
            if( fluidInletTempEdit.Length == 3 )
            {
                UpdateEditField( fluidInletTempEdit[0], el, 1, -1 );
                UpdateEditField( fluidInletTempEdit[1], el, 2, -1 );
                UpdateEditField( fluidInletTempEdit[2], el, 3, 4 );
                // Each edit follows the Enabled value of its own stage's result.
                el.EnableFields( true, fluidInletTempEdit[0].Enabled, fluidInletTempEdit[1].Enabled, fluidInletTempEdit[2].Enabled, true );
            }
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_HeatFluidInletTemperature( chain, reset );
        }

        private void ChangeEvent_CO2_HeatFluidInletTemperature( object sender, InputChangeEventArgs e )
        {
            // Fields 1 to 3 map to stages 0 to 2 through the getter and setter pair on
            // Calculation.Input; no refresh follows.
            if( e.fieldIndex == 1 || e.fieldIndex == 2 || e.fieldIndex == 3 )
            {
                int num = e.fieldIndex - 1;
                if( Calculation.Input.GetCo2HcFluidInTemperature( num ) != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        Calculation.Input.SetCo2HcFluidInTemperature( num, (double)e.value );
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Heat fluid outlet row, laid out and filled like the inlet row.
        /// </summary>
        protected void AddInput_CO2_HeatFluidOutletTemperature()
        {
            InputElement inputElement = new InputElement( (int)InputID.Co2HeatFluidOutletTemperature, InputElementType.LabelEditEditEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "GLOB_FluidOut", true, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_HeatFluidOutletTemperature );
            InputElements.Add( inputElement );
            Update_CO2_HeatFluidOutletTemperature( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_HeatFluidOutletTemperature( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.Co2HeatFluidOutletTemperature );
                if( el == null )
                    return;
            }

            EditResult[] swayTempEdit = ((CalculationCO2)Calculation).GetCO2HeatFluidOutletTemperatureEdit( reset == UIResetMode.Reset );
            if( swayTempEdit.Length == 3 )
            {
                UpdateEditField( swayTempEdit[0], el, 1, -1 );
                UpdateEditField( swayTempEdit[1], el, 2, -1 );
                UpdateEditField( swayTempEdit[2], el, 3, 4 );
                el.EnableFields( true, swayTempEdit[0].Enabled, swayTempEdit[1].Enabled, swayTempEdit[2].Enabled, true );
            }
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_HeatFluidOutletTemperature( chain, reset );
        }

        private void ChangeEvent_CO2_HeatFluidOutletTemperature( object sender, InputChangeEventArgs e )
        {
            // Fields 1 to 3 write the outlet temperature of stages 0 to 2; no refresh follows.
            if( e.fieldIndex == 1 || e.fieldIndex == 2 || e.fieldIndex == 3 )
            {
                int num = e.fieldIndex - 1;
                if( Calculation.Input.GetCo2HcFluidOutTemperature( num ) != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        Calculation.Input.SetCo2HcFluidOutTemperature( num, (double)e.value );
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Heat recovery capacity row, one edit per stage, laid out like the inlet row.
        /// </summary>
        protected void AddInput_CO2_HeatRecoveryCapacity()
        {
            InputElement inputElement = new InputElement( (int)InputID.Co2HeatRecoveryCapacity, InputElementType.LabelEditEditEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "GLOB_Heatcap", true, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_HeatRecoveryCapacity );
            InputElements.Add( inputElement );
            Update_CO2_HeatRecoveryCapacity( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_HeatRecoveryCapacity( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.Co2HeatRecoveryCapacity );
                if( el == null )
                    return;
            }

            EditResult[] recCapacityEdit = ((CalculationCO2)Calculation).GetCO2HeatRecoveryCapacityEdit( reset == UIResetMode.Reset );
            if( recCapacityEdit.Length == 3 )
            {
                UpdateEditField( recCapacityEdit[0], el, 1, -1 );
                UpdateEditField( recCapacityEdit[1], el, 2, -1 );
                UpdateEditField( recCapacityEdit[2], el, 3, 4 );
                el.EnableFields( true, recCapacityEdit[0].Enabled, recCapacityEdit[1].Enabled, recCapacityEdit[2].Enabled, true );
            }
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_HeatRecoveryCapacity( chain, reset );
        }

        private void ChangeEvent_CO2_HeatRecoveryCapacity( object sender, InputChangeEventArgs e )
        {
            // Fields 1 to 3 write the capacity of stages 0 to 2 without a refresh.
            if( e.fieldIndex == 1 || e.fieldIndex == 2 || e.fieldIndex == 3 )
            {
                int num = e.fieldIndex - 1;
                if( Calculation.Input.GetCo2HcCapacity( num ) != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        Calculation.Input.SetCo2HcCapacity( num, (double)e.value );
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Specific heat capacity of the heat fluid, one edit per stage.
        /// </summary>
        protected void AddInput_CO2_SpecificHeatCapacityOfHeatFluid()
        {
            InputElement inputElement = new InputElement( (int)InputID.Co2SpecificHeatCapacityOfHeatFluid, InputElementType.LabelEditEditEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "GLOB_SpecHeatCap", true, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_SpecificHeatCapacityOfHeatFluid );
            InputElements.Add( inputElement );
            Update_CO2_SpecificHeatCapacityOfHeatFluid( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_SpecificHeatCapacityOfHeatFluid( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.Co2SpecificHeatCapacityOfHeatFluid );
                if( el == null )
                    return;
            }

            EditResult[] fluidSpecHeatCapEdit = ((CalculationCO2)Calculation).GetCO2SpecificHeatCapacityOfHeatFluidEdit( reset == UIResetMode.Reset );
            if( fluidSpecHeatCapEdit.Length == 3 )
            {
                UpdateEditField( fluidSpecHeatCapEdit[0], el, 1, -1 );
                UpdateEditField( fluidSpecHeatCapEdit[1], el, 2, -1 );
                UpdateEditField( fluidSpecHeatCapEdit[2], el, 3, 4 );
                el.EnableFields( true, fluidSpecHeatCapEdit[0].Enabled, fluidSpecHeatCapEdit[1].Enabled, fluidSpecHeatCapEdit[2].Enabled, true );
            }
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_SpecificHeatCapacityOfHeatFluid( chain, reset );
        }

        private void ChangeEvent_CO2_SpecificHeatCapacityOfHeatFluid( object sender, InputChangeEventArgs e )
        {
            // Fields 1 to 3 write the specific heat capacity of stages 0 to 2 without a refresh.
            if( e.fieldIndex == 1 || e.fieldIndex == 2 || e.fieldIndex == 3 )
            {
                int num = e.fieldIndex - 1;
                if( Calculation.Input.GetCo2HcFluidSpecificHeatCapacity( num ) != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        Calculation.Input.SetCo2HcFluidSpecificHeatCapacity( num, (double)e.value );
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Minimum pinch point, one edit per stage; this is the last element of the form.
        /// </summary>
        protected void AddInput_CO2_MinPinchPoint()
        {
            InputElement inputElement = new InputElement( (int)InputID.Co2MinPinchPoint, InputElementType.LabelEditEditEditLabel,
              true, new InputField[]
              {
                    new InputLabel( Calculation.Options, "GLOB_MinPinchPoint", true, true ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputNumber( Calculation.Options, 0, true, double.NegativeInfinity, double.PositiveInfinity ),
                    new InputLabel( Calculation.Options, "", false, true )
              } );
            inputElement.ChangeEvent += new EventHandler<InputChangeEventArgs>( ChangeEvent_CO2_MinPinchPoint );
            InputElements.Add( inputElement );
            Update_CO2_MinPinchPoint( UIChainMode.Unchained, UIResetMode.Reset, inputElement );
        }

        protected void Update_CO2_MinPinchPoint( UIChainMode chain, UIResetMode reset, InputElement el = null )
        {
            if( el == null )
            {
                el = FindElement( (int)InputID.Co2MinPinchPoint );
                if( el == null )
                    return;
            }

            EditResult[] pinchPointEdit = ((CalculationCO2)Calculation).GetCO2MinPinchPointEdit( reset == UIResetMode.Reset );
            if( pinchPointEdit.Length == 3 )
            {
                UpdateEditField( pinchPointEdit[0], el, 1, -1 );
                UpdateEditField( pinchPointEdit[1], el, 2, -1 );
                UpdateEditField( pinchPointEdit[2], el, 3, 4 );
                el.EnableFields( true, pinchPointEdit[0].Enabled, pinchPointEdit[1].Enabled, pinchPointEdit[2].Enabled, true );
            }
            if( chain == UIChainMode.Chained )
                ChainUpdate_CO2_MinPinchPoint( chain, reset );
        }

        private void ChangeEvent_CO2_MinPinchPoint( object sender, InputChangeEventArgs e )
        {
            // Fields 1 to 3 write the minimum pinch point of stages 0 to 2 without a refresh.
            if( e.fieldIndex == 1 || e.fieldIndex == 2 || e.fieldIndex == 3 )
            {
                int num = e.fieldIndex - 1;
                if( Calculation.Input.GetCo2HcMinPinchPoint( num ) != (double)e.value )
                {
                    BeginDataUpdate( false, false );
                    try
                    {
                        Calculation.Input.SetCo2HcMinPinchPoint( num, (double)e.value );
                    }
                    finally
                    {
                        EndDataUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// A full refresh starts at ChainUpdate_CO2_SystemDesign, so it walks from the capacity
        /// radio down to Update_Visibility; the design combo itself is not rebuilt. The bool
        /// chooses Reset or Normal mode for every link.
        /// </summary>
        protected override void InternalUpdateAll( bool reset = false )
        {
            ChainUpdate_CO2_SystemDesign( UIChainMode.Chained, reset ? UIResetMode.Reset : UIResetMode.Normal );
        }

        /// <summary>
        /// Override of the base hook that runs the CO2 chain under a depth guard. Example: on a
        /// first call the counter goes from 0 to 1, the chain runs, and the counter returns to 0.
        /// If the chain reenters this method until the counter reaches 10, that entry only logs. A
        /// counter left below zero is pulled back to 0.
        /// </summary>
        protected override void ChainUpdate_First( UIChainMode chain, UIResetMode reset )
        {
            try
            {
                int num = updateFirstCounter + 1;
                updateFirstCounter = num;
                if( num < 10 )
                {
                    ChainUpdate_CO2_SystemDesign( chain, reset );
                }
                else
                    GlobalOptions.WriteLog( "UILogicCO2::ChainUpdate_First()", "Rekursive Aufrufe erkannt" );
                num = updateFirstCounter - 1;
                updateFirstCounter = num;
                if( num >= 0 )
                    return;
                updateFirstCounter = 0;
            }
            catch
            {
                // The counter is cleared before the exception is rethrown, so a failed refresh
                // does not leave a raised depth behind.
                updateFirstCounter = 0;
                throw;
            }
        }

        /// <summary>
        /// Chain links: each ChainUpdate_X passes chain and reset on to the Update of the next
        /// element in screen order, so the order of these links decides the refresh order.
        /// </summary>
        protected void ChainUpdate_CO2_SystemDesign( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_SelectCapacity( chain, reset, null );
        }

        protected void ChainUpdate_CO2_SelectCapacity( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_SelectComprType( chain, reset, null );
        }

        protected void ChainUpdate_CO2_SelectComprType( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_OperatingHeader( chain, reset, null );
        }

        protected void ChainUpdate_CO2_OperatingHeader( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_Series2( chain, reset, null );
        }

        protected void ChainUpdate_CO2_Series2( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_OpMode2( chain, reset, null );
        }

        protected void ChainUpdate_CO2_OpMode2( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_FreqInv2( chain, reset, null );
        }

        protected void ChainUpdate_CO2_FreqInv2( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_Capacity( chain, reset, null );
        }

        protected void ChainUpdate_CO2_Capacity( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_CompressorCount( chain, reset, null );
        }

        /// <summary>
        /// The compressor rows continue the chain through ChainUpdate_CO2_CompressorType, called at
        /// the end of Update_CO2_CompressorTypeOrRatio.
        /// </summary>
        protected void ChainUpdate_CO2_CompressorCount( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_CompressorTypeOrRatio( chain, reset, null, false );
        }

        /// <summary>
        /// The frequency sliders come next because their element sits among the compressor rows.
        /// </summary>
        protected void ChainUpdate_CO2_CompressorType( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_ExtFU( chain, reset, null );
        }

        protected void ChainUpdate_CO2_ExtFU( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_Temp0( chain, reset, null );
        }

        protected void ChainUpdate_CO2_Temp0( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_TempCond( chain, reset, null );
        }

        protected void ChainUpdate_CO2_TempCond( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_TempSuction( chain, reset, null );
        }

        protected void ChainUpdate_CO2_TempSuction( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_TempUsefSuperheat( chain, reset, null );
        }

        protected void ChainUpdate_CO2_TempUsefSuperheat( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_HighPressure( chain, reset, null );
        }

        protected void ChainUpdate_CO2_HighPressure( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_GasCoolOut( chain, reset, null );
        }

        protected void ChainUpdate_CO2_GasCoolOut( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_SubCoolInt( chain, reset, null );
        }

        protected void ChainUpdate_CO2_SubCoolInt( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_MidPressure( chain, reset, null );
        }

        protected void ChainUpdate_CO2_MidPressure( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_ParallelSideload( chain, reset, null );
        }

        protected void ChainUpdate_CO2_ParallelSideload( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_IHXParallel( chain, reset, null );
        }

        protected void ChainUpdate_CO2_IHXParallel( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_Deheater( chain, reset, null );
        }

        protected void ChainUpdate_CO2_Deheater( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_IwtTkStufe( chain, reset, null );
        }

        /// <summary>
        /// Update_PowerFrequence is inherited from the base class. The ChainUpdate_PowerFrequence
        /// and ChainUpdate_MotorVoltage overrides below carry the chain on to the motor voltage and
        /// then to the heat recovery rows.
        /// </summary>
        protected void ChainUpdate_CO2_IwtTkStage( UIChainMode chain, UIResetMode reset )
        {
            Update_PowerFrequence( chain, reset, null );
        }

        /// <summary>
        /// Empty links: the chains started from the sideload elements stop here.
        /// </summary>
        protected void ChainUpdate_CO2_SideloadGroup( UIChainMode chain, UIResetMode reset )
        {
        }

        protected void ChainUpdate_CO2_SideloadPower( UIChainMode chain, UIResetMode reset )
        {
        }

        protected void ChainUpdate_CO2_SideloadUsefulOverheat( UIChainMode chain, UIResetMode reset )
        {
        }

        protected override void ChainUpdate_PowerFrequence( UIChainMode chain, UIResetMode reset )
        {
            Update_MotorVoltage( chain, reset, null );
        }

        protected override void ChainUpdate_MotorVoltage( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_HeatRecoveryEnable( chain, reset, null );
        }

        protected void ChainUpdate_CO2_HeatRecoveryEnable( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_HeatFluidInletTemperature( chain, reset, null );
        }

        protected void ChainUpdate_CO2_HeatFluidInletTemperature( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_HeatFluidOutletTemperature( chain, reset, null );
        }

        protected void ChainUpdate_CO2_HeatFluidOutletTemperature( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_HeatRecoveryCapacity( chain, reset, null );
        }

        protected void ChainUpdate_CO2_HeatRecoveryCapacity( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_SpecificHeatCapacityOfHeatFluid( chain, reset, null );
        }

        protected void ChainUpdate_CO2_SpecificHeatCapacityOfHeatFluid( UIChainMode chain, UIResetMode reset )
        {
            Update_CO2_MinPinchPoint( chain, reset, null );
        }

        /// <summary>
        /// End of the main chain. The visibility rules that depend on several inputs run last,
        /// after every value has been refreshed.
        /// </summary>
        protected void ChainUpdate_CO2_MinPinchPoint( UIChainMode chain, UIResetMode reset )
        {
            Update_Visibility();
        }

        /// <summary>
        /// Shows rows according to the MT op mode in OpModeArray[1]. HFC_HHK shows condensing
        /// temperature and subcooling; HFC_HHKF shows high pressure and gas cooler outlet; any
        /// other mode hides all four. Middle pressure is shown only for the CO2 design.
        /// </summary>
        private void Update_Visibility()
        {
            InputElement el = FindElement( (int)InputID.CondTempMain );
            if( el != null )
                el.IsVisible = InputData.OpModeArray[1] == enOpMode.HFC_HHK;
            el = FindElement( (int)InputID.HighPressState );
            if( el != null )
                el.IsVisible = InputData.OpModeArray[1] == enOpMode.HFC_HHKF;
            el = FindElement( (int)InputID.TempGasCooler );
            if( el != null )
                el.IsVisible = InputData.OpModeArray[1] == enOpMode.HFC_HHKF;
            el = FindElement( (int)InputID.SubcoolingTemp );
            if( el != null )
                el.IsVisible = InputData.OpModeArray[1] == enOpMode.HFC_HHK;
            el = FindElement( (int)InputID.MiddlePressure );
            // A missing middle pressure element ends the method; it is the last lookup, so no
            // other rule is skipped.
            if( el == null )
                return;
            el.IsVisible = InputData.SystemDesign == enSystemDesign.CO2;
        }
    }
}
