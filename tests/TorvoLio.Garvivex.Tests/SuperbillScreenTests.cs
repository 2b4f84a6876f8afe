/*
 * Tests the visit information, procedure detail and procedure spread screens against a shared
 * fixture of plan sets, accounts, account periods, one procedure, two revenue groups and an
 * allowed fee schedule. Each test builds a host from these rows, opens a screen by control name
 * with a table and key, drives its controls, then reads the saved rows back. The schedule prices
 * the procedure at 40.00 in RG-MED. So an amount of 55.00 typed without the manual-fee box checked
 * comes back as 40.00, while a checked box keeps it.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using iMedica.Prm.Client.UI.BaseControls;
using Xunit;
using static TorvoLio.Garvivex.Tests.Host;

namespace TorvoLio.Garvivex.Tests
{
    /// <summary>G15: the visit information, procedure detail and procedure spread screens.</summary>
    public class SuperbillScreenTests
    {
        /// <summary>
        /// RgMed is the group the schedule fee assigns and RgDen the other group a test picks
        /// instead; the fixed visit and line keys let tests open screens and look up saved rows.
        /// </summary>
        static readonly Guid Visit = Id(61), Line = Id(71), Proc = Id(21), RgMed = Id(31), RgDen = Id(32);

        /// <summary>A visit of 2024-03-15 on account 11 (period 2024 → plan set Gold; account 12 → Silver), whose allowed
        /// schedule prices procedure 21 at 40.00 in revenue group RG-MED.</summary>
        static Host VisitHost(params XElement[] more) => new Host(new[]
        {
            Row("GarvivexListPayorPlanSet", "PayorPlanSetUid", Id(1), "Name", "Gold"),
            Row("GarvivexListPayorPlanSet", "PayorPlanSetUid", Id(2), "Name", "Silver"),
            Row("Account", "AccountUid", Id(11), "Name", "Jones"),
            Row("Account", "AccountUid", Id(12), "Name", "Smith"),
            Row("AccountPeriod", "AccountPeriodUid", Id(13), "AccountUid", Id(11), "EffectiveDate", "2024-01-01", "ExpirationDate", "2024-12-31", "PayorPlanSetUid", Id(1)),
            Row("AccountPeriod", "AccountPeriodUid", Id(14), "AccountUid", Id(12), "EffectiveDate", "2023-01-01", "PayorPlanSetUid", Id(2)),
            Row("ListProcedure", "ProcedureUid", Proc, "Name", "99213"),
            Row("GarvivexListRevenueGroup", "RevenueGroupUid", RgMed, "ExternalID", "RG-MED"),
            Row("GarvivexListRevenueGroup", "RevenueGroupUid", RgDen, "ExternalID", "RG-DEN"),
            Row("FeeScheduleFee", "FeeScheduleFeeUid", Id(51), "FeeSchedulePeriodUid", Id(50), "ProcedureUid", Proc, "Fee", "40.00"),
            Row("GarvivexFeeScheduleFee", "FeeScheduleFeeUid", Id(51), "RevenueGroupUid", RgMed),
            Row("Superbill", "SuperbillUid", Visit, "AccountUid", Id(11), "ServiceDateStart", "2024-03-15", "AmountAllowedSchedulePeriodUid", Id(50)),
        }.Concat(more).ToArray());

        /// <summary>
        /// The stored allowed amount already equals the schedule's 40.00; manual fills
        /// ManuallySetFeeAllowed, which decides whether the detail screen's revenue group and
        /// contract type can be edited.
        /// </summary>
        static XElement LineRow(bool manual) =>
            Row("SuperbillProcedure", "SuperbillProcedureUid", Line, "SuperbillUid", Visit, "ProcedureUid", Proc, "Units", "1", "ProcedureAllowed", "40.00", "ManuallySetFeeAllowed", manual);

        [Fact]
        public void InformationShowsThePlanSetOfTheAccountPeriodReadOnly()
        {
            using (Host host = VisitHost())
            {
                // The information screen is keyed by the visit itself, not by a line.
                host.Open("GarvivexControlSuperbillInformation", "Superbill", Visit.ToString());
                FindTextControl planSet = host.Get<FindTextControl>("findPayerPlanSet");
                // Account 11's period runs from 2024-01-01 to 2024-12-31, covers the 2024-03-15
                // service date and points at plan set 1, Gold.
                Assert.Equal("Gold", planSet.Text);
                Assert.True(planSet.ReadOnly);

                // Account 12's period starts in 2023 with no expiration date, so it covers the
                // visit too; the read-only plan set follows the account to Silver.
                host.Get<FindTextControl>("findAccount").LoadData(Id(12));
                Assert.Equal("Silver", planSet.Text);
            }
        }

        [Fact]
        public void DetailCreatesTheGarvivexRowRunsTheFeeRuleAndSavesThePickedRevenueGroup()
        {
            using (Host host = VisitHost(LineRow(false)))
            {
                host.Open("GarvivexControlSuperbillProcedureDetail", "SuperbillProcedure", Line.ToString());
                FindTextControl revenueGroup = host.Get<FindTextControl>("findRevenueGroup");
                // The fixture has no GARVIVEX row for the line, so RG-MED here comes from the
                // schedule fee.
                Assert.Equal("RG-MED", revenueGroup.Text);

                // Checking the box first enables the revenue group lookup and keeps the typed
                // 55.00 from being replaced by the fee rule.
                host.Get<PrmCheckBox>("checkManuallySetFeeAllowed").Checked = true;
                revenueGroup.LoadData(RgDen);
                host.Get<PrmTextBox>("textBoxProcedureAllowed").Text = "55.00";
                host.Click("buttonOK");

                // The picked group is saved in the separate GarvivexSuperbillProcedure row keyed
                // by the line's uid.
                Assert.Equal(RgDen.ToString(), (string)host.Saved("GarvivexSuperbillProcedure", "SuperbillProcedureUid", Line).Attribute("RevenueGroupUid"));
                XElement line = host.Saved("SuperbillProcedure", "SuperbillProcedureUid", Line);
                Assert.Equal("55.00", (string)line.Attribute("ProcedureAllowed"));
                // The fixture line has no InsurancePercent, so 100 shows that the fee rule ran on
                // save.
                Assert.Equal("100", (string)line.Attribute("InsurancePercent"));
            }
        }

        [Fact]
        public void SpreadGivesANewLineItsGarvivexRowAndRunsTheFeeRule()
        {
            using (Host host = VisitHost())
            {
                host.Open("GarvivexControlSuperbillProcedureSpread", "Superbill", Visit.ToString());
                host.Get<FindTextControl>("findTextProcedure").LoadData(Proc);
                host.Get<PrmTextBox>("textBoxProcedureAllowed").Text = "55.00";
                host.Click("buttonOK");

                // The new line's uid is not known in advance, so it is found as the only
                // SuperbillProcedure row in the data file.
                XElement line = XDocument.Load(host.DataFile).Root.Elements("SuperbillProcedure").Single();
                Guid uid = (Guid)line.Attribute("SuperbillProcedureUid");
                Assert.Equal(Visit, (Guid)line.Attribute("SuperbillUid"));
                // With the box unchecked, the fee rule replaces the typed 55.00 with the
                // schedule's 40.00.
                Assert.Equal("40.00", (string)line.Attribute("ProcedureAllowed"));
                Assert.Equal("100", (string)line.Attribute("InsurancePercent"));
                Assert.Equal(RgMed.ToString(), (string)host.Saved("GarvivexSuperbillProcedure", "SuperbillProcedureUid", uid).Attribute("RevenueGroupUid"));

                // The stored line, with its stored GARVIVEX row, runs the fee rule too.
                host.Open("GarvivexControlSuperbillProcedureSpread", "SuperbillProcedure", uid.ToString());
                // This second pass reopens the line by its own key instead of the visit, so the
                // screen loads the GARVIVEX row the first save wrote.
                host.Get<PrmTextBox>("textBoxProcedureAllowed").Text = "55.00";
                host.Click("buttonOK");
                Assert.Equal("40.00", (string)host.Saved("SuperbillProcedure", "SuperbillProcedureUid", uid).Attribute("ProcedureAllowed"));
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RevenueGroupAndContractTypeAreEditableOnlyWhileTheFeeIsSetByHand(bool manual)
        {
            using (Host host = VisitHost(LineRow(manual)))
            {
                host.Open("GarvivexControlSuperbillProcedureDetail", "SuperbillProcedure", Line.ToString());
                FindTextControl revenueGroup = host.Get<FindTextControl>("findRevenueGroup"), contractType = host.Get<FindTextControl>("findContractTypeCode");
                // Both initial states are checked, and then toggling the box must flip the two
                // lookups to match it.
                Assert.Equal(manual, revenueGroup.Enabled);
                Assert.Equal(manual, contractType.Enabled);

                host.Get<PrmCheckBox>("checkManuallySetFeeAllowed").Checked = !manual;
                Assert.Equal(!manual, revenueGroup.Enabled);
                Assert.Equal(!manual, contractType.Enabled);
            }
        }
    }
}
