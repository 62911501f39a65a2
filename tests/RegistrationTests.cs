using System;
using System.Data;
using System.Linq;
using Xunit;

public class RegistrationTests
{
    [Fact]
    public void AddChangeAndRemoveARegistration()
    {
        var crm = new CrmRecord();
        string user = "u" + Guid.NewGuid().ToString("N").Substring(0, 12);
        crm.insertreg1(new CrmRecord { F_name = "Asha", l_name = "Rao", U_name = user, Password = "pw", GENDER = "F", AGE = 30,
            DateOfBirth = "1994-05-01", EMAIL = "asha@example.com", STATE = "Goa", CITY = "Panaji" });
        DataRow row = crm.getreg().Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["user_name"] == user);
        Assert.Equal("asha@example.com", row["email"]);

        crm.updatereg1(new CrmRecord { UserId = (int)row["user_id"], F_name = "Asha", l_name = "Rao", U_name = user, Password = "pw",
            GENDER = "F", AGE = 31, DateOfBirth = "1994-05-01", EMAIL = "asha@example.org", STATE = "Goa", CITY = "Margao" });
        row = crm.getreg().Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["user_name"] == user);
        Assert.Equal(new object[] { 31, "asha@example.org", "Margao" }, new[] { row["age"], row["email"], row["city"] });

        crm.deletereg1(new CrmRecord { UserId = (int)row["user_id"] });
        Assert.DoesNotContain(crm.getreg().Tables[0].Rows.Cast<DataRow>(), r => (string)r["user_name"] == user);
    }
}
