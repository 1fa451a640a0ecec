/*
 * Runs SQL through CSODALib on the sandbox's Access database and checks what Jet returns: TOP with
 * ORDER BY, autonumber IDs, string joining with +, decimal commas in inserted values, # date
 * literals, FORMAT and ALTER COLUMN. Base builds the state each test shares: three rows in t_data
 * and an empty t_logbook. It sets Format to the three column names before the tables are created,
 * then re-reads the columns from t_data and adds one TEXT type for each before InsertData is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SoltiLib;
using Xunit;

namespace SODA.Tests
{
    /// <summary>
    /// The Jet SQL that CSODALib sends, on GSM.mdb as Access reads it.
    /// </summary>
    public class DataLayerTests
    {
        /// <summary>
        /// The three inserted rows get IDs 1, 2 and 3 in insert order, and every later expected
        /// value counts on those IDs.
        /// </summary>
        static CSODALib Base(Sandbox Sb)
        {
            Format.Init(new List<string> { "Reference", "Designation", "Quantite" });
            CSODALib lib = new CSODALib();
            Assert.Equal(0, lib.Open());
            Assert.Equal(0, lib.Create("t_data"));
            Assert.Equal(0, lib.Create("t_logbook"));
            // The columns are read back from the database, so Format also holds ID, which the
            // reads below use.
            Format.Init(lib.GetColumnsFromDB("t_data"));
            for (int i = 0; i < Format.NbCol; i++) Format.m_Type.Add("TEXT");
            Assert.Equal(0, lib.InsertData("A1;Vis;120", false));
            Assert.Equal(0, lib.InsertData("A2;Ecrou;300", false));
            Assert.Equal(0, lib.InsertData("A3;Clou;80", false));
            return lib;
        }

        static DataTable Load(CSODALib Lib, string Sql)
        {
            DataTable t = new DataTable();
            Assert.Equal(0, Lib.LoadTable(Sql, t));
            return t;
        }

        [Fact]
        public void KeysTopAndTextJoin()
        {
            using (Sandbox sb = new Sandbox())
            {
                CSODALib lib = Base(sb);
                // TOP 2 over IDs in descending order gives IDs 3 and 2, so the second row is A2.
                DataTable top = Load(lib, "SELECT TOP 2 * FROM t_data ORDER by ID DESC;");
                Assert.Equal(2, top.Rows.Count);
                Assert.Equal(3, (int)top.Rows[0]["ID"]);
                Assert.Equal("A2", top.Rows[1]["Reference"]);

                // In Jet, + joins text, so the value appended here comes back unchanged after
                // "Vis".
                Assert.Equal(0, lib.NonQuery("UPDATE t_data SET Designation = Designation + '; 4-13/12/26' WHERE ID=1"));
                Assert.Equal("Vis; 4-13/12/26", lib.GetValue("SELECT Designation FROM t_data WHERE ID=1", true));
                Assert.Equal(5, Tools.ConvToInt(lib.GetValue("SELECT 2 + 3", true)));
                // "0,5" is read with a decimal comma, and the sum becomes 120 + 300 + 80 + 0.5 =
                // 500.5.
                Assert.Equal(0, lib.InsertData("A4;Boulon;0,5", false));
                Assert.Equal(500.5m, Tools.ConvToDecimal(lib.GetValue("SELECT SUM(Quantite) FROM t_data", true)));
                Assert.Equal("A3    Clou", lib.GetValue("SELECT [Reference] + '    ' + Designation FROM t_data WHERE ID=3", true));
                lib.Close();
            }
        }

        [Fact]
        public void DatesFormatAndAlterColumn()
        {
            using (Sandbox sb = new Sandbox())
            {
                CSODALib lib = Base(sb);
                // A New line copies the data row with ID 2, so its Designation is Ecrou.
                Assert.Equal(0, lib.InsertLogBook(CSODALib.LogType.New, 2));
                DataTable log = Load(lib, "SELECT * FROM t_logbook");
                Assert.Equal(DateTime.Today, ((DateTime)log.Rows[0]["LogDate"]).Date);
                Assert.Equal("Ecrou", log.Rows[0]["Designation"]);

                string today = DateTime.Today.ToString("yyyy-MM-dd");
                string tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
                // The line is dated today with a time of day, so it falls between today's and
                // tomorrow's # literals. The next query finds nothing because #today# means
                // midnight.
                Assert.Single(Load(lib, "SELECT * FROM t_Logbook WHERE LogDate >= #" + today + "# AND LogDate <= #" + tomorrow + "#").Rows);
                Assert.Empty(Load(lib, "SELECT * FROM t_Logbook WHERE LogDate <= #" + today + "#").Rows);

                // In Jet's FORMAT, mm stands for the month.
                Assert.Equal("2026/11/28", lib.GetValue("SELECT FORMAT('2026-11-28', 'yyyy/mm/dd')", true));

                // Changing the column to DOUBLE keeps all three rows and turns "300" into 300.0.
                Assert.Equal(0, lib.NonQuery("ALTER TABLE t_data ALTER COLUMN [Quantite] DOUBLE"));
                DataTable data = Load(lib, "SELECT * FROM t_data ORDER by ID");
                Assert.Equal(3, data.Rows.Count);
                Assert.Equal(300.0, data.Rows[1]["Quantite"]);
                Assert.Equal(0, lib.InsertData("A4;Boulon;45", false));
                // The row inserted after the change gets ID 4.
                Assert.Equal(4, lib.GetMaxID("t_data"));
                lib.Close();
            }
        }
    }
}
