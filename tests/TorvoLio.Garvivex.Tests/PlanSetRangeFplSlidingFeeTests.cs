/*
 * Exercises the screens for payor plan set ranges, FPL schedules, sliding-fee schedule details and
 * system defaults through Host, using XML rows. Edit tests open a screen on an existing key, set
 * controls, click OK and read back the saved attributes. Find tests fill the search fields, click
 * Search and read the FpSpread grid as a DataGridView. RangeData, FplData and DetailData build
 * each group's fixed rows, and Defaults reads UseAsDefault from the three detail rows in order.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using iMedica.Prm.Client.UI.BaseControls;
using Xunit;
using static TorvoLio.Garvivex.Tests.Host;

namespace TorvoLio.Garvivex.Tests
{
    /// <summary>G5 plan set range, G6 FPL schedule, G7 sliding-fee schedule detail, G8 system defaults.</summary>
    public class PlanSetRangeFplSlidingFeeTests
    {
        /// <summary>
        /// Table names, also passed as the table argument when a screen is opened.
        /// </summary>
        const string Range = "GarvivexListPayorPlanSetRange", Fpl = "GarvivexListFPLSchedule", Detail = "GarvivexListSFScheduleDetail";

        /// <summary>
        /// The range row with key 10 belongs to plan set Gold and type Office Visit; the
        /// rangeColumns pairs are appended to it so each test sets its starting state.
        /// </summary>
        static XElement[] RangeData(params object[] rangeColumns) => new[]
        {
            Row("GarvivexListPayorPlanSet", "PayorPlanSetUid", Id(1), "Name", "Gold"),
            Row("GarvivexListPayorPlanSet", "PayorPlanSetUid", Id(2), "Name", "Silver"),
            Row("GarvivexListPayorPlanType", "PayorPlanTypeUid", Id(3), "Name", "Office Visit"),
            Row("GarvivexListPayorPlanType", "PayorPlanTypeUid", Id(4), "Name", "Lab"),
            Row("ListProcedure", "ProcedureUid", Id(5), "Code", "99211", "Name", "Office visit 1"),
            Row("ListProcedure", "ProcedureUid", Id(6), "Code", "99213", "Name", "Office visit 3"),
            Row("GarvivexListRevenueGroup", "RevenueGroupUid", Id(7), "ExternalID", "R1", "Name", "Revenue one"),
            Row(Range, new object[] { "PayorPlanSetRangeUid", Id(10), "PayorPlanSetUid", Id(1), "PayorPlanTypeUid", Id(3) }.Concat(rangeColumns).ToArray()),
        };

        /// <summary>
        /// Setting Checked in code raises CheckedChanged, so the screen's handlers run without a
        /// click.
        /// </summary>
        static void Check(Host host, string name, bool value) => host.Get<RadioButton>(name).Checked = value;

        [Fact]
        public void RangeSavesNameTypesAndReopensRadios()
        {
            using (Host host = new Host(RangeData()))
            {
                host.Open("GarvivexControlPayorPlanSetRange", Range, Id(10).ToString());
                Check(host, "radiobuttonCPTCode", true);
                Check(host, "radioToProcedureUseCode", true);
                host.Get<FindTextControl>("findToProcedure").LoadData(Id(6));
                Check(host, "radioGreaterOfMinOrPct", true);
                host.Get<PrmCheckBox>("prmChkEach").Checked = true;
                host.Click("buttonOK");

                XElement saved = host.Saved(Range, "PayorPlanSetRangeUid", Id(10));
                // The name is built from the plan set name and the From and To sides; From was
                // left unset, so it reads All, and To uses the procedure code 99213.
                Assert.Equal("Gold - All to 99213", (string)saved.Attribute("Name"));
                // A CPT code range stores RangeType 0, and greater of minimum or percent stores
                // MinVsPct 3.
                Assert.Equal("0", (string)saved.Attribute("RangeType"));
                Assert.Equal("3", (string)saved.Attribute("MinVsPct"));
                Assert.Equal("true", (string)saved.Attribute("Each"));
                Assert.Equal(Id(6).ToString(), (string)saved.Attribute("ToProcedureUid"));
                // The unused From procedure is not written at all.
                Assert.Null(saved.Attribute("FrProcedureUid"));

                host.Open("GarvivexControlPayorPlanSetRange", Range, Id(10).ToString());
                // Reopening must restore every radio from the saved row, including From All, which
                // was never clicked.
                foreach (string on in new[] { "radiobuttonCPTCode", "radioFrProcedureAll", "radioToProcedureUseCode", "radioGreaterOfMinOrPct" })
                    Assert.True(host.Get<RadioButton>(on).Checked, on);
                Assert.False(host.Get<RadioButton>("radioNotUsed").Checked);
                Assert.True(host.Get<FindTextControl>("findToProcedure").Enabled);
                // Aggregate stays disabled because Each was saved as true.
                Assert.False(host.Get<PrmCheckBox>("prmchkAggPayorPlanType").Enabled);
            }
        }

        [Fact]
        public void RangeEachAndAggregateExcludeEachOther()
        {
            using (Host host = new Host(RangeData("AggPayorPlanType", "true")))
            {
                host.Open("GarvivexControlPayorPlanSetRange", Range, Id(10).ToString());
                PrmCheckBox each = host.Get<PrmCheckBox>("prmChkEach"), agg = host.Get<PrmCheckBox>("prmchkAggPayorPlanType");
                // The row starts with aggregate ticked, which disables Each on open.
                Assert.False(each.Enabled);
                agg.Checked = false;
                Assert.True(each.Enabled);
                each.Checked = true;
                // Ticking Each disables aggregate in turn, so a user can tick only one of the two.
                Assert.False(agg.Enabled);
                each.Checked = false;
                agg.Checked = true;
                Assert.False(each.Checked);
                // Ticking aggregate while Each is off keeps Each off and disabled.
                Assert.False(each.Enabled);
                each.Checked = true;
                // Setting Each in code while it is disabled still takes effect and unticks
                // aggregate.
                Assert.False(agg.Checked);
            }
        }

        [Fact]
        public void RangeRevenueBasedClearsAndDisablesTheProcedurePair()
        {
            // Both procedures are set on a CPT code row, so the switch has values to clear.
            using (Host host = new Host(RangeData("RangeType", "0", "FrProcedureUid", Id(5), "ToProcedureUid", Id(6))))
            {
                host.Open("GarvivexControlPayorPlanSetRange", Range, Id(10).ToString());
                Check(host, "radiobuttonRevenueBased", true);
                // Switching to revenue based resets both procedure sides to All, empties the From
                // lookup and disables both procedure group boxes.
                Assert.True(host.Get<RadioButton>("radioFrProcedureAll").Checked);
                Assert.True(host.Get<RadioButton>("radioToProcedureAll").Checked);
                Assert.Equal(Guid.Empty, host.Get<FindTextControl>("findFrProcedure").SelectedGuid);
                Assert.False(host.Get<GroupBox>("prmGrpBoxFrProcedure").Enabled);
                Assert.False(host.Get<GroupBox>("prmGrpBoxToProcedure").Enabled);
                Check(host, "radioFrRevenueGroupUseCode", true);
                host.Get<FindTextControl>("findFrRevenueGroup").LoadData(Id(7));
                host.Click("buttonOK");

                XElement saved = host.Saved(Range, "PayorPlanSetRangeUid", Id(10));
                // From now uses the revenue group's ExternalID R1 and To stays All; RangeType
                // becomes 1 and both procedure keys are dropped.
                Assert.Equal("Gold - R1 to All", (string)saved.Attribute("Name"));
                Assert.Equal("1", (string)saved.Attribute("RangeType"));
                Assert.Null(saved.Attribute("FrProcedureUid"));
                Assert.Null(saved.Attribute("ToProcedureUid"));
                Assert.Equal(Id(7).ToString(), (string)saved.Attribute("FrRevenueGroupUid"));
            }
        }

        [Fact]
        public void RangeFindByPlanSetAndTypeShowsInactiveAsYesOrBlank()
        {
            // Of the four ranges, Gold A (inactive) and Gold B match Gold and Office Visit; Gold
            // lab differs by type and Silver by plan set.
            using (Host host = new Host(RangeData("Name", "Gold A", "Inactive", "true").Concat(new[]
            {
                Row(Range, "PayorPlanSetRangeUid", Id(11), "Name", "Gold B", "PayorPlanSetUid", Id(1), "PayorPlanTypeUid", Id(3)),
                Row(Range, "PayorPlanSetRangeUid", Id(12), "Name", "Gold lab", "PayorPlanSetUid", Id(1), "PayorPlanTypeUid", Id(4)),
                Row(Range, "PayorPlanSetRangeUid", Id(13), "Name", "Silver", "PayorPlanSetUid", Id(2), "PayorPlanTypeUid", Id(3)),
            }).ToArray()))
            {
                host.Open("GarvivexControlFindPayorPlanSetRange", Range);
                host.Get<FindTextControl>("findPayorPlanSetName").LoadData(Id(1));
                host.Get<FindTextControl>("findPayorPlanType").LoadData(Id(3));
                // Inactive rows are listed only with this box ticked, which is why Gold A shows.
                host.Get<PrmCheckBox>("checkIncludeInactive").Checked = true;
                host.Click("buttonSearch");
                DataGridView grid = host.First<FarPoint.Win.Spread.FpSpread>();
                Assert.Equal(new[] { "Gold A", "Gold B" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value));
                Assert.Equal("Office Visit", grid.Rows[0].Cells["PayorPlanType.Name"].Value);
                // Inactive is shown as Yes, and as a single space when false.
                Assert.Equal("Yes", grid.Rows[0].Cells["Inactive"].Value);
                Assert.Equal(" ", grid.Rows[1].Cells["Inactive"].Value);
            }
        }

        /// <summary>
        /// Row 12 is an empty schedule for the edit tests. Row 11 (2023, 48 States) is what a 2023
        /// save in region 1 duplicates, and rows 10 and 13 are the Alaska rows the find tests
        /// expect.
        /// </summary>
        static XElement[] FplData => new[]
        {
            Row("GarvivexListFPLRegion", "FPLRegionUid", Id(1), "Name", "48 Contiguous States"),
            Row("GarvivexListFPLRegion", "FPLRegionUid", Id(2), "Name", "Alaska"),
            Row(Fpl, "FPLScheduleUid", Id(10), "Name", "2024 Alaska", "ScheduleYear", "2024", "FPLRegionUid", Id(2), "BaseAmount", "18810", "IncrementalAmount", "6730", "EffectiveDate", "2024-01-17"),
            Row(Fpl, "FPLScheduleUid", Id(11), "Name", "2023 48 States", "ScheduleYear", "2023", "FPLRegionUid", Id(1), "BaseAmount", "14580", "IncrementalAmount", "5140", "EffectiveDate", "2023-01-19"),
            Row(Fpl, "FPLScheduleUid", Id(12)),
            Row(Fpl, "FPLScheduleUid", Id(13), "Name", "2023 Alaska", "ScheduleYear", "2023", "FPLRegionUid", Id(2)),
        };

        /// <summary>
        /// Fills the edit screen with the given year and base amount in the 48 States region,
        /// keeping name, date and increment fixed.
        /// </summary>
        static void FillFpl(Host host, int year, string baseAmount)
        {
            host.Get<PrmTextBox>("textName").Text = "New schedule";
            host.Get<PrmNumericUpDown>("spnScheduleYear").Value = year;
            host.Get<FindTextControl>("findFPLRegionName").LoadData(Id(1));
            host.Get<FindDateBox>("findEffectiveDate").Text = "1/17/2024";
            host.Get<PrmTextBox>("textBaseAmount").Text = baseAmount;
            host.Get<PrmTextBox>("textIncrementalAmount").Text = "5380";
        }

        [Fact]
        public void FplScheduleSaves()
        {
            using (Host host = new Host(FplData))
            {
                host.Open("GarvivexControlFPLSchedule", Fpl, Id(12).ToString());
                FillFpl(host, 2024, "15060");
                Assert.Empty(Messages(() => host.Click("buttonOK")));
                XElement saved = host.Saved(Fpl, "FPLScheduleUid", Id(12));
                Assert.Equal("2024", (string)saved.Attribute("ScheduleYear"));
                Assert.Equal(Id(1).ToString(), (string)saved.Attribute("FPLRegionUid"));
                Assert.Equal("15060", (string)saved.Attribute("BaseAmount"));
                Assert.Equal("5380", (string)saved.Attribute("IncrementalAmount"));
                // The date typed as 1/17/2024 is stored in XML date-time form.
                Assert.Equal("2024-01-17T00:00:00", (string)saved.Attribute("EffectiveDate"));
            }
        }

        /// <summary>
        /// Year 2023 clashes with row 11 on year and region; a base of 0 is refused on its own.
        /// </summary>
        [Theory]
        [InlineData(2023, "15060", "Duplicate FPL Schedule found with the same Year and Region...")]
        [InlineData(2024, "0", "Single Person Base Amount cannot be $0...")]
        public void FplScheduleRefusesDuplicateYearAndRegionAndZeroBase(int year, string baseAmount, string message)
        {
            using (Host host = new Host(FplData))
            {
                host.Open("GarvivexControlFPLSchedule", Fpl, Id(12).ToString());
                FillFpl(host, year, baseAmount);
                Assert.Equal(new[] { message }, Messages(() => host.Click("buttonOK")));
                // A refused save keeps the form open and leaves row 12 without a year.
                Assert.True(host.Form.Visible);
                Assert.Null(host.Saved(Fpl, "FPLScheduleUid", Id(12)).Attribute("ScheduleYear"));
            }
        }

        /// <summary>
        /// A blank year returns both Alaska schedules, and " 2023 " still finds the 2023 one, so
        /// the year text is matched after trimming.
        /// </summary>
        [Theory]
        [InlineData("", new[] { "2024 Alaska", "2023 Alaska" })]
        [InlineData(" 2023 ", new[] { "2023 Alaska" })]
        public void FplFindByRegionAndYear(string year, string[] names)
        {
            using (Host host = new Host(FplData))
            {
                host.Open("GarvivexControlFindFPLSchedule", Fpl);
                host.Get<FindTextControl>("findFLPRegionName").LoadData(Id(2));
                host.Get<PrmTextBox>("textScheduleYear").Text = year;
                host.Click("buttonSearch");
                DataGridView grid = host.First<FarPoint.Win.Spread.FpSpread>();
                Assert.Equal(names, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Name"].Value));
            }
        }

        /// <summary>
        /// Class B in 2024 SF and Old B in 2023 SF both start as defaults, which shows that a new
        /// default clears only the default of its own schedule.
        /// </summary>
        static XElement[] DetailData => new[]
        {
            Row("GarvivexListPayorPlanSet", "PayorPlanSetUid", Id(1), "Name", "SF Plans"),
            Row("GarvivexListSFSchedule", "SFScheduleUid", Id(2), "Name", "2024 SF"),
            Row("GarvivexListSFSchedule", "SFScheduleUid", Id(3), "Name", "2023 SF"),
            Row(Detail, "SFScheduleDetailUid", Id(10), "Name", "Class A", "SFScheduleUid", Id(2), "PovertyPercent", "100", "PayorPlanSetUid", Id(1)),
            Row(Detail, "SFScheduleDetailUid", Id(11), "Name", "Class B", "SFScheduleUid", Id(2), "PovertyPercent", "200", "PayorPlanSetUid", Id(1), "UseAsDefault", "true"),
            Row(Detail, "SFScheduleDetailUid", Id(12), "Name", "Old B", "SFScheduleUid", Id(3), "PovertyPercent", "200", "PayorPlanSetUid", Id(1), "UseAsDefault", "true"),
        };

        /// <summary>
        /// Reads UseAsDefault from rows 10, 11 and 12, in that order, as saved.
        /// </summary>
        static string[] Defaults(Host host) => new[] { 10, 11, 12 }.Select(n => (string)host.Saved(Detail, "SFScheduleDetailUid", Id(n)).Attribute("UseAsDefault")).ToArray();

        [Fact]
        public void DetailUseAsDefaultLeavesItTheOnlyDefaultOfItsSchedule()
        {
            using (Host host = new Host(DetailData))
            {
                host.Open("GarvivexControlSFScheduleDetail", Detail, Id(10).ToString());
                host.Get<PrmCheckBox>("checkBoxUseAsDefault").Checked = true;
                host.Click("buttonOK");
                // Class A becomes the only default of 2024 SF, Class B is cleared and Old B in
                // 2023 SF keeps true.
                Assert.Equal(new[] { "true", "false", "true" }, Defaults(host));
            }
        }

        [Fact]
        public void DetailFindShowsDefaultAsYesOrBlankAndSearchesAgainAfterAnEdit()
        {
            using (Host host = new Host(DetailData))
            {
                host.Open("GarvivexControlFindSFScheduleDetail", Detail);
                host.Get<FindTextControl>("FindSFScheduleName").LoadData(Id(2));
                host.Click("buttonSearch");
                DataGridView grid = host.First<FarPoint.Win.Spread.FpSpread>();
                // The lambda reads the grid each time it is called, so it reflects the state after
                // the modify.
                Func<object[]> shown = () => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["UseAsDefault"].Value).ToArray();
                // Searching schedule 2024 SF lists Class A (not default, shown as a space) and
                // then Class B (Yes).
                Assert.Equal(new object[] { " ", "Yes" }, shown());
                Assert.Equal("2024 SF", grid.Rows[0].Cells["SFSchedule.Name"].Value);

                // Modify opens the edit screen modally: tick Use As Default there and press OK.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                // The callback ticks the box on the edit form and saves before the modify click
                // returns.
                WhenShown(f => f is FormEdit, edit =>
                {
                    ((CheckBox)edit.Controls.Find("checkBoxUseAsDefault", true).Single()).Checked = true;
                    ((FormEdit)edit).Save();
                }, () => host.Click("buttonModify"));
                // The grid is searched again after the edit, so the two defaults have swapped.
                Assert.Equal(new object[] { "Yes", " " }, shown());
                Assert.Equal(new[] { "true", "false", "true" }, Defaults(host));
            }
        }

        /// <summary>
        /// UserDefined 0 marks the built-in record: its name box is disabled, and the save writes
        /// GARVIVEX System Defaults although the row has no name. UserDefined 1 keeps the name
        /// editable and stores it as given.
        /// </summary>
        [Theory]
        [InlineData("0", null, false, "GARVIVEX System Defaults")]
        [InlineData("1", "Clinic defaults", true, "Clinic defaults")]
        public void SystemDefaultLocksAndFillsTheNameOfTheBuiltInRecord(string userDefined, string name, bool nameEnabled, string savedName)
        {
            using (Host host = new Host(
                Row("Corporation", "CorporationUid", Id(1), "Name", "SF Corp"),
                Row("GarvivexListSystemDefault", "SystemDefaultUid", Id(2), "UserDefined", userDefined, "Name", name)))
            {
                host.Open("GarvivexControlSystemDefault", "GarvivexListSystemDefault", Id(2).ToString());
                Assert.Equal(nameEnabled, host.Get<PrmTextBox>("_textBoxName").Enabled);
                host.Get<FindTextControl>("findSlidingFeeCarrier").LoadData(Id(1));
                host.Get<PrmCheckBox>("checkBoxDefaultFirstSlidingFeeClass").Checked = true;
                Assert.Empty(Messages(() => host.Click("buttonOK")));
                XElement saved = host.Saved("GarvivexListSystemDefault", "SystemDefaultUid", Id(2));
                Assert.Equal(savedName, (string)saved.Attribute("Name"));
                Assert.Equal(Id(1).ToString(), (string)saved.Attribute("SFCorporationUid"));
                Assert.Equal("true", (string)saved.Attribute("DefaultFirstSlidingFeeClass"));
            }
        }
    }
}
