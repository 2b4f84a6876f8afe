/*
 * Exercises the insurance carrier and plan screens, the single-fee screen and the fee-schedule
 * grid through Host, against seeded data files. The plan tests cover the GARVIVEX tab: its flags,
 * how the sliding-fee and advantage boxes steer the boxes that depend on them, and that saving
 * creates or updates the one GarvivexInsurancePlan row. The fee tests build their data with
 * Schedule. Its allowed, rvu and period switches decide whether the revenue-group field shows,
 * which grid layout and button captions appear, and whether the grid can be used. Grid contents
 * are read through Codes or through the spread's named cells.
 */
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using iMedica.Prm.Client.UI.BaseControls;
using Xunit;
using static TorvoLio.Garvivex.Tests.Host;

namespace TorvoLio.Garvivex.Tests
{
    public class InsuranceFeeScheduleTests
    {
        // Ids: 1 carrier, 2 plan, 3 approval setting, 4/5 revenue groups, 10+ procedures, 20 schedule, 21 period, 22 RVU schedule, 30+ fees.
        static XElement Plan(params object[] garvivex) => Row("GarvivexInsurancePlan", new object[] { "InsurancePlanUid", Id(2) }.Concat(garvivex).ToArray());

        /// <summary>
        /// Builds one fee schedule (Id(20)) whose IsAmountAllowed comes from allowed, three
        /// procedures 99212 to 99214, two revenue groups and one period (Id(21)) that links the RVU
        /// schedule only when rvu is true. The fee rows are stored with 99214 (Id(32)) first, and
        /// only the 99213 fee (Id(31)) has a revenue group, RG-DEN. With period false the array
        /// holds a null, which XElement skips when Host builds the file.
        /// </summary>
        static XElement[] Schedule(bool allowed, bool rvu, bool period = true) => new[]
        {
            Row("FeeSchedule", "FeeScheduleUid", Id(20), "Name", "Schedule", "IsAmountAllowed", allowed),
            Row("RVUSchedule", "RVUScheduleUid", Id(22), "Name", "RVU 2024"),
            Row("ListProcedure", "ProcedureUid", Id(10), "Code", "99212", "Name", "Visit 10"),
            Row("ListProcedure", "ProcedureUid", Id(11), "Code", "99213", "Name", "Visit 20"),
            Row("ListProcedure", "ProcedureUid", Id(12), "Code", "99214", "Name", "Visit 30"),
            Row("GarvivexListRevenueGroup", "RevenueGroupUid", Id(4), "ExternalID", "RG-MED"),
            Row("GarvivexListRevenueGroup", "RevenueGroupUid", Id(5), "ExternalID", "RG-DEN"),
            period ? Row("FeeSchedulePeriod", "FeeSchedulePeriodUid", Id(21), "FeeScheduleUid", Id(20), "EffectiveDate", "2024-01-01", "RVUScheduleUid", rvu ? (object)Id(22) : "") : null,
            Row("FeeScheduleFee", "FeeScheduleFeeUid", Id(32), "FeeSchedulePeriodUid", Id(21), "ProcedureUid", Id(12), "Fee", "140.00"),
            Row("FeeScheduleFee", "FeeScheduleFeeUid", Id(30), "FeeSchedulePeriodUid", Id(21), "ProcedureUid", Id(10), "Fee", "60.00"),
            Row("FeeScheduleFee", "FeeScheduleFeeUid", Id(31), "FeeSchedulePeriodUid", Id(21), "ProcedureUid", Id(11), "Fee", "95.00"),
            Row("GarvivexFeeScheduleFee", "FeeScheduleFeeUid", Id(31), "RevenueGroupUid", Id(5)),
        };

        /// <summary>
        /// Reads the "Procedure.Code" cell of every fee grid row, in displayed order.
        /// </summary>
        static string[] Codes(Host host) =>
            host.Get<PrmSpreadSingleSheetData>("_spread").Spread.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Procedure.Code"].Value).ToArray();

