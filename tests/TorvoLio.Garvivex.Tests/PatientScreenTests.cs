/*
 * Drives the responsible-party, patient and account-period edit screens through Host, using XML
 * rows built in each test, and then checks what was written to the host's data file. Each test
 * builds its rows and opens a screen by control name, table and key. It changes controls the way a
 * user would, clicks OK and reads back the result with host.Saved or by loading DataFile. The
 * sliding-fee tests share PartyData, whose 2024 FPL rows and whose classes A (100%) and B (150%)
 * fix every expected percent and class. History grids are reached through InTracking, which clicks
 * a history button and inspects the modal form before closing it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using iMedica.Prm.Client.UI.BaseControls;
using Xunit;
using static TorvoLio.Garvivex.Tests.Host;


namespace TorvoLio.Garvivex.Tests
{
    /// <summary>G17 responsible party sliding fee and its history, G18 patient GARVIVEX tab and homeless history, G19 account period.</summary>
    public class PatientScreenTests
    {
        /// <summary>
        /// Fixed keys shared by every row built here; the class theory below picks ClassA and
        /// ClassB by passing 4 and 5.
        /// </summary>
        static readonly Guid Party = Id(1), Person = Id(2), Schedule = Id(3), ClassA = Id(4), ClassB = Id(5), Carrier = Id(6), Declaration = Id(7), Status = Id(8);
        /// <summary>
        /// History is the table that gets a row for each changed sliding-fee save; Arp is the
        /// screen control opened for a responsible party.
        /// </summary>
        const string History = "GarvivexAccountResponsiblePartySFHistory", Arp = "GarvivexControlAccountResponsibleParty";

        /// <summary>A party in the state, FPL 2024 (base 15000, increment 5000; Alaska 18750, 6250), schedule S1 with classes A 100% and B 150%.</summary>
        static XElement[] PartyData(string state, params object[] garvivex) => new[]
        {
            Row("Address", "AddressUid", Id(9), "State", state),
            Row("Person", "PersonUid", Person, "Name", "Doe, Jane", "Address1Uid", Id(9)),
            Row("AccountResponsibleParty", "AccountResponsiblePartyUid", Party, "PersonUid", Person),
            Row("GarvivexListFPLSchedule", "FPLScheduleUid", Id(10), "FPLRegionUid", "5377c354-d0bc-453d-ba8b-e56d8dc889bd", "ScheduleYear", 2024, "BaseAmount", 15000, "IncrementalAmount", 5000),
            Row("GarvivexListFPLSchedule", "FPLScheduleUid", Id(11), "FPLRegionUid", "f0e6b4ca-527d-40e5-baca-709ae72e97e4", "ScheduleYear", 2024, "BaseAmount", 18750, "IncrementalAmount", 6250),
            Row("GarvivexListSFSchedule", "SFScheduleUid", Schedule, "Name", "S1"),
            Row("GarvivexListSFScheduleDetail", "SFScheduleDetailUid", ClassA, "SFScheduleUid", Schedule, "Name", "A", "PovertyPercent", 100),
            Row("GarvivexListSFScheduleDetail", "SFScheduleDetailUid", ClassB, "SFScheduleUid", Schedule, "Name", "B", "PovertyPercent", 150),
            Row("Corporation", "CorporationUid", Carrier, "Name", "SF Program"),
            Row("GarvivexListSFFormOfDeclaration", "SFFormOfDeclarationUid", Declaration, "Name", "Pay stub"),
        }.Concat(garvivex.Length == 0 ? new XElement[0] : new[] { Row("GarvivexAccountResponsibleParty", new object[] { "AccountResponsiblePartyUid", Party }.Concat(garvivex).ToArray()) }).ToArray();

        /// <summary>The party with a complete sliding fee: monthly 3125, family 3, 01/15/2024, class B.</summary>
        static XElement[] Complete() => PartyData("CA", "PayFrequency", 4, "MonthlyIncome", 3125, "FamilySize", 3,
            "SFEffectiveDate", "2024-01-15T00:00:00", "SFScheduleDetailUid", ClassB, "SFCorporationUid", Carrier, "SFFormOfDeclarationUid", Declaration);

        static Host OpenParty(XElement[] data)
        {
            Host host = new Host(data);
            // Opening by table and key loads the party's rows into the responsible-party screen;
            // tests reopen the same way after a save to see what was stored.
            host.Open(Arp, "AccountResponsibleParty", Party.ToString());
            return host;
        }

        static void Type(Host host, string box, string text)
        {
            PrmTextBox b = host.Get<PrmTextBox>(box);
            // Setting Text alone runs no leave handler, so the protected Control.OnLeave is then
            // invoked through reflection, making the screen react as when the user tabs out, for
            // example by recomputing annual income from the amount per period.
            b.Text = text;
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(b, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Loads the file from disk, so only rows that a save has written are counted.
        /// </summary>
        static int Rows(Host host, string table) => XDocument.Load(host.DataFile).Root.Elements(table).Count();

        /// <summary>Clicks a button that opens a modal tracking form, looks at the form, then closes it.</summary>
        static T InTracking<T>(Host host, string button, Func<FormTracking, T> look)
        {
            // The callback runs while the click is still showing the form, so the value is carried
            // out through this captured local.
            T result = default(T);
            WhenShown(f => f is FormTracking, form =>
            {
                result = look((FormTracking)form);
                // Closing the form lets the modal click return, and result then holds what look
                // produced.
                form.Close();
            }, () => host.Click(button));
            return result;
        }

        static DataGridView Grid(FormTracking form) => form.Control.NeoSpread.Spread;

        [Fact]
        public void G17_SlidingFeeIsFoundSavedWithOneHistoryRowAndDeletedFromTheHistory()
        {
            // One older history row, dated 2023-06-01 with RefusedFSMI, exists before the save, so
            // the history grid later shows two rows and the deletion has a target.
            using (Host host = OpenParty(PartyData("CA").Append(Row(History, "AccountResponsiblePartySFHistoryUid", Id(20), "AccountResponsiblePartyUid", Party,
                "SFEffectiveDate", "2023-06-01T00:00:00", "RefusedFSMI", "true")).ToArray()))
            {
                // With no schedule chosen, the first OK is refused with only the schedule message.
                Assert.Equal(new[] { "Sliding Fee Schedule is required." }, Messages(() => host.Click("buttonOK")));
                host.Get<FindTextControl>("findsfSchedule").LoadData(Schedule);
                host.Get<PrmRadioButton>("prmPayPeriodMonthly").Checked = true;
                Type(host, "textBoxPayPeriodIncome", "3125");
                // The date box holds one inner TextBox; typing it one character at a time checks
                // that partial dates such as 1/1 raise no message before the date is complete.
                TextBox date = host.Get<FindDateBox>("findDateSFEffectiveDate").Controls.OfType<TextBox>().Single();
                date.Clear();
                Assert.Empty(Messages(() => { foreach (char key in "1/15/2024") date.AppendText(key.ToString()); }));
                host.Get<PrmNumericUpDown>("numFamilySize").Value = 3;
                // 3125 a month × 12 = 37500. For a family of 3, the 2024 line for CA is 15000 + 2
                // × 5000 = 25000, so 37500 / 25000 = 150%, which lands on class B at exactly 150%.
                Assert.Equal("$37,500.00", host.Get<PrmTextBox>("textBoxAnnualIncome").Text);
                Assert.Equal("150", host.Get<PrmTextBox>("textSFPctPov").Text);
                Assert.Equal(ClassB, host.Get<FindTextControl>("findSFScheduleDetail").SelectedGuid);
                host.Get<FindTextControl>("findSlidingFeeCarrier").LoadData(Carrier);
                host.Get<FindTextControl>("findSFFormOfDeclaration").LoadData(Declaration);
                Assert.Empty(Messages(() => host.Click("buttonOK")));

                XElement saved = host.Saved("GarvivexAccountResponsibleParty", "AccountResponsiblePartyUid", Party);
                // PayFrequency 4 is what the monthly radio stores.
                Assert.Equal(("3125", "4", "3", ClassB.ToString()), ((string)saved.Attribute("MonthlyIncome"), (string)saved.Attribute("PayFrequency"),
                    (string)saved.Attribute("FamilySize"), (string)saved.Attribute("SFScheduleDetailUid")));
                // The new history row is picked by its effective date, because the 2023 row is in
                // the same table.
                XElement history = XDocument.Load(host.DataFile).Root.Elements(History).Single(h => (string)h.Attribute("SFEffectiveDate") == "2024-01-15T00:00:00");
                Assert.Equal(("3", "3125", ClassB.ToString()), ((string)history.Attribute("FamilySize"), (string)history.Attribute("MonthlyIncome"), (string)history.Attribute("SFScheduleDetailUid")));

                // Reopening after the save gives the history button the saved state, including the
                // new history row.
                host.Open(Arp, "AccountResponsibleParty", Party.ToString());
                var (title, shown, afterOther, left) = InTracking(host, "buttonSFHistory", form =>
                {
                    DataGridView grid = Grid(form);
                    string t = form.Text;
                    // Each row is reduced to the date text followed by the RefusedFSMI and
                    // NoIncome texts, so "6/1/2023X " reads as refused, with a blank no-income
                    // cell.
                    var flags = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["SFEffectiveDate"].Value + (string)r.Cells["RefusedFSMI"].Value + (string)r.Cells["NoIncome"].Value).ToList();
                    int row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["RefusedFSMI"].Value == "X").Index;
                    // A click in column 1 of the refused row must leave both rows in place, which
                    // afterOther checks.
                    ClickCell(grid, row, 1);
                    int other = grid.Rows.Count;
                    // A click in column 0 deletes the row; the asserts below expect only 1/15/2024
                    // to remain in the grid and one history row on disk.
                    ClickCell(grid, row, 0);
                    return (t, flags, other, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["SFEffectiveDate"].Value).ToList());
                });
                Assert.Equal("Doe, Jane - Sliding Fee History", title);
                Assert.Equal(new[] { "6/1/2023X ", "1/15/2024  " }, shown);
                Assert.Equal(2, afterOther);
                Assert.Equal(new[] { "1/15/2024" }, left);
                Assert.Equal(1, Rows(host, History));
            }
        }

        /// <summary>
        /// Each case turns the amount per period into annual and then monthly income. Weekly is 300
        /// × 52 = 15600, every two weeks is 600 × 26 = 15600, twice a month is 1500 × 24 = 36000,
        /// monthly is 3125 × 12 = 37500 and annually is 36000. Monthly is annual / 12, giving 1300,
        /// 1300, 3000, 3125 and 3000.
        /// </summary>
        [Theory]
        [InlineData("prmPayPeriodWeekly", "300", "$15,600.00", 1300)]
        [InlineData("prmPayPeriodEveryTwoWeeks", "600", "$15,600.00", 1300)]
        [InlineData("prmPayPeriodTwiceAMonth", "1500", "$36,000.00", 3000)]
        [InlineData("prmPayPeriodMonthly", "3125", "$37,500.00", 3125)]
        [InlineData("prmPayPeriodAnnually", "36000", "$36,000.00", 3000)]
        public void IncomePerPeriodIsShownAnnuallyStoredMonthlyAndShownAgain(string period, string amount, string annual, decimal monthly)
        {
            using (Host host = OpenParty(Complete()))
            {
                host.Get<PrmRadioButton>(period).Checked = true;
                Type(host, "textBoxPayPeriodIncome", amount);
                Assert.Equal(annual, host.Get<PrmTextBox>("textBoxAnnualIncome").Text);
                Assert.Empty(Messages(() => host.Click("buttonOK")));
                Assert.Equal(monthly, decimal.Parse((string)host.Saved("GarvivexAccountResponsibleParty", "AccountResponsiblePartyUid", Party).Attribute("MonthlyIncome")));

                // On reopen, the checked radio and the amount per period (with two decimals) must
                // come back from the stored monthly income and frequency, and a second save must
                // store the same monthly income.
                host.Open(Arp, "AccountResponsibleParty", Party.ToString());
                Assert.True(host.Get<PrmRadioButton>(period).Checked);
                Assert.Equal(decimal.Parse(amount).ToString("F2"), host.Get<PrmTextBox>("textBoxPayPeriodIncome").Text);
                Assert.Empty(Messages(() => host.Click("buttonOK")));
                Assert.Equal(monthly, decimal.Parse((string)host.Saved("GarvivexAccountResponsibleParty", "AccountResponsiblePartyUid", Party).Attribute("MonthlyIncome")));
            }
        }

        [Fact]
        public void EarlierEffectiveDateTakesBackTheLatestHistoryIncomeInTheCheckedPayPeriod()
        {
            // The history row holds 3250 a month at 2024-01-15, unlike the 3125 in the party row,
            // so the value taken back can be told apart.
            using (Host host = OpenParty(Complete().Append(Row(History, "AccountResponsiblePartySFHistoryUid", Id(20), "AccountResponsiblePartyUid", Party,
                "SFEffectiveDate", "2024-01-15T00:00:00", "FamilySize", 3, "MonthlyIncome", 3250, "SFScheduleDetailUid", ClassB,
                "SFCorporationUid", Carrier, "SFFormOfDeclarationUid", Declaration)).ToArray()))
            {
                PrmTextBox amount = host.Get<PrmTextBox>("textBoxPayPeriodIncome");
                host.Get<PrmRadioButton>("prmPayPeriodWeekly").Checked = true;
                Type(host, "textBoxPayPeriodIncome", "300");
                // Moving the effective date back to 06/01/2023 may raise messages, such as the
                // missing-FPL warning, and these are discarded here.
                Messages(() => host.Get<FindDateBox>("findDateSFEffectiveDate").Text = "06/01/2023");
                Assert.Empty(Messages(() => host.Click("buttonOK")));
                // The history income is shown in the checked weekly period, 3250 × 12 / 52 = 750,
                // replacing the 300 typed earlier, and 3250 is saved as the monthly income.
                Assert.Equal("750.00", amount.Text);
                Assert.Equal(3250m, decimal.Parse((string)host.Saved("GarvivexAccountResponsibleParty", "AccountResponsiblePartyUid", Party).Attribute("MonthlyIncome")));
            }
        }

        /// <summary>
        /// CA, family 3, at 3125: 37500 / 25000 = 150%, class B. AK, family 1, at 1250: 15000 /
        /// 18750 = 80%, class A at 100%. CA, family 3, at 3750: 45000 / 25000 = 180%, above both
        /// classes, so no class. The last number is 5 for ClassB, 4 for ClassA and 0 for none.
        /// </summary>
        [Theory]
        [InlineData("CA", 3, "3125", "150", 5)]
        [InlineData("AK", 1, "1250", "80", 4)]
        [InlineData("CA", 3, "3750", "180", 0)]
        public void PercentOfPovertyAndClassFollowTheRegionsFplSchedule(string state, int family, string monthly, string percent, int cls)
        {
            // The class starts empty, so any class shown afterwards comes from the recalculation
            // after the schedule and family size are set.
            using (Host host = OpenParty(PartyData(state, "PayFrequency", 4, "MonthlyIncome", monthly, "SFEffectiveDate", "2024-01-15T00:00:00", "SFScheduleDetailUid", Guid.Empty)))
            {
                host.Get<FindTextControl>("findsfSchedule").LoadData(Schedule);
                host.Get<PrmNumericUpDown>("numFamilySize").Value = family;
                Assert.Equal(percent, host.Get<PrmTextBox>("textSFPctPov").Text);
                Assert.Equal(cls == 0 ? Guid.Empty : Id(cls), host.Get<FindTextControl>("findSFScheduleDetail").SelectedGuid);
            }
        }

        [Fact]
        public void EffectiveDateInAYearWithoutFplScheduleWarns()
        {
            using (Host host = OpenParty(Complete()))
            {
                // PartyData has FPL rows for 2024 only, so a 2023 effective date finds no
                // schedule, shows one warning and blanks the percent.
                var shown = Messages(() => host.Get<FindDateBox>("findDateSFEffectiveDate").Text = "01/15/2023");
                Assert.Equal(new[] { "An FPL Schedule was not found for this Effective Date & Region..." }, shown);
                Assert.Equal("", host.Get<PrmTextBox>("textSFPctPov").Text);
            }
        }

        [Fact]
        public void EmptyAmountPerPeriodIsRequiredUnderItsOwnLabel()
        {
            using (Host host = OpenParty(Complete()))
            {
                // Text is cleared without leaving the box, so the message comes from the checks
                // run on OK.
                host.Get<PrmTextBox>("textBoxPayPeriodIncome").Text = "";
                Assert.Equal(new[] { "Amount per period is required." }, Messages(() => host.Click("buttonOK")));
            }
        }

        [Theory]
        [InlineData("checkBoxNotFedSFQual")]
        [InlineData("checkBoxRefusedFSMI")]
        public void NotQualifiedOrRefusedClearsTheClassAndDisablesTheLookupsUnlessSFClassesAreUsed(string flag)
        {
            using (Host host = OpenParty(Complete()))
            {
                string[] lookups = { "findSlidingFeeCarrier", "findsfSchedule", "findSFScheduleDetail", "findSFFormOfDeclaration" };
                PrmCheckBox useSF = host.Get<PrmCheckBox>("checkBoxUseSFClass");
                // Use SF Class is disabled while neither flag is ticked.
                Assert.False(useSF.Enabled);
                host.Get<PrmCheckBox>(flag).Checked = true;
                // Ticking the flag clears the class and leaves all four lookups neither enabled
                // nor required.
                Assert.Equal(Guid.Empty, host.Get<FindTextControl>("findSFScheduleDetail").SelectedGuid);
                Assert.All(lookups, n => Assert.False(host.Get<FindTextControl>(n).Enabled || host.Get<FindTextControl>(n).Required));
                Assert.True(useSF.Enabled);
                // Ticking Use SF Class enables the lookups again even with the flag on.
                useSF.Checked = true;
                Assert.All(lookups, n => Assert.True(host.Get<FindTextControl>(n).Enabled));
                // Clearing the flag unticks and disables Use SF Class and makes the lookups
                // enabled and required again.
                host.Get<PrmCheckBox>(flag).Checked = false;
                Assert.False(useSF.Checked || useSF.Enabled);
                Assert.All(lookups, n => Assert.True(host.Get<FindTextControl>(n).Enabled && host.Get<FindTextControl>(n).Required));
                host.Get<PrmCheckBox>(flag).Checked = true;
                // With the flag on, the save needs no class; the stored class is the empty Guid
                // and the flag's own column is true.
                Assert.Empty(Messages(() => host.Click("buttonOK")));
                XElement saved = host.Saved("GarvivexAccountResponsibleParty", "AccountResponsiblePartyUid", Party);
                Assert.Equal((Guid.Empty.ToString(), "true"), ((string)saved.Attribute("SFScheduleDetailUid"), (string)saved.Attribute(flag == "checkBoxRefusedFSMI" ? "RefusedFSMI" : "NotFedSFQual")));
            }
        }

        [Fact]
        public void EachSaveOfChangedSlidingFeeWritesOneHistoryRowAndOtherSavesNone()
        {
            using (Host host = OpenParty(Complete()))
            {
                // Family size 4 changes the sliding fee, so this first save writes a history row;
                // Complete starts with none.
                host.Get<PrmNumericUpDown>("numFamilySize").Value = 4;
                host.Click("buttonOK");
                Assert.Equal(1, Rows(host, History));
                host.Open(Arp, "AccountResponsibleParty", Party.ToString());
                // A save with nothing changed adds no history row.
                host.Click("buttonOK");
                Assert.Equal(1, Rows(host, History));
                host.Open(Arp, "AccountResponsibleParty", Party.ToString());
                // A change to the note alone is enough to add a second history row.
                host.Get<PrmTextBox>("textBoxSFNote").Text = "checked";
                host.Click("buttonOK");
                Assert.Equal(2, Rows(host, History));
            }
        }

        static Host OpenPatient()
        {
            // The patient row has no GarvivexPatient row beside it; the lookup lists supply the
            // homeless status and veteran values.
            Host host = new Host(Row("Person", "PersonUid", Person, "Name", "Doe, Jane"), Row("Patient", "PersonUid", Person),
                Row("GarvivexListHomelessStatus", "HomelessStatusUid", Status, "Name", "Sheltered"), Row("GarvivexListVeteranStatus", "VeteranStatusUid", Id(11), "Name", "Veteran"));
            host.Open("GarvivexControlEditPatient", "Patient", Person.ToString());
            // The tests work on the GARVIVEX tab, so it is selected right after opening.
            host.Get<TabControl>("tabControl").SelectedTab = host.Get<TabPage>("pageGARVIVEX");
            return host;
        }

        [Fact]
        public void G18_PatientTabGetsItsRowLoadsSavesAndKeepsHomelessHistory()
        {
            using (Host host = OpenPatient())
            {
                host.Get<PrmCheckBox>("checkBoxTranslation").Checked = true;
                host.Get<FindTextControl>("findVeteranStatus").LoadData(Id(11));
                Assert.Empty(Messages(() => host.Click("buttonOK")));
                XElement saved = host.Saved("GarvivexPatient", "PersonUid", Person);
                Assert.Equal(("true", Id(11).ToString()), ((string)saved.Attribute("Translation"), (string)saved.Attribute("VeteranStatusUid")));
                // Saving with Homeless unticked writes no homeless history row.
                Assert.Equal(0, Rows(host, "GarvivexPatientHomelessHistory"));

                host.Open("GarvivexControlEditPatient", "Patient", Person.ToString());
                Assert.True(host.Get<PrmCheckBox>("checkBoxTranslation").Checked);
                Assert.Equal(Id(11), host.Get<FindTextControl>("findVeteranStatus").SelectedGuid);
                host.Get<PrmCheckBox>("checkBoxHomeless").Checked = true;
                // Homeless without a status is refused with only the status message.
                Assert.Equal(new[] { "Homeless Status is required." }, Messages(() => host.Click("buttonOK")));
                host.Get<FindDateBox>("findHomelessEffectiveDate").Text = "03/01/2024";
                host.Get<FindTextControl>("findHomelessStatus").LoadData(Status);
                Assert.Empty(Messages(() => host.Click("buttonOK")));
                // Exactly one homeless history row is written, keyed by the person as PatientUid
                // and carrying the flag, the date and the status.
                XElement history = XDocument.Load(host.DataFile).Root.Elements("GarvivexPatientHomelessHistory").Single();
                Assert.Equal((Person.ToString(), "true", "2024-03-01T00:00:00", Status.ToString()), ((string)history.Attribute("PatientUid"), (string)history.Attribute("Homeless"),
                    (string)history.Attribute("HomelessEffectiveDate"), (string)history.Attribute("HomelessStatusUid")));

                host.Open("GarvivexControlEditPatient", "Patient", Person.ToString());
                // The tab is selected again on the reopened screen before its history button is
                // clicked.
                host.Get<TabControl>("tabControl").SelectedTab = host.Get<TabPage>("pageGARVIVEX");
                // Each grid row is joined as date, Homeless text and status name, so "3/1/2024 Yes
                // Sheltered" shows the flag as Yes.
                var (title, rows) = InTracking(host, "buttonHomelessHistory", form => (form.Text,
                    Grid(form).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["HomelessEffectiveDate"].Value + " " + r.Cells["Homeless"].Value + " " + r.Cells["HomelessStatus.Name"].Value).ToList()));
                Assert.Equal("Doe, Jane - Homeless History", title);
                Assert.Equal(new[] { "3/1/2024 Yes Sheltered" }, rows);
            }
        }

        [Fact]
        public void HomelessMakesEffectiveDateAndStatusRequiredAndUntickingReleasesThem()
        {
            using (Host host = OpenPatient())
            {
                FindDateBox date = host.Get<FindDateBox>("findHomelessEffectiveDate");
                FindTextControl status = host.Get<FindTextControl>("findHomelessStatus");
                // Date and status start optional while Homeless is unticked.
                Assert.False(date.Required || status.Required);
                host.Get<PrmCheckBox>("checkBoxHomeless").Checked = true;
                Assert.True(date.Required && status.Required);
                Assert.Equal(new[] { "Homeless Status is required." }, Messages(() => host.Click("buttonOK")));
                // The refused save leaves no GarvivexPatient row in the file.
                Assert.Equal(0, Rows(host, "GarvivexPatient"));
                host.Get<PrmCheckBox>("checkBoxHomeless").Checked = false;
                Assert.False(date.Required || status.Required);
            }
        }

        /// <summary>Period 1, whose first plan by DisplayOrder is a sliding-fee carrier or not, and period 9 without insurance.</summary>
        static Host Periods(bool sfCarrier) => new Host(Row("AccountPeriod", "AccountPeriodUid", Id(1)), Row("AccountPeriod", "AccountPeriodUid", Id(9)),
                Row("AccountInsurance", "AccountInsuranceUid", Id(2), "AccountPeriodUid", Id(1), "DisplayOrder", 2, "PersonInsurancePlanUid", Id(5)),
                Row("AccountInsurance", "AccountInsuranceUid", Id(3), "AccountPeriodUid", Id(1), "DisplayOrder", 1, "PersonInsurancePlanUid", Id(4)),
                Row("PersonInsurancePlan", "PersonInsurancePlanUid", Id(4), "InsurancePlanUid", Id(6)),
                Row("PersonInsurancePlan", "PersonInsurancePlanUid", Id(5), "InsurancePlanUid", Id(7)),
                Row("GarvivexInsurancePlan", "InsurancePlanUid", Id(6), "SFCarrier", sfCarrier ? "true" : "false"),
                Row("GarvivexInsurancePlan", "InsurancePlanUid", Id(7), "SFCarrier", sfCarrier ? "false" : "true"),
                Row("GarvivexListPayorPlanSet", "PayorPlanSetUid", Id(8), "Name", "Sliding Fee A"));

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void G19_SlidingFeeCarrierPeriodRequiresPayorPlanSet(bool sfCarrier)
        {
            using (Host host = Periods(sfCarrier))
            {
                // For period 1, the insurance with DisplayOrder 1 has a plan whose SFCarrier
                // equals sfCarrier, and the DisplayOrder 2 row has the opposite, so the outcome
                // shows that only the first plan by DisplayOrder decides.
                host.Open("GarvivexControlAccountPeriod", "AccountPeriod", Id(1).ToString());
                var shown = Messages(() => host.Click("buttonOK"));
                if (!sfCarrier)
                {
                    Assert.Empty(shown);
                    // Without a sliding-fee carrier, the save goes through and no PayorPlanSetUid
                    // attribute is written.
                    Assert.Null(host.Saved("AccountPeriod", "AccountPeriodUid", Id(1)).Attribute("PayorPlanSetUid"));
                    return;
                }
                Assert.Equal(new[] { "Payor Plan Set is required." }, shown);
                host.Get<FindTextControl>("findPayorPlanSetUid").LoadData(Id(8));
                Assert.Empty(Messages(() => host.Click("buttonOK")));
                Assert.Equal(Id(8).ToString(), (string)host.Saved("AccountPeriod", "AccountPeriodUid", Id(1)).Attribute("PayorPlanSetUid"));
            }
        }

        [Fact]
        public void ScreenInitialisedAgainForAPeriodWithoutInsuranceLeavesPayorPlanSetOptional()
        {
            using (Host host = Periods(true))
            {
                host.Open("GarvivexControlAccountPeriod", "AccountPeriod", Id(1).ToString());
                FindTextControl planSet = host.Get<FindTextControl>("findPayorPlanSetUid");
                Assert.True(planSet.Required);
                var screen = host.First<Patient.GarvivexControlAccountPeriod>();
                // Initialising the same screen again with period 9, which has no insurance, must
                // recompute the requirement instead of keeping the one from period 1.
                screen.InitDOControl(new iMedica.Prm.Client.Data.PrmDataObject(screen.DataObject.EO.Context.FindObject<iMedica.Prm.BusinessObject.AccountPeriod>(Id(9))), true);
                Assert.False(planSet.Required);
            }
        }
    }
}
