/*
 * Checks the payor plan type and plan set screens: values set on them are saved to their rows by
 * OK and read back on reopen. It also checks that the plan-set find screen lists the names that
 * match and shows each flag as "Yes" or a blank.
 */
using System.Windows.Forms;
using iMedica.Prm.Client.UI.BaseControls;
using Xunit;
using static TorvoLio.Garvivex.Tests.Host;

namespace TorvoLio.Garvivex.Tests
{
    public class ListScreenTests
    {
        [Fact]
        public void PlanTypeSavesInsurancePercentAndCopay()
        {
            using (Host host = new Host(Row("GarvivexListPayorPlanType", "PayorPlanTypeUid", Id(1), "Name", "Office Visit")))
            {
                host.Open("GarvivexControlPayorPlanType", "GarvivexListPayorPlanType", Id(1).ToString());
                // The percent and copay are stored exactly as typed, "80" and "20.00", and
                // reopening fills the boxes with the same text.
                host.Get<PrmTextBox>("_textBoxInsurancePercent").Text = "80";
                host.Get<PrmTextBox>("_textBoxPatientCopayAmount").Text = "20.00";
                host.Click("buttonOK");
                var saved = host.Saved("GarvivexListPayorPlanType", "PayorPlanTypeUid", Id(1));
                Assert.Equal("80", (string)saved.Attribute("InsurancePercent"));
                Assert.Equal("20.00", (string)saved.Attribute("PatientCopayAmount"));

                host.Open("GarvivexControlPayorPlanType", "GarvivexListPayorPlanType", Id(1).ToString());
                Assert.Equal("80", host.Get<PrmTextBox>("_textBoxInsurancePercent").Text);
                Assert.Equal("20.00", host.Get<PrmTextBox>("_textBoxPatientCopayAmount").Text);
            }
        }

        [Fact]
        public void PlanSetSavesItsFlags()
        {
            // The row starts with ChargeAllowed "true" and no AutoAdjust, so the test flips both:
            // AutoAdjust becomes true and ChargeAllowed false.
            using (Host host = new Host(Row("GarvivexListPayorPlanSet", "PayorPlanSetUid", Id(1), "Name", "Gold", "ChargeAllowed", "true")))
            {
                host.Open("GarvivexControlPayorPlanSet", "GarvivexListPayorPlanSet", Id(1).ToString());
                host.Get<PrmCheckBox>("_checkBoxAutoAdjust").Checked = true;
                host.Get<PrmCheckBox>("_checkBoxChargeAllowed").Checked = false;
                host.Click("buttonOK");
                var saved = host.Saved("GarvivexListPayorPlanSet", "PayorPlanSetUid", Id(1));
                Assert.Equal("true", (string)saved.Attribute("AutoAdjust"));
                Assert.Equal("false", (string)saved.Attribute("ChargeAllowed"));
            }
        }

        [Fact]
        public void PlanSetFindShowsFlagsAsYesOrBlank()
        {
            using (Host host = new Host(
                Row("GarvivexListPayorPlanSet", "PayorPlanSetUid", Id(1), "Name", "Gold", "AutoAdjust", "true", "ChargeAllowed", "false"),
                Row("GarvivexListPayorPlanSet", "PayorPlanSetUid", Id(2), "Name", "Golden", "ChargeAllowed", "true"),
                Row("GarvivexListPayorPlanSet", "PayorPlanSetUid", Id(3), "Name", "Silver")))
            {
                host.Open("GarvivexControlFindPayorPlanSet", "GarvivexListPayorPlanSet");
                // Searching "Gold" matches Gold and Golden but not Silver, so two rows come back,
                // with Gold first.
                host.Get<PrmTextBox>("textName").Text = "Gold";
                host.Click("buttonSearch");
                DataGridView grid = host.First<FarPoint.Win.Spread.FpSpread>();
                Assert.Equal(2, grid.Rows.Count);
                // A true flag shows "Yes"; both false and a missing attribute show a single space.
                Assert.Equal("Yes", grid.Rows[0].Cells["AutoAdjust"].Value);
                Assert.Equal(" ", grid.Rows[0].Cells["ChargeAllowed"].Value);
                Assert.Equal(" ", grid.Rows[1].Cells["AutoAdjust"].Value);
                Assert.Equal("Yes", grid.Rows[1].Cells["ChargeAllowed"].Value);
            }
        }
    }
}
