/*
 * Checks that a colony survives a save and reopen as XML, and that the Excel export (read back
 * with EPPlus) writes the expected sheets. Colony builds an in-memory Data holding two mouselines,
 * parents with mating records, a son with injection, weight and age-reminder records, a litter, a
 * sacrificed daughter and an injection color. The round trip saves with one window and opens the
 * file in a fresh window, then checks that the reloaded parent links point to the loaded objects
 * themselves. Export saves through a window, waits until no ProgressWindow is open, and then opens
 * the workbook. The failure case exports to a path that is a directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MouseJ.Serializable;
using OfficeOpenXml;
using Xunit;

namespace MouseJ.Tests
{
    public class SerializerTests
    {
        /// <summary>
        /// A colony with every kind of content: two mouselines, parents in one cage, their litter
        /// and a son with records and reminders in another, and a sacrificed daughter.
        /// </summary>
        public static Data Colony()
        {
            Data data = new Data();
            Project a = new Project("A");
            data.AddProject(a);
            data.AddProject(new Project("B"));
            Cage breeders = new Cage("C1", "A", "breeding pair");
            Cage young = new Cage("C2", "A", "");
            data.AddCage(breeders);
            data.AddCage(young);
            data.AddCage(new Cage("C3", "B", ""));
            // Birth dates are taken relative to today, so the animals' ages are the same whenever
            // the tests run.
            Mouse2 dad = new Mouse2("M1", Gender.Male, DateTime.Today.AddDays(-120), "A", "wt", "C1", Fur.Black, null, null, "", false);
            Mouse2 mom = new Mouse2("F1", Gender.Female, DateTime.Today.AddDays(-100), "A", "ko/+", "C1", Fur.Agouti, null, null, "", false);
            breeders.AddAnimal(dad);
            breeders.AddAnimal(mom);
            // Both parents record the same mating, each naming the other; after reloading, the
            // mother must be the father's LastMatedPartner.
            dad.matingRecords.Add(new MatingRecord(DateTime.Today.AddDays(-3), true, new List<Mouse2> { mom }));
            mom.matingRecords.Add(new MatingRecord(DateTime.Today.AddDays(-3), true, new List<Mouse2> { dad }));
            mom.isPregnant = true;
            Mouse2 son = new Mouse2("M2", Gender.Male, DateTime.Today.AddDays(-30), "A", "ko/+", "C2", Fur.Agouti, dad, mom, "tail cut", true);
            son.injectionRecords.Add(new InjectionRecord("Tamoxifen", DateTime.Today.AddDays(-1)));
            son.WeightRecords.Add(new WeightRecord(12.5, DateTime.Today));
            son.AgeReminders.Add(new AgeReminder(42, AgeType.Postnatal));
            young.AddAnimal(son);
            young.AddAnimal(new PupLitter(DateTime.Today.AddDays(-5), Fur.Albino, "C2", dad, mom, 6, "A"));
            // The daughter is never put in a cage, only in the sacrificed list, yet after
            // reloading her father link must still resolve to the loaded M1.
            Mouse2 daughter = new Mouse2("F2", Gender.Female, DateTime.Today.AddDays(-30), "A", "wt", "C2", Fur.Black, dad, mom, "", false);
            data.SacrificedMice2.Add(new SacrificedMouse2(daughter, DateTime.Today, "genotyping"));
            data.injectionColors.Add("Tamoxifen", "Red");
            return data;
        }

        [Fact]
        public void SavedColonyOpensWithTheSameContentAndLiveParentLinks()
        {
            string file = TestUtil.TempFile(".xml");
            Window saver = TestUtil.NewWindow();
            Data original = Colony();
            // Serialize reports success as true; the saver's file is closed before it is disposed
            // and before a second window opens the same path.
            Assert.True(saver.Serializer.Serialize(original, file, saver.State));
            saver.Serializer.CloseCurrentFile();
            saver.Dispose();

            Window window = TestUtil.NewWindow();
            window.Open(file);
            Data data = window.Data;
            Assert.Equal(new[] { "A", "B" }, data.projects.Select(p => p.id));
            Assert.Equal(new[] { "C1", "C2" }, data.projects[0].cages.Select(c => c.id));
            Cage young = data.projects[0].cages[1];
            Mouse2 dad = (Mouse2)data.projects[0].cages[0].Mice.First(m => ((Mouse2)m).id == "M1");
            Mouse2 mom = (Mouse2)data.projects[0].cages[0].Mice.First(m => ((Mouse2)m).id == "F1");
            Mouse2 son = young.Mice.OfType<Mouse2>().Single();
            PupLitter litter = young.Mice.OfType<PupLitter>().Single();

            // Assert.Same requires the reloaded links to be the very objects loaded from the
            // cages, not separate copies.
            Assert.Same(dad, son.father);
            Assert.Same(mom, son.mother);
            Assert.Same(dad, litter.father);
            Assert.Same(mom, dad.LastMatedPartner);
            Assert.Same(dad, data.SacrificedMice2[0].father);
            Assert.True(mom.isPregnant && mom.HasPlug == false && dad.HasPlug);
            Assert.Equal("tail cut", son.notes);
            Assert.True(son.isNewlyWeaned);
            Assert.Equal("Tamoxifen", son.injectionRecords.Single().name);
            Assert.Equal(12.5, son.WeightRecords.Single().weight);
            // The reminder of 42 with the Postnatal type prints as "P42".
            Assert.Equal("P42", son.AgeReminders.Single().ToString());
            Assert.Equal(6, litter.count);
            Assert.Equal(Fur.Albino, litter.fur);
            Assert.Equal("genotyping", data.SacrificedMice2[0].SacReason);
            Assert.Equal("Red", data.injectionColors.Get("Tamoxifen"));
            Assert.Equal("1.0.6.6", data.requiredVersion);
            // The title is the file name without its extension followed by " - MouseJ".
            Assert.Equal(Path.GetFileNameWithoutExtension(file) + " - MouseJ", window.Text);
            window.Dispose();
            File.Delete(file);
        }
    
        private static ExcelPackage Export(Data data, string file)
        {
            Window window = TestUtil.NewWindow();
            window.Serializer.SaveAsExcel(data, file);
            // WaitFor's result is asserted, so the test fails if a progress window is still open
            // when the wait ends.
            Assert.True(TestUtil.WaitFor(() => !System.Windows.Forms.Application.OpenForms.OfType<Forms.ProgressWindow>().Any()));
            window.Dispose();
            return new ExcelPackage(new FileInfo(file));
        }

        [Fact]
        public void ExcelExportWritesTheCurrentAndSacrificedSheets()
        {
            string file = TestUtil.TempFile(".xlsx");
            using (ExcelPackage excel = Export(Colony(), file))
            {
                ExcelWorksheet current = excel.Workbook.Worksheets["Current"];
                int header = Serializer.HEADER_ROW;
                Assert.Equal("Colony No.", current.Cells[header, 1].Text);
                Assert.Equal("Last Weight", current.Cells[header, 12].Text);
                // Reads eight rows below the header in cage order: M1 and F1, a row with no id, M2
                // at header+4, and the litter at header+5 with no id of its own.
                string[] ids = Enumerable.Range(header + 1, 8).Select(r => current.Cells[r, 1].Text).ToArray();
                Assert.Equal(new[] { "M1", "F1", "", "M2", "", "", "", "" }, ids);
                // The last-weight cell combines the weight in grams with today's short date, on
                // M2's row.
                Assert.Equal("12.5 g " + DateTime.Today.ToShortDateString(), current.Cells[header + 4, 12].Text);
                Assert.Equal("6 Pups", current.Cells[header + 5, 7].Text);
                // F1's row, at header+2, carries the pregnancy mark in column 13.
                Assert.Equal("Preg", current.Cells[header + 2, 13].Text);

                ExcelWorksheet sacrificed = excel.Workbook.Worksheets["Sacrificed"];
                Assert.Equal("F2", sacrificed.Cells[header + 1, 1].Text);
                // On the Sacrificed sheet, column 17 holds the sacrifice reason.
                Assert.Equal("genotyping", sacrificed.Cells[header + 1, 17].Text);
            }
            File.Delete(file);
        }

        [Fact]
        public void AColonyWithoutMiceExportsItsHeaders()
        {
            Data data = new Data();
            // A colony with a single cage and no animals must still get its header row.
            data.AddCage(new Cage("C1", "A", ""));
            string file = TestUtil.TempFile(".xlsx");
            using (ExcelPackage excel = Export(data, file))
                Assert.Equal("Colony No.", excel.Workbook.Worksheets["Current"].Cells[Serializer.HEADER_ROW, 1].Text);
            File.Delete(file);
        }

        [Fact]
        public void AnExportThatFailsSaysSoInsteadOfFinished()
        {
            // A temporary .xlsx path is made into a directory, so writing the workbook there
            // fails.
            string folder = TestUtil.TempFile(".xlsx");
            Directory.CreateDirectory(folder);
            Window window = TestUtil.NewWindow();
            TestUtil.Answer(() =>
            {
                window.Serializer.SaveAsExcel(new Data(), folder);
                Assert.True(TestUtil.WaitFor(() => !System.Windows.Forms.Application.OpenForms.OfType<Forms.ProgressWindow>().Any()));
            }, System.Windows.Forms.DialogResult.OK);
            // The error box is answered OK, and its text must name the path instead of reporting
            // that the export finished.
            Assert.StartsWith("Save: Failed to save " + folder + ". ", TestUtil.Answered.Last());
            window.Dispose();
            Directory.Delete(folder);
        }
    }
}