        [Fact]
        public void CarrierOpensWithTheHostTabsOnly()
        {
            using (Host host = new Host(Row("InsuranceCarrier", "InsuranceCarrierUid", Id(1), "Name", "Medicare")))
            {
                host.Open("GarvivexControlInsuranceCarrier", "InsuranceCarrier", Id(1).ToString());
                var tabs = host.Get<PrmTabControl>("prmTabControl1").TabPages.Cast<TabPage>().Select(t => t.Text);
                // Exactly General and Address are expected, so carriers get no add-in tab.
                Assert.Equal(new[] { "General", "Address" }, tabs);
            }
        }

        [Fact]
        public void PlanWithoutSettingsGetsItsRowAndSavesTheGarvivexTab()
        {
            // No GarvivexInsurancePlan row exists yet, so saving has to create it.
            using (Host host = new Host(Row("InsurancePlan", "InsurancePlanUid", Id(2), "Name", "Sliding Fee"),
                Row("GarvivexListApprovalSetting", "ApprovalSettingUid", Id(3), "Name", "FQHC Standard")))
            {
                host.Open("GarvivexControlInsurancePlan", "InsurancePlan", Id(2).ToString());
                var tabs = host.Get<PrmTabControl>("prmTabControl1");
                // The GARVIVEX tab is appended last, and the screen still opens on General.
                Assert.Equal("General", tabs.SelectedTab.Text);
                Assert.Equal("GARVIVEX", tabs.TabPages[tabs.TabPages.Count - 1].Text);
                // SFCarrier is ticked before SFFileClaims because file claims stays disabled until
                // the carrier box is ticked.
                host.Get<PrmCheckBox>("checkBoxSFCarrier").Checked = true;
                host.Get<PrmCheckBox>("checkBoxSFFileClaims").Checked = true;
                host.Get<PrmCheckBox>("checkBoxFQHCCarrier").Checked = true;
                // LoadData(Id(3)) points the lookup at the seeded approval setting.
                host.Get<FindTextControl>("findApprovalSetting").LoadData(Id(3));
                host.Click("buttonOK");
                var saved = host.Saved("GarvivexInsurancePlan", "InsurancePlanUid", Id(2));
                Assert.Equal("true", (string)saved.Attribute("SFCarrier"));
                Assert.Equal("true", (string)saved.Attribute("SFFileClaims"));
                Assert.Equal("true", (string)saved.Attribute("FQHCCarrier"));
                Assert.Equal(Id(3).ToString(), (string)saved.Attribute("ApprovalSettingUid"));

                // Reopening reads the saved row back: the flags return, AutoAdjustVisits stays
                // false, and the lookup shows the setting's name rather than its key. Host keeps
                // the first form so it can dispose of it later.
                host.Open("GarvivexControlInsurancePlan", "InsurancePlan", Id(2).ToString());
                Assert.True(host.Get<PrmCheckBox>("checkBoxSFFileClaims").Checked);
                Assert.False(host.Get<PrmCheckBox>("checkBoxAutoAdjustVisits").Checked);
                Assert.Equal("FQHC Standard", host.Get<FindTextControl>("findApprovalSetting").Text);
            }
        }

        [Fact]
        public void StoredSettingsAreMendedOnOpenAndSaved()
        {
            // The stored row uses "0"/"1" strings and is inconsistent: file claims is on while the
            // sliding-fee carrier is off, and insured-same-as-patient is off while the advantage
            // flag is on.
            using (Host host = new Host(Row("InsurancePlan", "InsurancePlanUid", Id(2)),
                Plan("SFCarrier", "0", "SFFileClaims", "1", "MBAdvantageInsCarrier", "1", "InsuredAlwaysSameAsPatient", "0")))
            {
                host.Open("GarvivexControlInsurancePlan", "InsurancePlan", Id(2).ToString());
                // On open the screen mends both: file claims is cleared and disabled, and insured
                // is ticked.
                Assert.False(host.Get<PrmCheckBox>("checkBoxSFFileClaims").Checked);
                Assert.False(host.Get<PrmCheckBox>("checkBoxSFFileClaims").Enabled);
                Assert.True(host.Get<PrmCheckBox>("checkBoxInsuredAlwaysSameAsPatient").Checked);
                host.Click("buttonOK");
                var saved = host.Saved("GarvivexInsurancePlan", "InsurancePlanUid", Id(2));
                // Saving writes the mended values as "false"/"true" and updates the existing row
                // instead of adding a second one.
                Assert.Equal("false", (string)saved.Attribute("SFFileClaims"));
                Assert.Equal("true", (string)saved.Attribute("InsuredAlwaysSameAsPatient"));
                Assert.Single(XDocument.Load(host.DataFile).Root.Elements("GarvivexInsurancePlan"));
            }
        }

