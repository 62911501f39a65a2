/*
 * Inserts, reads back, updates and deletes rows through two LINQ to SQL contexts. Each step uses a
 * new context, so every read goes to the database rather than to a context's cache of loaded
 * objects. Each row is tagged with a random investigator or coordinator number. The last test has
 * two contexts edit the same row to check optimistic concurrency.
 */
using System;
using System.Data.Linq;
using System.Linq;
using Xunit;

// Jobs 14 and 15: the tables through LINQ to SQL.
public class LinqTests
{
    [Fact]
    public void Assignments()
    {
        // The random number lies between 100000 and int.MaxValue - 1 and tags this test's row; a
        // clash with a leftover row would make Single throw.
        int investigator = new Random().Next(100000, int.MaxValue);
        var added = new cordinator { complaint_id = 5, product_type = "Iron", invest_id = investigator, investi_name = "Anil" };
        using (var db = new DataClassesDataContext())
        {
            db.cordinators.InsertOnSubmit(added);
            db.SubmitChanges();
        }
        // The test expects SubmitChanges to write the generated key back into the inserted object.
        Assert.NotEqual(0, added.cordi_id);
        using (var db = new DataClassesDataContext())
        {
            cordinator row = db.cordinators.Where(c => c.invest_id == investigator).Single();
            // authority_name was never set, so it must read back as null.
            Assert.Equal(new object[] { added.cordi_id, 5, "Iron", "Anil", null }, new object[] { row.cordi_id, row.complaint_id, row.product_type, row.investi_name, row.authority_name });
            row.authority_name = "Board";
            db.SubmitChanges();
        }
        using (var db = new DataClassesDataContext())
        {
            cordinator row = db.cordinators.Single(c => c.invest_id == investigator);
            Assert.Equal("Board", row.authority_name);
            db.cordinators.DeleteOnSubmit(row);
            db.SubmitChanges();
            Assert.False(db.cordinators.Any(c => c.invest_id == investigator));
        }
    }

    [Fact]
    public void DataEntries()
    {
        int coordinator = new Random().Next(100000, int.MaxValue);
        // The 9000 characters are more than the 4000 a non-MAX nvarchar holds, so SqlClient sends
        // this value as nvarchar(max).
        var added = new data_entry { complaint_id = 6, product_type = new string('p', 9000), coordi_id = coordinator, cordi_name = "Lata" };
        using (var db = new DataClasses_DATA_ENTRYDataContext())
        {
            db.data_entries.InsertOnSubmit(added);
            db.SubmitChanges();
        }
        Assert.NotEqual(0, added.sr_no);
        using (var db = new DataClasses_DATA_ENTRYDataContext())
        {
            data_entry row = db.data_entries.Where(d => d.coordi_id == coordinator).Single();
            Assert.Equal(new object[] { added.sr_no, 6, added.product_type, "Lata" }, new object[] { row.sr_no, row.complaint_id, row.product_type, row.cordi_name });
            row.cordi_name = "Lata K";
            db.SubmitChanges();
        }
        using (var db = new DataClasses_DATA_ENTRYDataContext())
        {
            data_entry row = db.data_entries.Single(d => d.coordi_id == coordinator);
            Assert.Equal("Lata K", row.cordi_name);
            db.data_entries.DeleteOnSubmit(row);
            db.SubmitChanges();
            // Assert.Empty enumerates the query, which runs it against the database after the
            // delete.
            Assert.Empty(db.data_entries.Where(d => d.coordi_id == coordinator));
        }
    }

    [Fact]
    public void ARowChangedUnderneathTheContextRaisesChangeConflictException()
    {
        int investigator = new Random().Next(100000, int.MaxValue);
        using (var db = new DataClassesDataContext())
        {
            db.cordinators.InsertOnSubmit(new cordinator { invest_id = investigator, investi_name = "Anil" });
            db.SubmitChanges();
        }
        using (var first = new DataClassesDataContext())
        using (var second = new DataClassesDataContext())
        {
            // Both contexts load the row with the same original values. After the second context
            // commits its change, the first context's original values no longer match the
            // database, and the test expects its SubmitChanges to throw.
            cordinator mine = first.cordinators.Single(c => c.invest_id == investigator);
            cordinator theirs = second.cordinators.Single(c => c.invest_id == investigator);
            theirs.investi_name = "Ravi";
            second.SubmitChanges();
            mine.investi_name = "Sunil";
            Assert.Throws<ChangeConflictException>(() => first.SubmitChanges());
            // The cleanup goes through the second context, because its copy of the row matches
            // what is now stored.
            second.cordinators.DeleteOnSubmit(theirs);
            second.SubmitChanges();
        }
    }
}
