/*
 * Drives the approval-setting category screen end to end against a temporary XML data file, then
 * checks what the grid shows and what OK writes back. Each test seeds lookup rows and category
 * codes through Open and works the screen with the Host helpers: button clicks, cell clicks,
 * message capture and timed dialog steps. It then reads the grid through Shown or reloads the data
 * file. The add tests go through AddItems, which answers the modal copy-from dialog with Fill from
 * a timer step while the Add click is still running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using FarPoint.Win.Spread;
using iMedica.Prm.Client.UI.BaseControls;
using Xunit;
using static TorvoLio.Garvivex.Tests.Host;

namespace TorvoLio.Garvivex.Tests
{
    public class ApprovalSettingCategoryTests
    {
        /// <summary>
        /// Open passes Category, Setting and Period to the screen; OtherPeriod and the setting
        /// Id(9) mark codes that the screen must leave out of the grid.
        /// </summary>
        static readonly Guid Category = Id(1), Setting = Id(2), Period = Id(3), OtherPeriod = Id(4), Contract = Id(5), Site = Id(6);

        /// <summary>
        /// Builds one category code row whose key is Id(100 + n) and whose procedure is Id(10 +
        /// procedure), so Code(1, ..., 2) is row Id(101) pointing at "Adult cleaning" (Id(12)). A
        /// null period leaves the ApprovalPeriodUid attribute out, because SetAttributeValue with
        /// null writes nothing, and the first test expects such codes to be listed.
        /// </summary>
        static XElement Code(int n, string description, int order, Guid? period, int procedure, Guid? setting = null) =>
            Row("GarvivexRelApprovalSetting", "RelApprovalSettingUid", Id(100 + n), "ApprovalSettingUid", setting ?? Setting,
                "ApprovalSettingCategoryUid", Category, "ApprovalPeriodUid", period, "ProcedureUid", Id(10 + procedure),
                "ContractTypeCodeUid", Contract, "ServiceSiteUid", Site, "Description", description, "DisplayOrder", order);

        /// <summary>
        /// Seeds the lookups the screen resolves: the category, four procedures of which Id(14) is
        /// marked inactive, one contract type and one service site. It appends the given codes and
        /// opens the category screen for Category, Setting and Period.
        /// </summary>
        static Host Open(params XElement[] codes)
        {
            Host host = new Host(new[]
            {
                Row("GarvivexListApprovalSettingCategory", "ApprovalSettingCategoryUid", Category, "Name", "Dental"),
                Row("ListProcedure", "ProcedureUid", Id(11), "Code", "D0120", "Name", "Exam"),
                Row("ListProcedure", "ProcedureUid", Id(12), "Code", "D1110", "Name", "Adult cleaning"),
                Row("ListProcedure", "ProcedureUid", Id(13), "Code", "D1120", "Name", "Child cleaning"),
                Row("ListProcedure", "ProcedureUid", Id(14), "Code", "D0150", "Name", "Old exam", "Inactive", "true"),
                Row("ListContractTypeCode", "ContractTypeCodeUid", Contract, "Name", "FQHC"),
                Row("ListServiceSite", "ServiceSiteUid", Site, "Name", "Main Clinic"),
            }.Concat(codes).ToArray());
            // The arguments are the control name, its table, the row key, and then the setting and
            // period whose codes are listed; Host puts the data file path in front of them.
            host.Open("GarvivexControlApprovalSettingCategory", "GarvivexListApprovalSettingCategory", Category.ToString(), Setting.ToString(), Period.ToString());
            return host;
        }

        /// <summary>
        /// Reads the Description cell of every grid row, in displayed order.
        /// </summary>
        static List<string> Shown(Host host) =>
            host.First<FpSpread>().Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Description"].Value).ToList();

        /// <summary>Add opens the dialog; the test fills it and presses OK (a refused dialog is then cancelled). Returns the messages shown.</summary>
        static List<string> AddItems(Host host, Action<Form> fill) => Messages(() => WhenShown(f => f is FormEdit e && e.Control is GarvivexControlCopyFrom, dialog =>
        {
            fill(dialog);
            ((Button)dialog.Controls.Find("buttonOK", true).Single()).PerformClick();
            // A dialog that is still visible after OK has refused the input; closing it stops the
            // next timer tick from filling it again and lets the Add click return.
            if (dialog.Visible) dialog.Close();
        }, () => host.Click("_buttonAdd")));

        /// <summary>
        /// Finds a control anywhere in the form's tree; Single throws if the name is missing or
        /// repeated.
        /// </summary>
        static T In<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// The procedures flag picks "Adult cleaning" and "Child cleaning" (Id(12), Id(13)) through
        /// the lookup's pick list. The procedures and contract flags let a test leave one input
        /// blank to provoke a refusal, while the service site is always set.
        /// </summary>
        static void Fill(Form dialog, string description, bool procedures, bool contract, string rate)
        {
            In<PrmTextBox>(dialog, "textDescription").Text = description;
            if (procedures) Pick(In<FindTextControl>(dialog, "findTextProcedureCode"), "Adult cleaning", "Child cleaning");
            if (contract) In<FindTextControl>(dialog, "findTextContractTypeCode").LoadData(Contract);
            In<FindTextControl>(dialog, "findTextServiceSite").LoadData(Site);
            In<PrmTextBox>(dialog, "tbEncounterRate").Text = rate;
        }

        [Fact]
        public void ListsTheCodesOfThePeriodOrOfNoPeriodInDisplayOrder()
        {
            // Only three of the six codes qualify: "Later period" has OtherPeriod, "Other setting"
            // belongs to setting Id(9), and "Old exam" uses the inactive procedure.
            using (Host host = Open(Code(1, "Cleaning", 2, Period, 2), Code(2, "Exam", 1, null, 1), Code(3, "Old exam", 3, Period, 4),
                Code(4, "Later period", 4, OtherPeriod, 3), Code(5, "Other setting", 5, Period, 3, Id(9)), Code(6, "Child", 6, Period, 3)))
            {
                // The rest sort by DisplayOrder 1, 2, 6, so the period-less Exam comes first.
                Assert.Equal(new[] { "Exam", "Cleaning", "Child" }, Shown(host));

                PrmCheckBox showInactive = host.Get<PrmCheckBox>("_checkBoxShowInactive");
                Assert.Equal("Show Inactive Procedure", showInactive.Text);
                // OnClick is raised through reflection the way a mouse click raises it, so the box
                // toggles through its click path. "Old exam" (order 3) then slots in between
                // Cleaning and Child.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(showInactive, new object[] { EventArgs.Empty });
                Assert.True(showInactive.Checked);
                Assert.Equal(new[] { "Exam", "Cleaning", "Old exam", "Child" }, Shown(host));
            }
        }

        [Theory]
        [InlineData(1, "_buttonMoveUp", new[] { "B", "A", "C" }, true, false)]
        [InlineData(1, "_buttonMoveDown", new[] { "A", "C", "B" }, false, true)]
        public void MoveButtonsSwapDisplayOrders(int row, string button, string[] order, bool downAfter, bool upAfter)
        {
            // X lies between A and B in DisplayOrder but belongs to OtherPeriod, so the grid shows
            // A, B, C, and row 1 is B.
            using (Host host = Open(Code(1, "A", 1, Period, 1), Code(4, "X", 2, OtherPeriod, 3), Code(2, "B", 3, Period, 2), Code(3, "C", 4, null, 3)))
            {
                // Nothing is selected on open, so move up starts disabled.
                Assert.False(host.Get<PrmButton>("_buttonMoveUp").Enabled);
                // Selecting B, the middle row, enables both move buttons.
                ClickCell(host.First<FpSpread>(), row, 2);
                Assert.True(host.Get<PrmButton>("_buttonMoveUp").Enabled && host.Get<PrmButton>("_buttonMoveDown").Enabled);

                host.Click(button);
                Assert.Equal(order, Shown(host));
                // The selection follows B: after moving up it is at the top and only move down
                // stays enabled; after moving down it is at the bottom and only move up stays
                // enabled.
                Assert.Equal(downAfter, host.Get<PrmButton>("_buttonMoveDown").Enabled);
                Assert.Equal(upAfter, host.Get<PrmButton>("_buttonMoveUp").Enabled);

                host.Click("buttonOK");
                // X keeps DisplayOrder 2 because only the two visible rows swap orders. Moving up
                // swaps B (3) and A (1), giving B1 X2 A3 C4, or "BXAC". Moving down swaps B (3)
                // and C (4), giving "AXCB".
                Assert.Equal(order[0] + "X" + order[1] + order[2], string.Concat(XDocument.Load(host.DataFile).Root.Elements("GarvivexRelApprovalSetting")
                    .OrderBy(e => (int)e.Attribute("DisplayOrder")).Select(e => (string)e.Attribute("Description"))));
            }
        }

        [Fact]
        public void XCellDeletesTheRow()
        {
            using (Host host = Open(Code(1, "A", 1, Period, 1), Code(2, "B", 2, Period, 2)))
            {
                // Column 1 is an ordinary cell and deletes nothing; column 0 is the X cell.
                ClickCell(host.First<FpSpread>(), 0, 1);
                Assert.Equal(2, Shown(host).Count);
                ClickCell(host.First<FpSpread>(), 0, 0);
                Assert.Equal(new[] { "B" }, Shown(host));

                host.Click("buttonOK");
                // Saved uses Single, which throws InvalidOperationException when no row matches,
                // so this proves A (Id(101)) left the file while B (Id(102)) stayed.
                Assert.Throws<InvalidOperationException>(() => host.Saved("GarvivexRelApprovalSetting", "RelApprovalSettingUid", Id(101)));
                Assert.NotNull(host.Saved("GarvivexRelApprovalSetting", "RelApprovalSettingUid", Id(102)));
            }
        }

        [Fact]
        public void SaveWithoutCodesIsRefused()
        {
            using (Host host = Open(Code(1, "A", 1, Period, 1)))
            {
                // Deleting the only row leaves the category with no codes.
                ClickCell(host.First<FpSpread>(), 0, 0);
                Assert.Equal(new[] { "A Category cannot be created without codes.  Please add at least one code to continue." },
                    Messages(() => host.Click("buttonOK")));
                // The refusal keeps the form open, and nothing is written: Id(101) is still in the
                // file.
                Assert.True(host.Form.Visible);
                Assert.NotNull(host.Saved("GarvivexRelApprovalSetting", "RelApprovalSettingUid", Id(101)));
            }
        }

        [Fact]
        public void AddItemAddsARowPerProcedureAfterTheLastDisplayOrder()
        {
            // "Later period" (DisplayOrder 3) is hidden from the grid, yet it decides where the
            // new rows are numbered.
            using (Host host = Open(Code(1, "Exam", 1, Period, 1), Code(2, "Later period", 3, OtherPeriod, 4)))
            {
                // Two picked procedures produce two rows, both described "Cleaning".
                Assert.Equal(new[] { "2 item(s) added to your category!" }, AddItems(host, d => Fill(d, "Cleaning", true, true, "95.00")));
                Assert.Equal(new[] { "Exam", "Cleaning", "Cleaning" }, Shown(host));

                host.Click("buttonOK");
                var added = XDocument.Load(host.DataFile).Root.Elements("GarvivexRelApprovalSetting")
                    .Where(e => (string)e.Attribute("Description") == "Cleaning").OrderBy(e => (int)e.Attribute("DisplayOrder")).ToList();
                // The highest stored DisplayOrder across all periods is 3, so the new rows get 4
                // and 5.
                Assert.Equal(new[] { "4", "5" }, added.Select(e => (string)e.Attribute("DisplayOrder")));
                // The new rows follow the order in which the procedures were picked.
                Assert.Equal(new[] { Id(12), Id(13) }, added.Select(e => (Guid)e.Attribute("ProcedureUid")));
                foreach (XElement e in added)
                {
                    // Each added row takes the setting, period and category the screen was opened
                    // with, plus the contract, site and rate from the dialog. Fee schedule,
                    // allowed amount and posting type default to "false", "false" and "0".
                    Assert.Equal(new object[] { Setting, Period, Category, Contract, Site, "95.00", "false", "false", "0" },
                        new object[] { (Guid)e.Attribute("ApprovalSettingUid"), (Guid)e.Attribute("ApprovalPeriodUid"), (Guid)e.Attribute("ApprovalSettingCategoryUid"),
                            (Guid)e.Attribute("ContractTypeCodeUid"), (Guid)e.Attribute("ServiceSiteUid"), (string)e.Attribute("Rate"),
                            (string)e.Attribute("UseFeeSchedule"), (string)e.Attribute("UseAllowedAmount"), (string)e.Attribute("PostingType") });
                }
            }
        }

        [Theory]
        [InlineData("", true, true, "95.00", "A Name/Description is required...")]
        [InlineData("Cleaning", false, true, "95.00", "A Procedure Code is required...")]
        [InlineData("Cleaning", true, false, "95.00", "A Contract Type Code is required...")]
        [InlineData("Cleaning", true, true, "", "A Rate value is required when the Rate is checked.")]
        public void AddItemRefusesIncompleteInput(string description, bool procedures, bool contract, string rate, string message)
        {
            using (Host host = Open(Code(1, "Exam", 1, Period, 1)))
            {
                // Each case leaves out one required input, so exactly one message appears; after
                // AddItems closes the dialog, the grid is unchanged.
                Assert.Equal(new[] { message }, AddItems(host, d => Fill(d, description, procedures, contract, rate)));
                Assert.Equal(new[] { "Exam" }, Shown(host));
            }
        }

        [Theory]
        [InlineData("rbFeeSchedule", "UseFeeSchedule")]
        [InlineData("rbAmountAllowed", "UseAllowedAmount")]
        public void FeeScheduleOrAllowedAmountDisablesAndClearsTheRate(string radio, string column)
        {
            using (Host host = Open(Code(1, "Exam", 1, Period, 1)))
            {
                // The rate is captured inside the dialog step, before OK, because the dialog is
                // gone once AddItems returns.
                string rate = null;
                AddItems(host, d =>
                {
                    Fill(d, "Cleaning", true, true, "50.00");
                    In<PrmRadioButton>(d, radio).Checked = true;
                    rate = In<PrmTextBox>(d, "tbEncounterRate").Enabled + " '" + In<PrmTextBox>(d, "tbEncounterRate").Text + "'";
                });
                Assert.Equal("False ''", rate);
                host.Click("buttonOK");
                XElement added = XDocument.Load(host.DataFile).Root.Elements("GarvivexRelApprovalSetting").First(e => (string)e.Attribute("Description") == "Cleaning");
                // Choosing fee schedule or allowed amount clears the rate, so the saved row has no
                // Rate attribute and the chosen flag reads "true".
                Assert.Null(added.Attribute("Rate"));
                Assert.Equal("true", (string)added.Attribute(column));
            }
        }
    }
}