        [Fact]
        public void SlidingFeeCarrierGovernsFileClaimsAndMedicareAdvantageTicksInsured()
        {
            using (Host host = new Host(Row("InsurancePlan", "InsurancePlanUid", Id(2)), Plan()))
            {
                host.Open("GarvivexControlInsurancePlan", "InsurancePlan", Id(2).ToString());
                PrmCheckBox carrier = host.Get<PrmCheckBox>("checkBoxSFCarrier"), fileClaims = host.Get<PrmCheckBox>("checkBoxSFFileClaims");
                PrmCheckBox advantage = host.Get<PrmCheckBox>("checkBoxMBAdvantageInsCarrier"), insured = host.Get<PrmCheckBox>("checkBoxInsuredAlwaysSameAsPatient");
                // Plan() seeds an empty settings row, so every box starts clear and file claims
                // starts disabled.
                Assert.False(fileClaims.Enabled);
                carrier.Checked = true;
                Assert.True(fileClaims.Enabled);
                fileClaims.Checked = true;
                // Clearing the carrier both disables file claims and unticks it.
                carrier.Checked = false;
                Assert.False(fileClaims.Enabled);
                Assert.False(fileClaims.Checked);

                advantage.Checked = true;
                Assert.True(insured.Checked);
                // Ticking advantage forces insured on, but unticking advantage leaves insured as
                // it is.
                advantage.Checked = false;
                Assert.True(insured.Checked);
            }
        }

        [Fact]
        public void FeeOnAllowedScheduleCreatesItsRowAndSavesTheRevenueGroup()
        {
            using (Host host = new Host(Schedule(allowed: true, rvu: false)))
            {
                // Fee Id(30) (99212) has no GarvivexFeeScheduleFee row, so the revenue group opens
                // blank and OK must create the row.
                host.Open("GarvivexControlFeeScheduleFee", "FeeScheduleFee", Id(30).ToString());
                FindTextControl group = host.Get<FindTextControl>("findRevenueGroup");
                Assert.True(group.Visible);
                Assert.Equal("", group.Text);
                group.LoadData(Id(4));
                host.Click("buttonOK");
                Assert.Equal(Id(4).ToString(), (string)host.Saved("GarvivexFeeScheduleFee", "FeeScheduleFeeUid", Id(30)).Attribute("RevenueGroupUid"));

                // Fee Id(31) already has a row, and the lookup shows the group's ExternalID.
                host.Open("GarvivexControlFeeScheduleFee", "FeeScheduleFee", Id(31).ToString());
                Assert.Equal("RG-DEN", host.Get<FindTextControl>("findRevenueGroup").Text);
            }
        }

        [Fact]
        public void FeeOnNormalScheduleHidesRevenueGroup()
        {
            using (Host host = new Host(Schedule(allowed: false, rvu: false)))
            {
                host.Open("GarvivexControlFeeScheduleFee", "FeeScheduleFee", Id(30).ToString());
                // With IsAmountAllowed false, the revenue group field is hidden.
                Assert.False(host.Get<FindTextControl>("findRevenueGroup").Visible);
            }
        }

