using System;
using System.Data;

// Adds a registration through CrmRecord and prints the registrations that getreg() returns.
class Program
{
    static void Main()
    {
        var crm = new CrmRecord();
        crm.insertreg1(new CrmRecord { F_name = "Ravi", l_name = "Kumar", U_name = "ravik", Password = "secret", GENDER = "M",
            AGE = 34, DateOfBirth = "1990-02-14", EMAIL = "ravi@example.com", STATE = "Kerala", CITY = "Kochi" });
        foreach (DataRow row in crm.getreg().Tables[0].Rows)
            Console.WriteLine(string.Join(" | ", row.ItemArray));
    }
}
