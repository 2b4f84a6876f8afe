/*
 * Adds a sliding fee tab to the account responsible party editor, kept on a Garvivex companion row
 * of the party: family size, income per pay period, carrier, schedule, class, form of declaration,
 * effective date and qualification flags. InitDOControl makes sure that row exists and loads it
 * before the base class binds controls. LoadData then reads system defaults once, clears firstIn
 * and runs a display-only GetSlidingFee pass. After that, control event handlers call
 * GetSlidingFee, which compares the current inputs with the prior* fields and, when they differ or
 * an update is forced, may pick a sliding fee class through a stored query and refreshes annual
 * income and percent of poverty. RefreshSFFields sets which inputs are enabled and required from
 * the qualification checkboxes, and SaveData converts the per-period amount to monthly income,
 * queues a history update and may restore values from the latest history entry.
 */
using System;
using System.Windows.Forms;
using iMedica.Prm.BusinessObject;
using iMedica.Prm.Client.UI.BaseControls;
using Neo.Core;
using Neo.Database;
using iMedica.Prm.Client.UI.PrmGeneralControls.Edit;
using iMedica.Prm.Client.Data;

namespace TorvoLio.Garvivex.Patient
{
	public partial class GarvivexControlAccountResponsibleParty : ControlAccountResponsibleParty
	{
		/// <summary>
		/// Stays true until the first LoadData finishes; the checkbox, family size and date
		/// handlers test it so that values set during binding do not trigger a sliding fee
		/// recalculation.
		/// </summary>
		bool firstIn = true;
		/// <summary>
		/// The schedule selection last acted on; findsfSchedule_SelectionChanged and GetSlidingFee
		/// compare against it so only a real change clears the class and forces a new lookup.
		/// </summary>
		Guid priorSFScheduleUid;
		/// <summary>
		/// Named values for the forceUpdate and displayOnly arguments of GetSlidingFee, so calls
		/// read as forceSFUpdate_Yes, displayOnly_No rather than bare booleans.
		/// </summary>
		bool forceSFUpdate_No = false;
        bool forceSFUpdate_Yes = true;
        bool displayOnly_No = false;
        bool displayOnly_Yes = true;
		/// <summary>
		/// Inputs from the last non-display-only GetSlidingFee pass; when annual income, family
		/// size and effective date all still match and nothing forces a pass, GetSlidingFee returns
		/// before any lookup.
		/// </summary>
		decimal priorAnnualIncome;
		int priorFamilySize;
        NeoDate priorSFEffectiveDate;
		/// <summary>
		/// Read from the system default row on first load; when true, RefreshSFFields leaves the
		/// income inputs usable while Not Federal Sliding Fee Qualified is checked.
		/// </summary>
		bool allowInputOnNotFedQualified;
		/// <summary>
		/// Also from the system defaults; when set and Use SF Classes is checked, GetSlidingFee
		/// fills an empty class with the schedule's UseAsDefault detail.
		/// </summary>
		bool defaultFirstSlidingFeeClass;
        /// <summary>
        /// Carrier from the system defaults, Guid.Empty when none is set; applied to new Garvivex
        /// rows in LoadData and to an empty carrier in GetSlidingFee when Use SF Classes is
        /// checked.
        /// </summary>
        Guid defaultSFeeCorporationUid = Guid.Empty;
        /// <summary>
        /// Set only when InitDOControl has to create the Garvivex row. LoadData uses it so the default
        /// carrier goes only to new records.
        /// </summary>
        bool newGARVIVEXAccountResponsiblePartyRecord = false;

        public GarvivexControlAccountResponsibleParty()
        {
            InitializeComponent();

            // Opens on the first tab page.
            _tabControl.SelectedIndex = 0;

            // Overrides the designer's IsZeroValidValue = false so a family size of zero is
            // accepted; a zero family size skips the FPL lookup in GetSlidingFee and the poverty
            // percentage in RefreshAnnualIncome.
            numFamilySize.IsZeroValidValue = true;
        }

        /// <summary>
        /// Prepares the party's Garvivex row, lets the base class bind, then fills the income boxes
        /// and seeds the prior* values that GetSlidingFee compares against.
        /// </summary>
        public override void InitDOControl(PrmDataObject dataObjectParm)
        {
            // The data object's EO must be an AccountResponsibleParty; any other type makes this
            // cast throw InvalidCastException.
            AccountResponsibleParty accountResponsibleParty = (AccountResponsibleParty)dataObjectParm.EO;

            // Each responsible party needs a Garvivex companion row before the base class binds
            // controls to it. A missing row is created here rather than left null.
            if (accountResponsibleParty.GarvivexAccountResponsiblePartyAccountResponsibleParty == null)
            {
                GarvivexAccountResponsiblePartyFactory garvivexAccountResponsiblePartyFactory =
                    new GarvivexAccountResponsiblePartyFactory(accountResponsibleParty.Context);
                garvivexAccountResponsiblePartyFactory.CreateObject(accountResponsibleParty.AccountResponsiblePartyUid);

                newGARVIVEXAccountResponsiblePartyRecord = true;
            }

            // The Garvivex row is fetched after any creation and before base.InitDOControl, so the
            // bound controls see the loaded values.
            accountResponsibleParty.Context.FetchEntityList("LoadGarvivexAccountResponsibleParty", new object[] {
                "@uid", accountResponsibleParty.AccountResponsiblePartyUid });

            base.InitDOControl(dataObjectParm);

            // With no stored income, the annual box is blanked and the prior annual income reset
            // to zero, so a first entered amount counts as a change.
            if (accountResponsibleParty.GarvivexAccountResponsiblePartyAccountResponsibleParty.IsDBNullValue("MonthlyIncome"))
            {
                textBoxAnnualIncome.Text = "";
                priorAnnualIncome = default(decimal);
            }
            else
            {
                // The radio buttons GetDevisor reads here are the ones checked before
                // SetPaymentPeriod runs; SetPaymentPeriod below then rewrites this box from
                // PayFrequency.
                textBoxPayPeriodIncome.Text = string.Format("{0:0.00}", accountResponsibleParty.GarvivexAccountResponsiblePartyAccountResponsibleParty.MonthlyIncome / GetDevisor());
                // Annual income is computed from the text just written and the checked pay period,
                // and is shown as currency.
                decimal annualIncome = CalculateAnnualIncome();
                textBoxAnnualIncome.Text = string.Format("{0:C}", annualIncome);
            }

            // Restores the per-period amount and the matching pay period radio button from the
            // stored PayFrequency and MonthlyIncome.
            SetPaymentPeriod(accountResponsibleParty);
            // Seeds the prior family size and effective date so that the first non-forced
            // GetSlidingFee pass reacts only to real edits.
            priorFamilySize = accountResponsibleParty.GarvivexAccountResponsiblePartyAccountResponsibleParty.FamilySize;
            if (accountResponsibleParty.GarvivexAccountResponsiblePartyAccountResponsibleParty.IsDBNullValue("SFEffectiveDate"))
            {
                // A null stored date is recorded as the NeoDate converted from an empty DateTime?.
                priorSFEffectiveDate = (NeoDate)default(DateTime?);
            }
            else
            {
                priorSFEffectiveDate = accountResponsibleParty.GarvivexAccountResponsiblePartyAccountResponsibleParty.SFEffectiveDate;
            }
        }