        [Fact]
        public void FeeGridOfAllowedScheduleShowsAllCodesWithRevenueGroups()
        {
            using (Host host = new Host(Schedule(allowed: true, rvu: false)))
            {
                host.Open("GarvivexControlEditFeeScheduleFees", "FeeSchedule", Id(20).ToString());
                var spread = host.Get<PrmSpreadSingleSheetData>("_spread");
                // The codes appear in code order even though the file lists the 99214 fee first.
                Assert.Equal(new[] { "99212", "99213", "99214" }, Codes(host));
                // Row 1 is 99213, the only fee with a revenue group; its fee shows as "$95.00"
                // under the en-US culture that Host sets.
                Assert.Equal("RG-DEN", spread.Spread.Rows[1].Cells["GarvivexFeeScheduleFeeFeeScheduleFee.RevenueGroup.ExternalID"].Value);
                Assert.Equal("$95.00", spread.Spread.Rows[1].Cells["Fee"].Value);
            }
        }

        [Theory]
        [InlineData(true, false, "GarvivexFeeScheduleFeeAA", "Adjust All Allowed...", "Import Allowed...")]
        [InlineData(true, true, "GarvivexFeeScheduleFeeAARVU", "Adjust All Allowed...", "Import Allowed...")]
        [InlineData(false, false, "FeeScheduleFee", "Adjust All Fees...", "Import Fees...")]
        [InlineData(false, true, "FeeScheduleFeeRVU", "Adjust All Fees...", "Import Fees...")]
        public void FeeGridLayoutFollowsScheduleAndPeriod(bool allowed, bool rvu, string layout, string adjust, string import)
        {
            // allowed picks the Garvivex layouts and the "Allowed" captions. rvu gives the period
            // an RVU schedule, which picks the RVU layout, shows the RVU group box and hides
            // adjust-all.
            using (Host host = new Host(Schedule(allowed, rvu)))
            {
                host.Open("GarvivexControlEditFeeScheduleFees", "FeeSchedule", Id(20).ToString());
                Assert.Equal(layout, host.Get<PrmSpreadSingleSheetData>("_spread").ColumnDefinitionName);
                Assert.Equal(adjust, host.Get<PrmButton>("_buttonAdjustFees").Text);
                Assert.Equal(import, host.Get<PrmButton>("buttonImportFees").Text);
                Assert.Equal(rvu, host.Get<PrmGroupBox>("_groupPERVU").Visible);
                Assert.Equal(!rvu, host.Get<PrmButton>("_buttonAdjustFees").Visible);
            }
        }

        [Theory]
        [InlineData("99213", new[] { "99213" })]
        [InlineData("99213-99214", new[] { "99213", "99214" })]
        [InlineData("", new string[0])]
        public void FeeGridFetchesTheFilteredCodes(string filter, string[] codes)
        {
            using (Host host = new Host(Schedule(allowed: false, rvu: false)))
            {
                host.Open("GarvivexControlEditFeeScheduleFees", "FeeSchedule", Id(20).ToString());
                // A single code matches only itself, a range includes both ends, and an empty
                // filter returns no rows rather than every row.
                host.Get<RadioButton>("radioCodeRange").Checked = true;
                host.Get<PrmTextBox>("textCodeFilter").Text = filter;
                host.Click("buttonFilter");
                Assert.Equal(codes, Codes(host));
            }
        }

        [Fact]
        public void FeeGridOfScheduleWithoutPeriodsIsDisabled()
        {
            // With period false there is no FeeSchedulePeriod row, so the grid stays disabled and
            // empty, and the add, adjust and import buttons are disabled.
            using (Host host = new Host(Schedule(allowed: true, rvu: false, period: false)))
            {
                host.Open("GarvivexControlEditFeeScheduleFees", "FeeSchedule", Id(20).ToString());
                Assert.False(host.Get<PrmSpreadSingleSheetData>("_spread").Enabled);
                Assert.Empty(Codes(host));
                foreach (string button in new[] { "_buttonAddCodes", "_buttonAdjustFees", "buttonImportFees" })
                    Assert.False(host.Get<PrmButton>(button).Enabled);
            }
        }
    }
}
