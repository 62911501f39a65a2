/*
 * Runs each group of CrmRecord operations against the live database and checks the results in the
 * matching list method's DataSet. Tests build names with Unique so they match no leftover rows,
 * then find their row by value with Row. Most tests remove what they add, but DataEntries leaves
 * its row, and a failed assertion leaves its row behind too. AddChangeAndRemove runs the shared
 * add, change and remove cycle, and a null delegate skips its step. The last test checks that a
 * refused insert surfaces as SqlException and leaves the gateway able to run the next call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

// Jobs 1 to 13: each group of CrmRecord calls through StoredProcedureGateway to the database.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new JobTests for each test, so no CrmRecord state carries from one test to
    /// another.
    /// </summary>
    readonly CrmRecord crm = new CrmRecord();

    /// <summary>
    /// The "N" format gives 32 hex digits with no hyphens, and the first 8 follow the prefix, so
    /// Unique("u") gives something like "u3f2a9c1b".
    /// </summary>
    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

    /// <summary>
    /// SingleOrDefault gives null when no row matches and throws when two do, so a duplicate value
    /// fails the test. The boxed value's Equals also compares types: an int id matches only an
    /// Int32 cell, not an Int64.
    /// </summary>
    static DataRow Row(DataSet list, string column, object value) =>
        list.Tables[0].Rows.Cast<DataRow>().SingleOrDefault(r => value.Equals(r[column]));

    // Adds a row named uniquely, changes its name (where the job can), removes it (where the job can),
    // each seen in the job's list; returns the row as it was added.
    DataRow AddChangeAndRemove(Func<DataSet> list, string idColumn, string nameColumn,
        Action<string> add, Action<int, string> change, Action<int> remove)
    {
        // Two distinct names are used so that, after the change, the test can check that the old
        // name has gone from the list.
        string name = Unique("n"), changed = Unique("c");
        add(name);
        DataRow added = Row(list(), nameColumn, name);
        Assert.NotNull(added);
        // The unboxing cast needs the id column to come back as Int32; any other type throws
        // InvalidCastException.
        int id = (int)added[idColumn];
        if (change != null)
        {
            change(id, changed);
            // The row is looked up again by id, so the check covers the same row rather than any
            // row that has the new name.
            Assert.Equal(changed, Row(list(), idColumn, id)[nameColumn]);
            // If the old name is gone, the update changed the row in place instead of adding a
            // second one.
            Assert.Null(Row(list(), nameColumn, name));
        }
        if (remove != null)
        {
            remove(id);
            Assert.Null(Row(list(), idColumn, id));
        }
        // The row returned comes from the first listing, so callers check the values as inserted,
        // from before the change.
        return added;
    }

    [Fact]
    public void Registrations()
    {
        string user = Unique("u");
        crm.insertreg1(new CrmRecord { F_name = "Asha", l_name = "Rao", U_name = user, Password = "pw", GENDER = "F", AGE = 30,
            DateOfBirth = "1994-05-01", EMAIL = "asha@example.com", STATE = "Goa", CITY = "Panaji" });
        // The row is found by user_name because that is the only field this test makes unique.
        DataRow row = Row(crm.getreg(), "user_name", user);
        Assert.Equal("asha@example.com", row["email"]);

        // The update sends every field again with the user_id read from the list, so only age,
        // email and city differ from the insert.
        crm.updatereg1(new CrmRecord { UserId = (int)row["user_id"], F_name = "Asha", l_name = "Rao", U_name = user, Password = "pw",
            GENDER = "F", AGE = 31, DateOfBirth = "1994-05-01", EMAIL = "asha@example.org", STATE = "Goa", CITY = "Margao" });
        row = Row(crm.getreg(), "user_name", user);
        // Assert.Equal compares the arrays element by element, so age must come back as a boxed
        // Int32 31 to equal the literal.
        Assert.Equal(new object[] { 31, "asha@example.org", "Margao" }, new[] { row["age"], row["email"], row["city"] });

        crm.deletereg1(new CrmRecord { UserId = (int)row["user_id"] });
        Assert.Null(Row(crm.getreg(), "user_name", user));
    }

    [Fact]
    public void Complaints()
    {
        DataRow added = AddChangeAndRemove(crm.getcomp, "comp_id", "cust_name",
            name => crm.insertcomp1(new CrmRecord { cust_name = name, product = "Kettle", comp_details = "Leaks" }),
            (id, name) => crm.updatecomp2(new CrmRecord { comp_id = id, cust_name = name, product = "Kettle", comp_details = "Leaks" }),
            id => crm.deletecomp2(new CrmRecord { comp_id = id }));
        Assert.Equal(new object[] { "Kettle", "Leaks" }, new[] { added["product"], added["comp_details"] });
    }

    [Fact]
    public void Feedback()
    {
        // Feedback and contact messages pass null for the change step, so they check only the add
        // and the remove.
        DataRow added = AddChangeAndRemove(crm.getfeed, "feedback_id", "email",
            name => crm.insertfeed1(new CrmRecord { Email_id = name, Comments = "Quick", Suggestion = "More staff" }),
            null, id => crm.deletefeed1(new CrmRecord { FeedbackId = id }));
        Assert.Equal(new object[] { "Quick", "More staff" }, new[] { added["comments"], added["suggestion"] });
    }

    [Fact]
    public void ContactMessages()
    {
        DataRow added = AddChangeAndRemove(crm.getcontact, "contact_id", "name",
            name => crm.insertcontact1(new CrmRecord { NAME = name, ADDRESS = "1 Main St", PHONE = "555-0100", EMAIL_CONTACT = "a@b.c" }),
            null, id => crm.deletecontact1(new CrmRecord { Contact_id = id }));
        Assert.Equal(new object[] { "1 Main St", "555-0100", "a@b.c" }, new[] { added["address"], added["phone"], added["email"] });
    }

    [Fact]
    public void DataEntries()
    {
        // Both change and remove are null here, so the added data entry stays in the table after
        // the test.
        DataRow added = AddChangeAndRemove(crm.get_dt, "sr_no", "cordi_name",
            name => crm.insert_dataentry1(new CrmRecord { DataEntryComplaintId = 7, de_ptype = "Toaster", de_cordid = 3, de_cname = name }),
            null, null);
        Assert.Equal(new object[] { 7, "Toaster", 3 }, new[] { added["complaint_id"], added["product_type"], added["coordi_id"] });
    }

    [Fact]
    public void Assignments()
    {
        // The change step reuses this builder and adds coordinator_id, so the update resends every
        // column with only investi_name changed.
        Func<string, CrmRecord> assignment = name => new CrmRecord { co_comp_id = 9, co_ptype = "Fan", co_invest_id = 4,
            co_investi_name = name, appro_sol_time = "2 days", acc_man_name = "Meera", authority_name = "Board" };
        DataRow added = AddChangeAndRemove(crm.get_coordinator, "cordi_id", "investi_name",
            name => crm.insert_cordinator1(assignment(name)),
            (id, name) => { var a = assignment(name); a.coordinator_id = id; crm.update_cordinator1(a); },
            id => crm.delete_cordinator1(new CrmRecord { coordinator_id = id }));
        Assert.Equal(new object[] { 9, "Fan", 4, "2 days", "Meera", "Board" }, new[] { added["complaint_id"], added["product_type"],
            added["invest_id"], added["appro_soltime"], added["ac_manager_name"], added["authority_name"] });
    }

    [Fact]
    public void Investigations()
    {
        Func<string, CrmRecord> investigation = remarks => new CrmRecord { in_invest_id = 4, in_complaint_id = 9,
            start_time = "09:00", end_time = "17:00", in_status = "Open", in_remarks = remarks };
        // The remarks column serves as the unique name for investigations.
        DataRow added = AddChangeAndRemove(crm.get_investigetor1, "sr_no", "remarks",
            name => crm.insert_investigetor1(investigation(name)),
            (id, name) => { var i = investigation(name); i.InvestigationSerialNo = id; crm.update_investigetor1(i); },
            id => crm.delete_investigetor1(new CrmRecord { InvestigationSerialNo = id }));
        Assert.Equal(new object[] { 4, 9, "09:00", "17:00", "Open" }, new[] { added["invest_id"], added["complaint_id"],
            added["start_time"], added["end_time"], added["investi_status"] });
    }

    [Fact]
    public void ResponsesShowEachInvestigationsStatusAndRemarks()
    {
        string remarks = Unique("r");
        crm.insert_investigetor1(new CrmRecord { in_invest_id = 4, in_complaint_id = 11, in_status = "Closed", in_remarks = remarks });
        // The investigation is found through res_feed rather than its own list, which shows that
        // the response list carries its complaint, status and remarks.
        DataRow response = Row(crm.res_feed(), "remarks", remarks);
        Assert.Equal(new object[] { 11, "Closed" }, new[] { response["complaint_id"], response["investi_status"] });
        // The row is deleted only after the assertions, so it stays behind if one of them fails.
        crm.delete_investigetor1(new CrmRecord { InvestigationSerialNo = (int)response["sr_no"] });
    }

    [Fact]
    public void AccountManagers() => AddChangeAndRemove(crm.get_am, "am_id", "am_name",
        name => crm.insert_am1(new CrmRecord { AM_NAME = name }),
        (id, name) => crm.update_am1(new CrmRecord { AccountManagerId = id, AM_NAME = name }),
        id => crm.delete_am1(new CrmRecord { AccountManagerId = id }));

    [Fact]
    public void ComplaintAuthorities() => AddChangeAndRemove(crm.get_ca1, "ca_id", "ca_name",
        name => crm.insert_ca1(new CrmRecord { CA_NAME = name }),
        (id, name) => crm.update_ca1(new CrmRecord { AuthorityId = id, CA_NAME = name }),
        id => crm.delete_ca1(new CrmRecord { AuthorityId = id }));

    [Fact]
    public void Coordinators()
    {
        DataRow added = AddChangeAndRemove(crm.get_coordi, "coordi_id", "coordi_name",
            name => crm.insert_coordi1(new CrmRecord { COORDI_NAME = name, CoordinatorPassword = "pw1" }),
            (id, name) => crm.update_coori1(new CrmRecord { COORDI_ID = id, COORDI_NAME = name, CoordinatorPassword = "pw2" }),
            id => crm.delete_coordi1(new CrmRecord { COORDI_ID = id }));
        Assert.Equal("pw1", added["password"]);
    }

    [Fact]
    public void Investigators() => AddChangeAndRemove(crm.get_investi, "investi_id", "investi_name",
        name => crm.insert_investi1(new CrmRecord { INVESTI_NAME = name }),
        (id, name) => crm.update_investi1(new CrmRecord { INVESTI_ID = id, INVESTI_NAME = name }),
        id => crm.delete_investi1(new CrmRecord { INVESTI_ID = id }));

    [Fact]
    public void Products() => AddChangeAndRemove(crm.get_product1, "product_id", "product_name",
        name => crm.insert_product1(new CrmRecord { PRODUCT_NAME = name }),
        (id, name) => crm.update_product1(new CrmRecord { ProductId = id, PRODUCT_NAME = name }),
        id => crm.delete_product1(new CrmRecord { ProductId = id }));

    [Fact]
    public void ARowTheDatabaseRefusesThrowsSqlExceptionAndTheNextCallStillRuns()
    {
        var gateway = new StoredProcedureGateway();
        // A 51-character name, which the test expects the database to refuse with a message that
        // names the column.
        var e = Assert.Throws<SqlException>(() => gateway.insert_PRODUCT(new CrmRecord { PRODUCT_NAME = new string('x', 51) }));
        Assert.Contains("product_name", e.Message);

        string name = Unique("p");
        // A second insert through the same gateway object shows that the refusal left it usable.
        gateway.insert_PRODUCT(new CrmRecord { PRODUCT_NAME = name });
        DataRow added = Row(gateway.PRODUCT_selectdata(), "product_name", name);
        Assert.NotNull(added);
        gateway.delete_PRODUCT(new CrmRecord { ProductId = (int)added["product_id"] });
    }
}