        /// <summary>
        /// Opens the sliding fee history as a modal tracking form filtered by this party's uid; the
        /// using block disposes the form when the dialog closes.
        /// </summary>
        private void buttonSFHistory_Click(object sender, EventArgs e)
        {
            using (var form = new FormTracking("Sliding Fee History", typeof(ControlTrackGarvivexAccountResponsiblePartySFHistoryFilter), new object[] { _accountResponsibleParty.AccountResponsiblePartyUid }))
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// Once past the first load, a change of qualification forces a sliding fee recalculation
        /// and then resets which inputs are enabled and required.
        /// </summary>
        private void checkBoxNotFedSFQual_CheckedChanged(object sender, EventArgs e)
        {
            if (!firstIn)
            {
                GetSlidingFee(forceSFUpdate_Yes, displayOnly_No);
                RefreshSFFields();
            }
        }

        /// <summary>
        /// Works like the Not Federal Qualified handler: a forced recalculation, then the field
        /// states. The designer also wires Use SF Classes to this handler.
        /// </summary>
        private void checkBoxRefusedFSMI_CheckedChanged(object sender, EventArgs e)
        {
            if (!firstIn)
            {
                GetSlidingFee(forceSFUpdate_Yes, displayOnly_No);
                RefreshSFFields();
            }
        }

        private void checkBoxUseSFClass_CheckedChanged(object sender, EventArgs e)
        {
            if (!firstIn)
            {
                GetSlidingFee(forceSFUpdate_Yes, displayOnly_No);
                RefreshSFFields();
            }
        }

        /// <summary>
        /// Checking None blanks both income boxes and, after the first load, recalculates.
        /// Unchecking only refreshes the field states.
        /// </summary>
        private void checkBoxNoIncome_CheckedChanged(object sender, EventArgs e)
        {
            // Blank text parses to zero in GetPerPayPeriodAmount, so the forced pass runs with an
            // annual income of 0.
            if (checkBoxNoIncome.Checked)
            {
                textBoxPayPeriodIncome.Text = "";
                textBoxAnnualIncome.Text = "";
                if (!firstIn)
                {
                    GetSlidingFee(forceSFUpdate_Yes, displayOnly_No);
                }
            }
            
            RefreshSFFields();
        }

        /// <summary>
        /// After the first load, a family size change forces a recalculation; the field states are
        /// not refreshed here.
        /// </summary>
        private void numFamilySize_ValueChanged(object sender, EventArgs e)
        {
			if (!firstIn)
			{
				GetSlidingFee(forceSFUpdate_Yes, displayOnly_No);
			}
        }

        /// <summary>
        /// The effective date goes to the FPL lookup, and its year picks the FPL row for the
        /// poverty percentage, so after the first load a change forces a recalculation.
        /// </summary>
        private void findDateSFEffectiveDate_SelectionChanged(object sender, EventArgs e)
        {
			if (!firstIn)
			{
				GetSlidingFee(forceSFUpdate_Yes, displayOnly_No);
			}
        }

        /// <summary>
        /// Binds values through the base class, restricts the class lookup to the chosen schedule,
        /// reads system defaults on the first call, then runs a display-only sliding fee pass and
        /// sets the field states.
        /// </summary>
        public override void LoadData()
        {
            base.LoadData();

            if (findsfSchedule.SelectedGuid != Guid.Empty)
            {
                // The class lookup is filtered by the schedule uid held in its control context;
                // findsfSchedule_SelectionChanged replaces this entry when the schedule changes.
                this.findSFScheduleDetail.ControlContext.Add("SFScheduleUid", findsfSchedule.SelectedGuid, true, false);
            }

            // Recorded after binding so that the bound schedule is not taken as a user change by
            // findsfSchedule_SelectionChanged or GetSlidingFee.
            priorSFScheduleUid = this.findsfSchedule.SelectedGuid;

			if (firstIn)
			{
                // System defaults are read only on the first call; later LoadData calls reuse the
                // fields set here.
                GarvivexListSystemDefaultFactory garvivexListSystemDefaultFactory = new GarvivexListSystemDefaultFactory(this.DataObject.Context);
                GarvivexListSystemDefault garvivexListSystemDefault = garvivexListSystemDefaultFactory.FindFirst(
                    "SystemDefaultUid = {0}", iMedica.Prm.BusinessObject.SystemGuid.GARVIVEXSystemDefault);
                
                if (garvivexListSystemDefault != null)
                {
                    allowInputOnNotFedQualified = garvivexListSystemDefault.AllowInputOnNotFedQualified;
                    defaultFirstSlidingFeeClass = garvivexListSystemDefault.DefaultFirstSlidingFeeClass;
                    if (garvivexListSystemDefault.SFCorporationUid != Guid.Empty)
                        defaultSFeeCorporationUid = garvivexListSystemDefault.SFCorporationUid;
                }

                // The default carrier is written to the entity and the lookup reloaded only for a
                // row created in InitDOControl, so existing records keep their stored carrier.
                if (newGARVIVEXAccountResponsiblePartyRecord && defaultSFeeCorporationUid != Guid.Empty)
                {
                    _accountResponsibleParty.GarvivexAccountResponsiblePartyAccountResponsibleParty.SFCorporationUid = defaultSFeeCorporationUid;
                    this.findSlidingFeeCarrier.LoadData();
                    this.findSlidingFeeCarrier.Refresh();
                }
			}
			// Cleared before the display-only pass; from here on the control event handlers
			// recalculate.
			firstIn = false;

			// In a display-only pass no date is defaulted, the FPL result does not change the
			// class, no message is shown and the prior* values are left unchanged.
			GetSlidingFee(forceSFUpdate_No, displayOnly_Yes);
			RefreshSFFields();
        }

        /// <summary>
        /// When any sliding fee input was modified, stores monthly income and pay frequency on the
        /// Garvivex row and queues the history update command. If the effective date precedes the
        /// latest history entry, it puts that entry's values back into the controls. The base save
        /// runs in every case.
        /// </summary>
        public override bool SaveData(bool bBypassRequiredCheck)
        {
            GarvivexAccountResponsibleParty garvivexAccountResponsibleParty = ((AccountResponsibleParty)this.DataObject.EO).GarvivexAccountResponsiblePartyAccountResponsibleParty;

            // A control marked Modified in code also counts here, such as the class and date set
            // by RefreshSFFields, GetSlidingFee or findsfSchedule_SelectionChanged.
            if ((this.checkBoxNotFedSFQual.Modified ||
                this.checkBoxRefusedFSMI.Modified ||
                this.checkBoxUseSFClass.Modified) || 
                this.numFamilySize.Modified ||
                this.textBoxPayPeriodIncome.Modified ||
                this.checkBoxNoIncome.Modified ||
                this.findSlidingFeeCarrier.Modified ||
                this.findsfSchedule.Modified ||
                this.findSFScheduleDetail.Modified ||
                this.findSFFormOfDeclaration.Modified ||
                this.findDateSFEffectiveDate.Modified ||
                this.textBoxSFNote.Modified ||
                this.textBoxPayPeriodIncome.Modified ||
                prmPayPeriodAnnually.Modified ||
                prmPayPeriodMonthly.Modified ||
                prmPayPeriodWeekly.Modified ||
                prmPayPeriodEveryTwoWeeks.Modified ||
                prmPayPeriodTwiceAMonth.Modified)
            {
                // Monthly income is derived from the typed amount and the pay period, e.g. 300
                // weekly gives 300 * 13 / 3 = 1300.
                garvivexAccountResponsibleParty.MonthlyIncome = CalculateMontlyIncome();
                garvivexAccountResponsibleParty.PayFrequency = (short)GetCheckedPayPeriodType();

                // Parameters come from the controls' current values, except monthly income and pay
                // frequency, which are taken from the row just updated.
                DbObjectContextCommand dbOCCMD = new DbObjectContextCommand("GarvivexAccountResponsiblePartySFHistoryUpdate");
                dbOCCMD.AddParameter("@AccountResponsiblePartyUid", _accountResponsibleParty.AccountResponsiblePartyUid);
                dbOCCMD.AddParameter("@FamilySize", this.numFamilySize.Value);
                dbOCCMD.AddParameter("@MonthlyIncome", garvivexAccountResponsibleParty.MonthlyIncome);
                dbOCCMD.AddParameter("@NoIncome", this.checkBoxNoIncome.Checked);
                dbOCCMD.AddParameter("@SFCorporationUid", this.findSlidingFeeCarrier.SelectedGuid);
                dbOCCMD.AddParameter("@SFScheduleDetailUid", this.findSFScheduleDetail.SelectedGuid);
                dbOCCMD.AddParameter("@SFFormOfDeclarationUid", this.findSFFormOfDeclaration.SelectedGuid);

                // The time of day is dropped by round-tripping through the short date string. A
                // value equal to 1/1/0001 midnight is treated as no date and replaced with today,
                // marked Modified so that it is saved.
                DateTime SFEffectiveDateTime =  Convert.ToDateTime(this.findDateSFEffectiveDate.DateTimeValue.ToShortDateString());
                if (SFEffectiveDateTime == Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                {
                    this.findDateSFEffectiveDate.DateTimeValue = System.DateTime.Now;
                    SFEffectiveDateTime = Convert.ToDateTime(this.findDateSFEffectiveDate.DateTimeValue.ToShortDateString());

                    this.findDateSFEffectiveDate.Modified = true;
                }

                dbOCCMD.AddParameter("@SFEffectiveDate", SFEffectiveDateTime);

                dbOCCMD.AddParameter("@NotFedSFQual", this.checkBoxNotFedSFQual.Checked);
                dbOCCMD.AddParameter("@RefusedFSMI", this.checkBoxRefusedFSMI.Checked);
                dbOCCMD.AddParameter("@UseSFClass", this.checkBoxUseSFClass.Checked);
                dbOCCMD.AddParameter("@SFNote", this.textBoxSFNote.Text);
                dbOCCMD.AddParameter("PayFrequency", garvivexAccountResponsibleParty.PayFrequency);
                dbOCCMD.AddParameter("@LastModifiedByUid", PrmApplication.RuntimeContext.CurrentUserGuid);

                // Queued on the party context's command list, not run here.
                _accountResponsibleParty.Context.DataStoreCommands.Add(dbOCCMD);

                // Fetched through the GarvivexAccountResponsiblePartySFHistoryLastEffectiveDate
                // query; only its first row is used.
                IEntityObjectList<GarvivexAccountResponsiblePartySFHistory> garvivexAccountResponsiblePartySFHistories =
                new GarvivexAccountResponsiblePartySFHistoryFactory(_accountResponsibleParty.Context).FetchEntityList("GarvivexAccountResponsiblePartySFHistoryLastEffectiveDate", new object[] {
                        "@AccountResponsiblePartyUid", _accountResponsibleParty.AccountResponsiblePartyUid
                    });

                if (garvivexAccountResponsiblePartySFHistories.Count > 0)
                {
                    GarvivexAccountResponsiblePartySFHistory garvivexAccountResponsiblePartySFHistory = garvivexAccountResponsiblePartySFHistories[0];

                    DateTime SFEffectiveDateCheck = Convert.ToDateTime(garvivexAccountResponsiblePartySFHistory.SFEffectiveDate.ToShortDateString()); 

                    // An effective date earlier than that entry's date means the entry's values
                    // win. Every sliding fee control is reloaded from it and the lookups are
                    // marked Modified, so the base save writes the entry's values instead of the
                    // edited ones.
                    if (SFEffectiveDateTime < SFEffectiveDateCheck)
                    {
                        this.numFamilySize.Value = garvivexAccountResponsiblePartySFHistory.FamilySize;
                        garvivexAccountResponsibleParty.MonthlyIncome = garvivexAccountResponsiblePartySFHistory.MonthlyIncome;
                        // The per-period box is rebuilt from the entry's monthly income for the
                        // pay period that is still checked.
                        SetPerPayPeriodAmount(garvivexAccountResponsibleParty.MonthlyIncome, GetCheckedPayPeriodType());
                        // Setting these checkboxes raises their CheckedChanged handlers, which
                        // after the first load run GetSlidingFee and RefreshSFFields.
                        this.checkBoxNoIncome.Checked = garvivexAccountResponsiblePartySFHistory.NoIncome;
                        this.findSlidingFeeCarrier.LoadData(garvivexAccountResponsiblePartySFHistory.SFCorporationUid);
                        this.findSlidingFeeCarrier.Modified = true;
                        this.findSFScheduleDetail.LoadData(garvivexAccountResponsiblePartySFHistory.SFScheduleDetailUid);
                        this.findSFScheduleDetail.Modified = true;
                        this.findSFFormOfDeclaration.LoadData(garvivexAccountResponsiblePartySFHistory.SFFormOfDeclarationUid);
                        this.findSFFormOfDeclaration.Modified = true;                        
                        this.findDateSFEffectiveDate.Date = garvivexAccountResponsiblePartySFHistory.SFEffectiveDate;                        
                        this.checkBoxNotFedSFQual.Checked = garvivexAccountResponsiblePartySFHistory.NotFedSFQual;
                        this.checkBoxRefusedFSMI.Checked = garvivexAccountResponsiblePartySFHistory.RefusedFSMI;
                        this.checkBoxUseSFClass.Checked = garvivexAccountResponsiblePartySFHistory.UseSFClass;
                        this.textBoxSFNote.Text = garvivexAccountResponsiblePartySFHistory.SFNote;
                    }
                                       
                }
            }

            // Runs on both paths, so unmodified sliding fee fields still go through the base save
            // and its required check.
            return base.SaveData(bBypassRequiredCheck);
        }

        /// <summary>
        /// Acts only when the schedule differs from priorSFScheduleUid. It swaps the class lookup's
        /// schedule filter, clears the class and marks it Modified, then forces a recalculation,
        /// which also records the new schedule as prior.
        /// </summary>
        private void findsfSchedule_SelectionChanged(object sender, EventArgs e)
        {
            string key = "SFScheduleUid";

            if (priorSFScheduleUid != findsfSchedule.SelectedGuid)
            {
                if (findSFScheduleDetail.ControlContext.Contains(key))
                {
                    findSFScheduleDetail.ControlContext.Remove(key);                    
                }

                // An empty schedule leaves the class lookup with no schedule filter.
                if (findsfSchedule.SelectedGuid != Guid.Empty)
                {
                    
                    findSFScheduleDetail.ControlContext.Add(key, findsfSchedule.SelectedGuid, true, false);                    
                }

                findSFScheduleDetail.Clear();
                findSFScheduleDetail.Modified = true;
                GetSlidingFee(forceSFUpdate_Yes, displayOnly_No);
            }
        }

        /// <summary>
        /// Derives enabled and required states from the qualification checkboxes in two passes, one
        /// for the income fields and one for the lookups.
        /// </summary>
        protected void RefreshSFFields()
        {
            bool value;

            // For the income fields, Not Federal Qualified counts only when
            // allowInputOnNotFedQualified is false. Refused always disables them, and None also
            // disables both amount boxes.
            value = checkBoxNotFedSFQual.Checked;

            if (allowInputOnNotFedQualified == true)
            {
                value = false;
            }

            bool refused = value || checkBoxRefusedFSMI.Checked;
			numFamilySize.Enabled = !refused;
			checkBoxNoIncome.Enabled = !refused;
            textBoxPayPeriodIncome.Enabled = !refused && !checkBoxNoIncome.Checked;
            textBoxAnnualIncome.Enabled = !refused && !checkBoxNoIncome.Checked;
            // For the lookups and the Required flags, both checkboxes count. Example: with only
            // Not Federal Qualified checked and input allowed, the income boxes are enabled, the
            // lookups disabled and Use SF Classes enabled.
            refused = checkBoxNotFedSFQual.Checked || checkBoxRefusedFSMI.Checked;
            findSlidingFeeCarrier.Enabled = !refused;
            findsfSchedule.Enabled = !refused;
            findSFScheduleDetail.Enabled = !refused;
            findSFFormOfDeclaration.Enabled = !refused;
            // Use SF Classes can be set only while one of the disqualifying boxes is checked.
            checkBoxUseSFClass.Enabled = refused;

            // Leaving that state unchecks it and marks it Modified. Setting Checked raises its
            // CheckedChanged handler, which after the first load runs GetSlidingFee and
            // RefreshSFFields again.
            if (!checkBoxUseSFClass.Enabled && checkBoxUseSFClass.Checked)
            {
                checkBoxUseSFClass.Checked = false;
                checkBoxUseSFClass.Modified = true;
            }

            // When classes are used anyway, all sliding fee inputs are re-enabled, overriding both
            // passes above; the Required flags below still follow the checkboxes.
            if (checkBoxUseSFClass.Checked)
            {
                findSlidingFeeCarrier.Enabled = true;
                findsfSchedule.Enabled = true;
                findSFScheduleDetail.Enabled = true;
                numFamilySize.Enabled = true;
                textBoxPayPeriodIncome.Enabled = true;
                textBoxAnnualIncome.Enabled = true;
                checkBoxNoIncome.Enabled = true;
                findSFFormOfDeclaration.Enabled = true;
            }

			// Required follows the second pass only, so a disqualified party saves without
			// carrier, schedule, class, family size, amount or declaration.
			findSlidingFeeCarrier.Required = !refused;
			findsfSchedule.Required = !refused;
			findSFScheduleDetail.Required = !refused;
			numFamilySize.Required = !refused;
            textBoxPayPeriodIncome.Required = !refused;
            findSFFormOfDeclaration.Required = !refused;
        }

        /// <summary>
        /// A party linked to a person uses the state of the person's first address; otherwise the
        /// corporation's address state is used.
        /// </summary>
        private string GetArpState()
        {
            if (_accountResponsibleParty.PersonUid != Guid.Empty)
            {
                return _accountResponsibleParty.Person.Address1.State;
            }
            else
            {
                return _accountResponsibleParty.Corporation.Address.State;
            }
        }

        /// <summary>
        /// Maps the party's state to an FPL region: AK and HI have their own regions, and any other
        /// value, including an empty state, uses the 48 contiguous states and DC.
        /// </summary>
        private Guid GetArpFplScheduleUid()
        {
            string s = GetArpState();

            switch (s)
            {
                case "AK":
                    return iMedica.Prm.BusinessObject.SystemGuid.FPLScheduleUid_Alaska;

                case "HI":
                    return iMedica.Prm.BusinessObject.SystemGuid.FPLScheduleUid_Hawaii;

                default:
                    return iMedica.Prm.BusinessObject.SystemGuid.FPLScheduleUid_48ContiguousStatesAndDC;
            }
        }
		
        /// <summary>
        /// Recomputes the sliding fee class from the current inputs. It returns early, without
        /// refreshing annual income, when annual income, family size, effective date and schedule
        /// match the prior* values and none of forceUpdate, displayOnly, Not Federal Qualified or
        /// Refused is set.
        /// </summary>
        protected void GetSlidingFee(bool forceUpdate, bool displayOnly)
        {
            bool refused;
            bool notFedSFQual;
            bool useSFClass;
			int familySize;
            decimal annualIncome;
			NeoDate tempDate;

            refused = checkBoxRefusedFSMI.Checked;
            notFedSFQual = checkBoxNotFedSFQual.Checked;
            // The designer caps the numeric box at 20; the cast drops any fraction.
            familySize = (int)numFamilySize.Value;
            useSFClass = checkBoxUseSFClass.Checked;
            annualIncome = 0.00M;

            // This is the same date-only normalisation as in SaveData. Except in a display-only
            // pass, an empty date becomes today and is marked Modified.
            DateTime SFEffectiveDateTime = Convert.ToDateTime(this.findDateSFEffectiveDate.DateTimeValue.ToShortDateString());
            if (!displayOnly && SFEffectiveDateTime == Convert.ToDateTime("1/1/0001 12:00:00 AM"))
            {
                this.findDateSFEffectiveDate.DateTimeValue = System.DateTime.Now;
                SFEffectiveDateTime = Convert.ToDateTime(this.findDateSFEffectiveDate.DateTimeValue.ToShortDateString());

                this.findDateSFEffectiveDate.Modified = true;
            }

            tempDate = findDateSFEffectiveDate.Date;
            annualIncome = CalculateAnnualIncome();


            // Unless display-only, continuing records the inputs as the new prior values, so a
            // display pass never hides a later real change.
            if ((annualIncome != priorAnnualIncome ||
                familySize != priorFamilySize ||
                tempDate != priorSFEffectiveDate ||
                forceUpdate || notFedSFQual || refused || displayOnly || priorSFScheduleUid != findsfSchedule.SelectedGuid))
            {
                // With empty date text, a display-only pass compares with a null date, while other
                // passes set today's date.
                if(String.IsNullOrEmpty(findDateSFEffectiveDate.Text))
                {
                    if (displayOnly)
                    {
                        tempDate = NeoDate.Null;
                    }
                    else
                    {
                        findDateSFEffectiveDate.Date = DateTime.Now;
                        tempDate = findDateSFEffectiveDate.Date;
                    }
                }
                
                if (!displayOnly)
                {
                    priorFamilySize = familySize;
                    priorAnnualIncome = annualIncome;
                    priorSFEffectiveDate = tempDate;
                    priorSFScheduleUid = findsfSchedule.SelectedGuid;
                }                                
            }
            else
            {
                return;
            }

            // Three exclusive modes: Use SF Classes fills defaults but keeps a chosen class; Not
            // Federal Qualified or Refused clears the class; otherwise the class comes from the
            // FPL lookup when family size is above zero.
            if (useSFClass)
            {
                // An empty carrier gets the system default, and this also happens in display-only
                // passes.
                if (findSlidingFeeCarrier.SelectedGuid == Guid.Empty && defaultSFeeCorporationUid != Guid.Empty)
                {
                    _accountResponsibleParty.GarvivexAccountResponsiblePartyAccountResponsibleParty.SFCorporationUid = defaultSFeeCorporationUid;
                    this.findSlidingFeeCarrier.LoadData();
                }

                // The schedule's first detail flagged UseAsDefault fills the class only while no
                // class is chosen.
                if (defaultFirstSlidingFeeClass && findsfSchedule.SelectedGuid != Guid.Empty && findSFScheduleDetail.SelectedGuid == Guid.Empty)
                {
                    GarvivexListSFScheduleDetailFactory garvivexListSFScheduleDetailFactory = new GarvivexListSFScheduleDetailFactory(this.DataObject.Context);

                    GarvivexListSFScheduleDetail garvivexListSFScheduleDetail = garvivexListSFScheduleDetailFactory.FindFirst
                        ("SFScheduleUid = {0} AND UseAsDefault = 1", findsfSchedule.SelectedGuid);

                    if (garvivexListSFScheduleDetail != null)
                    {
                        if (garvivexListSFScheduleDetail.SFScheduleDetailUid != Guid.Empty)
                        {
                            _accountResponsibleParty.GarvivexAccountResponsiblePartyAccountResponsibleParty.SFScheduleDetailUid = garvivexListSFScheduleDetail.SFScheduleDetailUid;
                            this.findSFScheduleDetail.LoadData();
                            this.findSFScheduleDetail.Refresh();
                        }
                    }
                }
                
            }
            else if (notFedSFQual || refused)
            {
                // Clearing the entity's class uid and reloading the lookup leaves the class empty.
                _accountResponsibleParty.GarvivexAccountResponsiblePartyAccountResponsibleParty.SFScheduleDetailUid = Guid.Empty;
                this.findSFScheduleDetail.LoadData();
                this.findSFScheduleDetail.Refresh();
            }
            else if (familySize > 0 )
            {
                // The date is normalised again, since the empty-text branch above may have just
                // set it.
                SFEffectiveDateTime = Convert.ToDateTime(this.findDateSFEffectiveDate.DateTimeValue.ToShortDateString());
                if (!displayOnly && SFEffectiveDateTime == Convert.ToDateTime("1/1/0001 12:00:00 AM"))
                {
                    this.findDateSFEffectiveDate.DateTimeValue = System.DateTime.Now;
                    SFEffectiveDateTime = Convert.ToDateTime(this.findDateSFEffectiveDate.DateTimeValue.ToShortDateString());

                    this.findDateSFEffectiveDate.Modified = true;
                }

                // The stored query receives annual income, family size, effective date, the
                // party's state and the schedule; only the first result row is read.
                IEntityObjectList<GarvivexViewGetSFScheduleDetail> garvivexViewGetSFScheduleDetails =
                    new GarvivexViewGetSFScheduleDetailFactory(this.DataObject.Context).FetchEntityList("GetFPLSchedule_SFScheduleDetail", new object[] {
                        "@nAnnualIncome", annualIncome,
                        "@iFamilySize", familySize,
                        "@dSFEffectiveDte", SFEffectiveDateTime ,
                        "@cState", GetArpState(),
                        "@SFScheduleUid", findsfSchedule.SelectedGuid
                    });

                if (garvivexViewGetSFScheduleDetails.Count > 0)
                {
                    GarvivexViewGetSFScheduleDetail garvivexViewGetSFScheduleDetail = garvivexViewGetSFScheduleDetails[0];

                    // On GetResult 1 the returned class may be applied, while -1 and -2 only show
                    // the messages below. A null result or any other value changes nothing.
                    if (garvivexViewGetSFScheduleDetail.GetResultNull != null)
                    {
                        if (garvivexViewGetSFScheduleDetail.GetResult == 1)
                        {
                            if (findSFScheduleDetail.SelectedGuid != garvivexViewGetSFScheduleDetail.SFScheduleDetailUid)
                            {
                                // Only a forced, non-display pass replaces a differing class, so
                                // opening a record never overwrites its stored class.
                                if (forceUpdate && !displayOnly)
                                {
                                    _accountResponsibleParty.GarvivexAccountResponsiblePartyAccountResponsibleParty.SFScheduleDetailUid = garvivexViewGetSFScheduleDetail.SFScheduleDetailUid;
                                    this.findSFScheduleDetail.LoadData();
                                    this.findSFScheduleDetail.Refresh();
                                }
                            }
                        }
                        else if (garvivexViewGetSFScheduleDetail.GetResult == -1)
                        {
                            // Messages appear only on user-driven passes in which both a schedule
                            // and a class are already chosen.
                            if (!displayOnly && findsfSchedule.SelectedGuid != Guid.Empty && findSFScheduleDetail.SelectedGuid != Guid.Empty)
                            {
                                MessageBox.Show("An FPL Schedule was not found for this Effective Date & Region...",
                                "FPL Sliding Fee Class",
                                MessageBoxButtons.OK);
                            }
                        }
                        else if (garvivexViewGetSFScheduleDetail.GetResult == -2)
                        {
                            if (!displayOnly && findsfSchedule.SelectedGuid != Guid.Empty && findSFScheduleDetail.SelectedGuid != Guid.Empty)
                            {
                                MessageBox.Show("A Detail FPL Schedule Poverty Level was not found for this Effective Date, Income & Region...",
                                "FPL Sliding Fee Class",
                                MessageBoxButtons.OK);
                            }
                        }

                    }
                }
            }
            // Reached by every pass that did not return early, whichever mode ran.
            RefreshAnnualIncome();
            return;
        }

        /// <summary>
        /// Delegates unchanged; the Required flags it checks are set by RefreshSFFields.
        /// </summary>
        public override bool ValidateRequired()
        {            
            return base.ValidateRequired();
        }

        /// <summary>
        /// Runs both for the radio button being unchecked and for the one being checked, but only
        /// the checked one acts: it stores its pay frequency and recomputes monthly income from the
        /// current amount text.
        /// </summary>
        private void PayPeriodCheckedChanged(PrmRadioButton radioButton, GarvivexAccountResponsibleParty.PayPeriodType payPeriodType)
        {
            if (!radioButton.Checked)
            {
                return;
            }
            // Events can arrive before InitDOControl has set the data object or its Garvivex row.
            if (_accountResponsibleParty == null)
            {
                return;
            }
            GarvivexAccountResponsibleParty garvivexAccountResponsibleParty = _accountResponsibleParty.GarvivexAccountResponsiblePartyAccountResponsibleParty;
            if (garvivexAccountResponsibleParty == null)
            {
                return;
            }
            garvivexAccountResponsibleParty.PayFrequency = (short)payPeriodType;
            // The amount text is kept as typed, so switching from Weekly to Monthly with 300 reads
            // it as 300 per month: monthly income becomes 300 and annual income 3600.
            garvivexAccountResponsibleParty.MonthlyIncome = CalculateMontlyIncome();
            RefreshAnnualIncome();
        }

        /// <summary>
        /// Each radio handler passes its own button and pay period to PayPeriodCheckedChanged.
        /// </summary>
        private void prmPayPeriodWeekly_CheckedChanged(object sender, EventArgs e)
        {
            PayPeriodCheckedChanged(prmPayPeriodWeekly, GarvivexAccountResponsibleParty.PayPeriodType.Weekly);
        }

        private void prmPayPeriodMonthly_CheckedChanged(object sender, EventArgs e)
        {            
            PayPeriodCheckedChanged(prmPayPeriodMonthly, GarvivexAccountResponsibleParty.PayPeriodType.Monthly);
        }

        private void prmPayPeriodAnnually_CheckedChanged(object sender, EventArgs e)
        {
            PayPeriodCheckedChanged(prmPayPeriodAnnually, GarvivexAccountResponsibleParty.PayPeriodType.Annually);            
        }

        private void prmPayPeriodEveryTwoWeeks_CheckedChanged(object sender, EventArgs e)
        {
            PayPeriodCheckedChanged(prmPayPeriodEveryTwoWeeks, GarvivexAccountResponsibleParty.PayPeriodType.EveryTwoWeeks);            
        }

        private void prmPayPeriodTwiceAMonth_CheckedChanged(object sender, EventArgs e)
        {
            PayPeriodCheckedChanged(prmPayPeriodTwiceAMonth, GarvivexAccountResponsibleParty.PayPeriodType.TwiceAMonth);
        }

        /// <summary>
        /// Checks the buttons in a fixed order and falls back to Monthly when none is checked.
        /// </summary>
        public GarvivexAccountResponsibleParty.PayPeriodType GetCheckedPayPeriodType()
        {
            if (prmPayPeriodWeekly.Checked)
            {
                return GarvivexAccountResponsibleParty.PayPeriodType.Weekly;
            }
            else if (prmPayPeriodAnnually.Checked)
            {
                return GarvivexAccountResponsibleParty.PayPeriodType.Annually;
            }
            else if (prmPayPeriodEveryTwoWeeks.Checked)
            {
                return GarvivexAccountResponsibleParty.PayPeriodType.EveryTwoWeeks;
            }
            else if (prmPayPeriodTwiceAMonth.Checked)
            {
                return GarvivexAccountResponsibleParty.PayPeriodType.TwiceAMonth;
            }
            else
            {
                return GarvivexAccountResponsibleParty.PayPeriodType.Monthly;
            }
        }

        private void textBoxPayPeriodIncome_Leave(object sender, EventArgs e)
        {
            // Stripping spaces and a leading dollar sign lets GetPerPayPeriodAmount parse a value
            // such as " $250.00" as 250.00.
            textBoxPayPeriodIncome.Text = textBoxPayPeriodIncome.Text.Trim().TrimStart('$');
            RefreshAnnualIncome();
        }

        /// <summary>
        /// Pay periods per year for the checked radio button: 52, 26, 12 or 24, and 1 when none of
        /// those is checked.
        /// </summary>
        private int GetDevisor()
        {
            if (prmPayPeriodWeekly.Checked)
            {
                return 52;
            }
            else if (prmPayPeriodEveryTwoWeeks.Checked)
            {
                return 26;
            }
            else if (prmPayPeriodMonthly.Checked)
            {
                return 12;
            }
            else if (prmPayPeriodTwiceAMonth.Checked)
            {
                return 24;
            }
            else // annually
            {
                return 1;
            }
        }

        /// <summary>
        /// Fills the amount box and the radio buttons from the stored monthly income and
        /// PayFrequency.
        /// </summary>
        private void SetPaymentPeriod(AccountResponsibleParty arp)
        {
            GarvivexAccountResponsibleParty garvivexAccountResponsibleParty = arp.GarvivexAccountResponsiblePartyAccountResponsibleParty;
            decimal perPayPeriodAmount = default(decimal);

            // Converts monthly income to a per-period amount, e.g. 1300 monthly paid weekly gives
            // 1300 * 12 / 52 = 300. An unrecognised PayFrequency is treated as weekly.
            switch (garvivexAccountResponsibleParty.PayFrequency)
            {
                case (short)GarvivexAccountResponsibleParty.PayPeriodType.Weekly:
                default:
                    perPayPeriodAmount = garvivexAccountResponsibleParty.MonthlyIncome * 12 / 52;
                    break;
                case (short)GarvivexAccountResponsibleParty.PayPeriodType.EveryTwoWeeks:
                    perPayPeriodAmount = garvivexAccountResponsibleParty.MonthlyIncome * 12 / 26;
                    break;
                case (short)GarvivexAccountResponsibleParty.PayPeriodType.Monthly:
                    perPayPeriodAmount = garvivexAccountResponsibleParty.MonthlyIncome;
                    break;
                case (short)GarvivexAccountResponsibleParty.PayPeriodType.TwiceAMonth:
                    perPayPeriodAmount = garvivexAccountResponsibleParty.MonthlyIncome / 2;
                    break;
                case (short)GarvivexAccountResponsibleParty.PayPeriodType.Annually:
                    perPayPeriodAmount = garvivexAccountResponsibleParty.MonthlyIncome * 12;
                    break;
            }

            // The text is written before the radio buttons, so the PayPeriodCheckedChanged raised
            // by checking one recomputes monthly income from this amount and the new period.
            textBoxPayPeriodIncome.Text = perPayPeriodAmount.ToString("F2");
            prmPayPeriodWeekly.Checked = garvivexAccountResponsibleParty.IsPayPeriodType(GarvivexAccountResponsibleParty.PayPeriodType.Weekly);
            prmPayPeriodEveryTwoWeeks.Checked = garvivexAccountResponsibleParty.IsPayPeriodType(GarvivexAccountResponsibleParty.PayPeriodType.EveryTwoWeeks);
            prmPayPeriodMonthly.Checked = garvivexAccountResponsibleParty.IsPayPeriodType(GarvivexAccountResponsibleParty.PayPeriodType.Monthly);
            prmPayPeriodTwiceAMonth.Checked = garvivexAccountResponsibleParty.IsPayPeriodType(GarvivexAccountResponsibleParty.PayPeriodType.TwiceAMonth);
            prmPayPeriodAnnually.Checked = garvivexAccountResponsibleParty.IsPayPeriodType(GarvivexAccountResponsibleParty.PayPeriodType.Annually);
        }

        /// <summary>
        /// Inverse of SetPerPayPeriodAmount: the per-period amount times periods per year, divided
        /// by 12, e.g. 600 every two weeks gives 600 * 13 / 6 = 1300. An unparsable amount gives 0.
        /// </summary>
        private decimal CalculateMontlyIncome()
        {
            GarvivexAccountResponsibleParty.PayPeriodType payPeriodType = GetCheckedPayPeriodType();

            decimal perPayPeriodAmount = GetPerPayPeriodAmount();

            switch (payPeriodType)
            {
                case GarvivexAccountResponsibleParty.PayPeriodType.Weekly:
                    return (perPayPeriodAmount * 13 / 3);
                case GarvivexAccountResponsibleParty.PayPeriodType.EveryTwoWeeks:
                    return (perPayPeriodAmount * 13 / 6);
                case GarvivexAccountResponsibleParty.PayPeriodType.Monthly:
                    return (perPayPeriodAmount);
                case GarvivexAccountResponsibleParty.PayPeriodType.TwiceAMonth:
                    return (perPayPeriodAmount * 2);
                case GarvivexAccountResponsibleParty.PayPeriodType.Annually:
                default:
                    return (perPayPeriodAmount / 12);
            }
        }

        private decimal GetPerPayPeriodAmount()
        {
            decimal parsedAmount;
            // The return value is ignored; a failed parse leaves parsedAmount at 0, so empty or
            // invalid text counts as no income.
            decimal.TryParse(textBoxPayPeriodIncome.Text.Trim().TrimStart('$'), out parsedAmount);
            return parsedAmount;
        }

        /// <summary>
        /// Writes the per-period amount for a monthly income with two decimals, e.g. 1300 monthly
        /// paid weekly gives 1300 * 3 / 13 = 300.00.
        /// </summary>
        private void SetPerPayPeriodAmount(decimal MonthlyIncome, GarvivexAccountResponsibleParty.PayPeriodType payPeriod)
        {
            decimal perPayPeriodAmount = default(decimal);
            switch (payPeriod)
            {
                case GarvivexAccountResponsibleParty.PayPeriodType.Weekly:
                    perPayPeriodAmount = (MonthlyIncome * 3 / 13);
                    break;
                case GarvivexAccountResponsibleParty.PayPeriodType.EveryTwoWeeks:
                    perPayPeriodAmount = (MonthlyIncome * 6 / 13);
                    break;
                case GarvivexAccountResponsibleParty.PayPeriodType.Monthly:
                    perPayPeriodAmount = (MonthlyIncome);
                    break;
                case GarvivexAccountResponsibleParty.PayPeriodType.TwiceAMonth:
                    perPayPeriodAmount = (MonthlyIncome / 2);
                    break;
                case GarvivexAccountResponsibleParty.PayPeriodType.Annually:
                default:
                    perPayPeriodAmount = (MonthlyIncome * 12);
                    break;
            }

            textBoxPayPeriodIncome.Text = perPayPeriodAmount.ToString("F2");
        }

        /// <summary>
        /// Per-period amount times periods per year, e.g. 250 weekly gives 13000; Monthly is
        /// assumed when no period is checked.
        /// </summary>
        public decimal CalculateAnnualIncome()
        {
            GarvivexAccountResponsibleParty.PayPeriodType payPeriodType = GetCheckedPayPeriodType();

            decimal perPayPeriodAmount = GetPerPayPeriodAmount();

            switch (payPeriodType)
            {
                case GarvivexAccountResponsibleParty.PayPeriodType.Weekly:
                    return (perPayPeriodAmount * 52);
                case GarvivexAccountResponsibleParty.PayPeriodType.EveryTwoWeeks:
                    return (perPayPeriodAmount*26);
                case GarvivexAccountResponsibleParty.PayPeriodType.Monthly:
                    return (perPayPeriodAmount*12);
                case GarvivexAccountResponsibleParty.PayPeriodType.TwiceAMonth:
                    return (perPayPeriodAmount*24);
                case GarvivexAccountResponsibleParty.PayPeriodType.Annually:
                default:
                    return perPayPeriodAmount;
            }
        }

        /// <summary>
        /// Shows annual income and, when income, family size, effective date and a matching FPL row
        /// all exist, the income as a percentage of the poverty level; otherwise the percentage
        /// stays blank.
        /// </summary>
        private void RefreshAnnualIncome()
        {
            textSFPctPov.Text = String.Empty;

            var annualIncome = CalculateAnnualIncome();

            textBoxAnnualIncome.Text = string.Format("{0:C}", annualIncome);

            if (annualIncome <= decimal.Zero)
                return;

            if (numFamilySize.Value <= decimal.Zero)
                return;

            var date = findDateSFEffectiveDate.DateTimeValueNull;
            if (date == null) 
                return;

            Guid arpFplScheduleUid = GetArpFplScheduleUid();
            GarvivexListFPLScheduleFactory fac = new GarvivexListFPLScheduleFactory(DataObject.Context);
            // The FPL row is chosen by the region derived from the party's state and by the year
            // of the effective date.
            var fpl = fac?.FindFirst("FPLRegionUid = {0} and ScheduleYear = {1}", arpFplScheduleUid, date.Value.Year);
            if(fpl==null)
                return;
            // The poverty level for the family: the base amount covers one person and each further
            // person adds the increment. Example: base 15000, increment 5000 and a family of 3
            // give 25000, so an annual income of 30000 shows 120.
            var denominator = fpl.BaseAmount - fpl.IncrementalAmount + numFamilySize.Value * fpl.IncrementalAmount;
            var pctPov = annualIncome / denominator;
            pctPov *= 100;
            // Rounded to a whole percent.
            textSFPctPov.Text = pctPov.ToString("F0");
        }
    }
}
