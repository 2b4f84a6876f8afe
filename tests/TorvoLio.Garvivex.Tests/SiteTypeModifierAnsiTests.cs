/*
 * Opens GARVIVEX list edit and find controls through Host over seeded rows, sets a text box or
 * picks values, clicks OK or Search, and checks either the extension row saved to the data file or
 * the names the find grid lists. Each extension table is keyed by the uid of its base list row and
 * holds the added column: type of bill for site types, modifier type for procedure modifiers, ANSI
 * code for claim header note codes.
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
    public class SiteTypeModifierAnsiTests
    {
        /// <summary>
        /// Clicks Search and returns the Name cell of each result row of the first spread control,
        /// in grid order.
        /// </summary>
        static string[] Found(Host host)
        {
            host.Click("buttonSearch");
            return host.First<FarPoint.Win.Spread.FpSpread>().Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Name"].Value).ToArray();
        }

        [Fact]
        public void ServiceSiteTypeSavesShowsAndFindsTypeOfBill()
        {
            // Hospital already has type of bill 111 in its extension row; Office has none until
            // the test saves 131.
            using (Host host = new Host(
                Row("ListServiceSiteType", "ServiceSiteTypeUid", Id(1), "Name", "Office", "ANSICode", "11"),
                Row("ListServiceSiteType", "ServiceSiteTypeUid", Id(2), "Name", "Hospital", "ANSICode", "21"),
                Row("GarvivexListServiceSiteType", "ServiceSiteTypeUid", Id(2), "TypeOfBill", "111")))
            {
                host.Open("GarvivexControlServiceSiteType", "ListServiceSiteType", Id(1).ToString());
                host.Get<PrmTextBox>("textTypeOfBill").Text = "131";
                host.Click("buttonOK");
                Assert.Equal("131", (string)host.Saved("GarvivexListServiceSiteType", "ServiceSiteTypeUid", Id(1)).Attribute("TypeOfBill"));

                // Reopening the edit control shows the saved 131, so the value is loaded back from
                // the extension row.
                host.Open("GarvivexControlServiceSiteType", "ListServiceSiteType", Id(1).ToString());
                Assert.Equal("131", host.Get<PrmTextBox>("textTypeOfBill").Text);

                // Searching on 131 lists only Office, so Hospital's 111 does not match.
                host.Open("GarvivexControlFindServiceSiteType", "GarvivexViewListServiceSiteType");
                host.Get<PrmTextBox>("textTypeOfBill").Text = "131";
                Assert.Equal(new[] { "Office" }, Found(host));
            }
        }

        [Fact]
        public void ModifierTypeIsSavedAndFoundByOneOrSeveralTypes()
        {
            // Modifier 25 has an extension row with no type, LT is Anatomic, 22 is Pricing, and 59
            // has no extension row at all.
            using (Host host = new Host(
                Row("GarvivexListProcedureModifierType", "ProcedureModifierTypeUid", Id(11), "Name", "E&M"),
                Row("GarvivexListProcedureModifierType", "ProcedureModifierTypeUid", Id(12), "Name", "Anatomic"),
                Row("GarvivexListProcedureModifierType", "ProcedureModifierTypeUid", Id(13), "Name", "Pricing"),
                Row("ListProcedureModifier", "ProcedureModifierUid", Id(1), "Name", "25"),
                Row("GarvivexListProcedureModifier", "ProcedureModifierUid", Id(1)),
                Row("ListProcedureModifier", "ProcedureModifierUid", Id(2), "Name", "LT"),
                Row("GarvivexListProcedureModifier", "ProcedureModifierUid", Id(2), "ProcedureModifierTypeUid", Id(12)),
                Row("ListProcedureModifier", "ProcedureModifierUid", Id(3), "Name", "22"),
                Row("GarvivexListProcedureModifier", "ProcedureModifierUid", Id(3), "ProcedureModifierTypeUid", Id(13)),
                Row("ListProcedureModifier", "ProcedureModifierUid", Id(4), "Name", "59")))
            {
                host.Open("GarvivexControlProcedureModifier", "ListProcedureModifier", Id(1).ToString());
                Pick(host.Get<FindTextControl>("findProcedureModifierType"), "E&M");
                host.Click("buttonOK");
                // Picking E&M and clicking OK stores type 11 on modifier 25's extension row.
                Assert.Equal(Id(11).ToString(), (string)host.Saved("GarvivexListProcedureModifier", "ProcedureModifierUid", Id(1)).Attribute("ProcedureModifierTypeUid"));

                host.Open("GarvivexControlFindProcedureModifier", "GarvivexViewListProcedureModifier");
                FindTextControl types = host.Get<FindTextControl>("findProcedureModifierType");
                Pick(types, "E&M");
                Assert.Equal(new[] { "25" }, Found(host));
                // With two types picked the search returns modifiers of either type; 22 (Pricing)
                // and 59 (untyped) stay out.
                Pick(types, "E&M", "Anatomic");
                Assert.Equal(new[] { "25", "LT" }, Found(host));
            }
        }

        [Fact]
        public void AnsiCodeIsSavedAndFound()
        {
            using (Host host = new Host(
                Row("GarvivexListClaimHeaderNoteCode", "ClaimHeaderNoteCodeUid", Id(1), "Name", "Contractual"),
                Row("GarvivexListClaimHeaderNoteCode", "ClaimHeaderNoteCodeUid", Id(2), "Name", "Patient", "ANSICode", "PR")))
            {
                host.Open("GarvivexControlWithANSICode", "GarvivexListClaimHeaderNoteCode", Id(1).ToString());
                host.Get<PrmTextBox>("textBoxANSICode").Text = "CO";
                host.Click("buttonOK");
                Assert.Equal("CO", (string)host.Saved("GarvivexListClaimHeaderNoteCode", "ClaimHeaderNoteCodeUid", Id(1)).Attribute("ANSICode"));

                host.Open("GarvivexControlFindWithANSICode", "GarvivexListClaimHeaderNoteCode");
                host.Get<PrmTextBox>("textBoxANSICode").Text = "CO";
                // Patient keeps PR, so searching CO lists only Contractual.
                Assert.Equal(new[] { "Contractual" }, Found(host));
            }
        }

        /// <summary>Opening creates the extension row only when the site type has none; an existing one is kept with its value.</summary>
        [Theory]
        [InlineData(null, "")]
        [InlineData("111", "111")]
        public void OpeningLeavesOneExtensionRow(string typeOfBill, string shown)
        {
            using (Host host = new Host(
                Row("ListServiceSiteType", "ServiceSiteTypeUid", Id(1), "Name", "Office"),
                typeOfBill == null ? null : Row("GarvivexListServiceSiteType", "ServiceSiteTypeUid", Id(1), "TypeOfBill", typeOfBill)))
            {
                host.Open("GarvivexControlServiceSiteType", "ListServiceSiteType", Id(1).ToString());
                Assert.Equal(shown, host.Get<PrmTextBox>("textTypeOfBill").Text);
                host.Click("buttonOK");
                // In the null case no extension row exists before opening; after OK there is
                // exactly one, and its TypeOfBill attribute is absent, read as null, because the
                // text box was empty. In the 111 case the row keeps 111.
                var rows = XDocument.Load(host.DataFile).Root.Elements("GarvivexListServiceSiteType").ToList();
                Assert.Single(rows);
                Assert.Equal(typeOfBill, (string)rows[0].Attribute("TypeOfBill"));
            }
        }
    }
}
