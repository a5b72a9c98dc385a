/*
 * Checks against a live database that the MySQL reader turns a schema into a definition of tables,
 * columns, keys and references, that the importer draws that definition as ERD entities and
 * relations, and that the connection chooser's dialog builds a working connection. The two schema
 * tests create tables whose names end in a random suffix, work only on those, and drop them in a
 * finally block. Execute runs the SQL for those steps on a connection of its own.
 */
using System.Drawing;
using ElleRen.Core.CustomLists;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting;
using ElleRen.Core.Importing.Data;
using ElleRen.Core.Importing.Data.MySql;
using ElleRen.Dialogs.Importing.Databases;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace Tests.CoreServices
{
    /// <summary>
    /// Needs the MariaDB database elleren_test and its user, which .ci/run creates.
    /// </summary>
    public class DatabaseImportTests
    {
        /// <summary>
        /// Used by Execute and by both schema tests; the chooser test expects the string it builds
        /// to equal this one plus a trailing semicolon.
        /// </summary>
        const string Connection = "Server=localhost;Database=elleren_test;Uid=elleren;Pwd=elleren";

        /// <summary>
        /// Creates two tables, the second referencing the first, then checks the definition read
        /// from the whole database through the tables with this run's names.
        /// </summary>
        [Fact]
        public void ReadsTablesColumnsKeysAndReferencesOfAMariaDbSchema()
        {
            // table names of their own, so that runs in other work trees do not meet
            string id = Guid.NewGuid().ToString("N").Substring(0, 8), customers = "customer_" + id, orders = "orders_" + id;
            // Both statements go in one command; customers is created first because the foreign
            // key in orders needs the table it refers to.
            Execute("CREATE TABLE " + customers + " (id INT PRIMARY KEY, name VARCHAR(40) NOT NULL COMMENT 'Full name');"
                + "CREATE TABLE " + orders + " (id INT PRIMARY KEY, customer_id INT, FOREIGN KEY (customer_id) REFERENCES " + customers + "(id));");
            // The finally block drops the tables even when an assertion fails, so a failed run
            // leaves nothing behind.
            try
            {
                var database = new MySqlDatabase(new ConnectionString(ConnectionStringType.MySql, "test", Connection, true));

                var definition = DatabaseDefinition.CreateDatabaseDefinition(database);

                Assert.Equal("elleren_test", definition.Name);
                var customer = definition.Tables.Single(t => t.Name == customers);
                Assert.Equal(new[] { "id", "name" }, customer.Columns.Select(c => c.Name));
                Assert.True(customer.Columns[0].IsPrimaryKey);
                var name = customer.Columns[1];
                // The tuple checks four properties at once: "varchar" and the size "40" come from
                // VARCHAR(40), NOT NULL gives IsNullable false, and the COMMENT gives the
                // description.
                Assert.Equal(("varchar", "40", false, "Full name"), (name.Type, name.Size, name.IsNullable, name.Description));
                // The reference is seen from the referenced table's side: customers lists orders
                // as its related table.
                Assert.Equal(orders, customer.RelatedTables.Single().TableName);
                Assert.True(definition.Tables.Single(t => t.Name == orders).Columns.Single(c => c.Name == "customer_id").IsForeignKey);
            }
            finally
            {
                // The table holding the foreign key is named before the table it refers to.
                Execute("DROP TABLE " + orders + ", " + customers + ";");
            }
        }

        /// <summary>
        /// The import puts the tables on a new diagram as entities at a size that shows them, joined by their
        /// relations, each named by its constraint and "many" at the table holding its foreign key; the columns
        /// of a composite key that refer to other tables are foreign keys.
        /// </summary>
        [Fact]
        public void ImportedTablesBecomeSizedEntitiesJoinedByTheirRelations()
        {
            Tests.Program.MainWindowTests.StartBehindTheChecks();
            // All three names share the suffix that the filter at 350 matches.
            string id = Guid.NewGuid().ToString("N").Substring(0, 8), orders = "orders_" + id, products = "product_" + id, lines = "line_" + id;
            // The line table's key is made of two columns, each referring to another table; the
            // constraint names carry the suffix so the last assertion can match them.
            Execute("CREATE TABLE " + orders + " (id INT PRIMARY KEY);" + "CREATE TABLE " + products + " (id INT PRIMARY KEY, name VARCHAR(40));"
                + "CREATE TABLE " + lines + " (order_id INT, product_id INT, amount INT, PRIMARY KEY (order_id, product_id), "
                + "CONSTRAINT ordered_" + id + " FOREIGN KEY (order_id) REFERENCES " + orders + "(id), CONSTRAINT product_" + id + " FOREIGN KEY (product_id) REFERENCES " + products + "(id));");
            try
            {
                var definition = DatabaseDefinition.CreateDatabaseDefinition(new MySqlDatabase(new ConnectionString(ConnectionStringType.MySql, "test", Connection, true)));
                // The definition holds every table in the database, including those of other runs;
                // for suffix "ab12cd34", "line_ab12cd34" stays and any table ending otherwise is
                // removed, so only these three are imported.
                definition.Tables.RemoveAll(t => !t.Name.EndsWith(id));
                var project = new Project("Shop", ElleRen.Core.ApplicationProfile.Default.DefaultCommonDataRepository);
                var folder = new Folder(project);
                project.AddFolder(folder);
                // With CreateDiagram set and a target folder, Import returns the diagram it made,
                // which Assert.Single expects to be the only one.
                var importer = new DatabaseImporter(definition, project, ElleRen.DiagramControl.ApplicationToolSettings.Default) { CreateDiagram = true, TargetFolderForDiagram = folder };

                Diagram diagram = Assert.Single(importer.Import());

                var line = diagram.AllElements.Select(x => x.ModelElement).OfType<ErdEntity>().Single(x => x.Name == lines);
                // order_id and product_id must each be both primary and foreign key; amount is
                // left out of the check.
                Assert.All(line.Attributes.Where(x => x.Name != "amount"), x => Assert.True(x.IsPrimaryKey && x.IsForeignKey));
                // The remaining checks run on the diagram after save and reopen, so they cover
                // what the project file keeps.
                diagram = Tests.Program.RibbonCommandTest.SavedAndOpened(project);
                Assert.All(diagram.AllElements.OfType<ConcreteErdEntity>(), x => Assert.True(ModelExchangeTests.ShowsAll(x)));
                var relations = diagram.AllElements.OfType<ConcreteErdRelation>().ToList();
                Assert.Equal(2, relations.Count);
                Assert.All(relations, x => Assert.True(ModelExchangeTests.JoinsItsEnds(x)));
                // "many" at the table holding the foreign key, which the relation comes from, named by its constraint
                Assert.Equal(new[] { ("ordered_" + id, lines, "*", "order_id"), ("product_" + id, lines, "*", "product_id") },
                    relations.Select(x => (ErdRelation)x.ModelElement).Select(x => (x.Name, x.FromItem.Name, x.StartMultiplicity,
                        ((ErdEntity)x.FromItem).Attributes.Single(a => a.Uid == x.AttributePairs.Single().FromAttributeID).Name)).OrderBy(x => x.Item1));
            }
            finally
            {
                // lines refers to the other two tables, so it is named first.
                Execute("DROP TABLE " + lines + ", " + orders + ", " + products + ";");
            }
        }

        /// <summary>
        /// The connection chooser's edit button opens the MySQL dialog for a MySQL connection; the server,
        /// database and login typed there (no port) make the connection that opens the schema.
        /// </summary>
        [Fact]
        public void MySqlDialogOfTheConnectionChooserBuildsTheConnection()
        {
            Tests.Program.MainWindowTests.StartBehindTheChecks();
            // The chooser needs a host form that is shown before its button can open the dialog.
            using var host = new Form();
            var chooser = new ConnectionControl { Dock = DockStyle.Top };
            host.Controls.Add(chooser);
            // The timer plays the user: the click at 400 shows a dialog and does not return until
            // it closes, so a tick fills the fields and presses OK.
            using var user = new System.Windows.Forms.Timer { Interval = 200 };
            user.Tick += (s, e) => Application.OpenForms.OfType<MySqlDatabaseSelectionForm>().ToList().ForEach(dialog =>
            {
                // Stopped first, so that later ticks do not fill and click again while the dialog
                // closes.
                user.Stop();
                dialog.Controls["serverNameTextBox"].Text = "localhost";
                dialog.Controls["databaseNameTextBox"].Text = "elleren_test";
                dialog.Controls["userTextBox"].Text = "elleren";
                dialog.Controls["passwordTextBox"].Text = "elleren";
                ((Button)dialog.Controls["okButton"]).PerformClick();
            });
            host.Show();
            // Choosing MySql in the drop-down list is what makes the edit button open the MySQL
            // dialog.
            chooser.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDownList).SelectedItem = ConnectionStringType.MySql;
            user.Start();
            chooser.Controls.OfType<Button>().Single().PerformClick();

            Assert.Equal(ConnectionStringType.MySql, chooser.ConnectionString.Type);
            // No port was typed, so the built string is the constant's keys and values followed by
            // a semicolon.
            Assert.Equal(Connection + ";", chooser.ConnectionString.FullString);
            Assert.Equal("elleren_test", DatabaseDefinition.CreateDatabaseDefinition(chooser.GetDatabase()).Name);
        }

        /// <summary>
        /// Each call opens a connection and closes it on return; a string with several statements
        /// runs as a single command.
        /// </summary>
        static void Execute(string sql)
        {
            using (var conn = new MySqlConnection(Connection))
            {
                conn.Open();
                new MySqlCommand(sql, conn).ExecuteNonQuery();
            }
        }
    }
}
