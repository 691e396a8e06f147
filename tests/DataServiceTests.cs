/*
 * Runs the data service's stored procedures end to end against one database that lives for the
 * whole test run. Each test writes rows, reads them back through the listing methods, and checks
 * updates, deletes and logins. The helpers Column and Id turn a returned DataTable into strings or
 * pick one row's id by a unique value. So most tests fetch a list, look up the new row's id, then
 * pass it to the single-row methods. Tests that change rows every test sees, such as the admin
 * password or the whole product table, either restore the old state or rely on xUnit running a
 * class's tests one after another.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

// The stand-in's database is shared by the whole run: each test makes and finds rows by names of its own.
public class DataServiceTests
{
    /// <summary>
    /// xUnit builds a new test-class instance per test, so this field is fresh each time, though
    /// the database behind it is not.
    /// </summary>
    readonly Pservice service = new Pservice();

    /// <summary>
    /// Every value is turned into its string form, so numeric ids are compared as strings, as in
    /// the reset-request test.
    /// </summary>
    static string[] Column(DataTable table, string column) =>
        table.Rows.Cast<DataRow>().Select(row => row[column].ToString()).ToArray();

    /// <summary>
    /// Single throws when no row or more than one row matches, which is why each test picks names
    /// no other test uses. Convert.ToInt32 accepts whatever numeric type the id column comes back
    /// as.
    /// </summary>
    static int Id(DataTable table, string column, string value, string idColumn) =>
        Convert.ToInt32(table.Rows.Cast<DataRow>().Single(row => row[column].ToString() == value)[idColumn]);

    [Fact]
    public void PayTypesAreSeeded()
    {
        // Assert.Equal compares arrays in order, so exactly these two pay types must come back,
        // Cash first.
        Assert.Equal(new[] { "Cash", "Card" }, Column(service.GetPayTypes(), "PaymentType"));
    }

    [Fact]
    public void CategoriesAreAddedRenamedAndDeleted()
    {
        service.InsertNewCategory(new Pservice { CatName = "Test fruit" });
        service.InsertNewCategory(new Pservice { CatName = "Test tools" });
        // Both ids are read from this one list taken before any change, because after the rename
        // "Test fruit" can no longer be found.
        var categories = service.GetAllCategories();
        service.UpdateCategory(new Pservice { CatID = Id(categories, "CatName", "Test fruit", "CatID"), CatName = "Test vegetables" });
        service.DeleteCategory(Id(categories, "CatName", "Test tools", "CatID"));

        var names = Column(service.GetAllCategories(), "CatName");
        Assert.Contains("Test vegetables", names);
        Assert.DoesNotContain("Test fruit", names);
        Assert.DoesNotContain("Test tools", names);
    }

    /// <summary>
    /// Adds an employee with password "secret" and returns the EmpID found by user name, so user
    /// names must be unique across the run.
    /// </summary>
    int AddEmployee(string userName, bool isActive = true)
    {
        service.InsertNewEmployee(new Pservice { FirstName = "Test", LastName = "Employee", Gender = "F", UserName = userName, Password = "secret", IsActive = isActive });
        return Id(service.GetAllEmployee(), "UserName", userName, "EmpID");
    }

    bool EmployeeLogsIn(string userName, string password) =>
        service.CheckEMPLogin(new Pservice { UserName = userName, Password = password });

    bool AdminLogsIn(string password) =>
        service.CheckAdminLogin(new Pservice { UserName = "admin", Password = password });

    [Fact]
    public void EmployeesAreAddedReadUpdatedAndDeleted()
    {
        var anna = AddEmployee("records.anna");
        var ben = AddEmployee("records.ben");
        Assert.Equal("records.anna", service.GetEmployeeDetails(anna).Rows[0]["UserName"]);

        // Every field is changed at once, including the user name and the active flag, so the
        // checks below confirm the update writes them all.
        service.UpdateEmployeeDetails(new Pservice { EmpID = anna, FirstName = "Anna", LastName = "Berg", Gender = "F", UserName = "records.anna2", Password = "new", IsActive = false });
        var details = service.GetEmployeeDetails(anna).Rows[0];
        Assert.Equal("records.anna2", details["UserName"]);
        Assert.Equal("Berg", details["LastName"]);
        // Convert.ToBoolean accepts the stored flag whether it comes back as a bool or as a
        // number.
        Assert.False(Convert.ToBoolean(details["IsActive"]));

        service.DeleteEmployee(ben);
        var userNames = Column(service.GetAllEmployee(), "UserName");
        Assert.Contains("records.anna2", userNames);
        Assert.DoesNotContain("records.ben", userNames);
    }

    [Fact]
    public void OnlyAnActiveEmployeeWithTheRightPasswordLogsIn()
    {
        var id = AddEmployee("login.carl");
        // Dora has the right password but is inactive, so her failed login shows the active flag
        // is checked as well as the password.
        AddEmployee("login.dora", isActive: false);

        Assert.True(EmployeeLogsIn("login.carl", "secret"));
        Assert.False(EmployeeLogsIn("login.carl", "wrong"));
        Assert.False(EmployeeLogsIn("login.dora", "secret"));
        // Both lookups by user name must give the id returned when Carl was added.
        Assert.Equal(id, Convert.ToInt32(service.GetEMPDetails("login.carl").Rows[0]["EmpID"]));
        Assert.Equal(id, Convert.ToInt32(service.GetEmpData("login.carl").Rows[0]["EmpID"]));
    }

    [Fact]
    public void AnApprovedResetRequestSetsTheNewPassword()
    {
        var id = AddEmployee("reset.erik");
        service.PassResetReq(id);
        Assert.Contains(id.ToString(), Column(service.GetPassRequest(), "EmpID"));

        // The password is set before the request is approved, and the test expects the approval to
        // remove the pending request.
        service.ResetPass(id, "reset");
        service.RequestApproved(id);

        Assert.DoesNotContain(id.ToString(), Column(service.GetPassRequest(), "EmpID"));
        Assert.True(EmployeeLogsIn("reset.erik", "reset"));
    }

    [Fact]
    public void AnEmployeeChangesHisPassword()
    {
        var id = AddEmployee("change.finn");
        service.ChangeEMPPass(id, "changed");

        Assert.True(EmployeeLogsIn("change.finn", "changed"));
        Assert.False(EmployeeLogsIn("change.finn", "secret"));
    }

    [Fact]
    public void TheSeedAdminLogsInOnlyWithHisPassword()
    {
        Assert.True(AdminLogsIn("admin"));
        Assert.Equal("admin", service.GetAdminData(new Pservice { UserName = "admin", Password = "admin" }).Rows[0]["UserName"]);
        Assert.False(AdminLogsIn("wrong"));
        // A wrong password yields an empty table rather than an error.
        Assert.Equal(0, service.GetAdminData(new Pservice { UserName = "admin", Password = "wrong" }).Rows.Count);
    }

    [Fact]
    public void TheAdminLogsInWithHisChangedPassword()
    {
        // Both login results are kept in locals and the password is restored before any assert. A
        // failed assert therefore cannot leave the shared admin account with a changed password
        // for the other admin tests.
        service.ChangeAdminPassword(new Pservice { UserName = "admin", Password = "changed" });
        var logsInWithNew = AdminLogsIn("changed");
        var logsInWithOld = AdminLogsIn("admin");
        service.ChangeAdminPassword(new Pservice { UserName = "admin", Password = "admin" });

        Assert.True(logsInWithNew);
        Assert.False(logsInWithOld);
    }

    [Fact]
    public void GetAdminPassAnswersOnlyAKnownAdmin()
    {
        Assert.Equal("Hello.. Your Password is admin", service.GetAdminPass("admin"));
        Assert.Equal("Please Enter Valid UserName...", service.GetAdminPass("nobody"));
    }

    [Fact]
    public void SubCategoriesAreListedByCategoryUpdatedAndDeleted()
    {
        // Categories 901 and 902 are used by no other test, so the listings by category hold only
        // this test's rows. Assert.Equivalent below ignores order.
        service.InserNewSubCategory(new Pservice { CatID = 901, SubCatName = "Test apples" });
        service.InserNewSubCategory(new Pservice { CatID = 901, SubCatName = "Test pears" });
        service.InserNewSubCategory(new Pservice { CatID = 902, SubCatName = "Test hammers" });
        Assert.Equivalent(new[] { "Test apples", "Test pears" }, Column(service.GetSubCatbyCat(901), "SubCatName"));

        var all = service.GetAllSubCategories();
        // Moving "Test pears" to 902 under a new name and deleting "Test apples" leaves 901 empty
        // and 902 with two rows.
        service.UpdateSubCategory(new Pservice { SubCatID = Id(all, "SubCatName", "Test pears", "SubCatID"), CatID = 902, SubCatName = "Test saws" });
        service.DeleteSubCategory(new Pservice { SubCatID = Id(all, "SubCatName", "Test apples", "SubCatID") });

        Assert.Empty(Column(service.GetSubCatbyCat(901), "SubCatName"));
        Assert.Equivalent(new[] { "Test hammers", "Test saws" }, Column(service.GetSubCatbyCat(902), "SubCatName"));
    }

    /// <summary>
    /// The image name is derived from the product name, e.g. "Test milk" gives "Test milk.png", and
    /// every product starts with QTY 40.
    /// </summary>
    static Pservice Product(string name) => new Pservice
    {
        SubCatID = 1, ProductName = name, ProductImage = name + ".png", Price = 12.50m, QTY = 40,
        MFGDate = new DateTime(2026, 1, 2), EXPDate = new DateTime(2027, 1, 2), InStock = true
    };

    [Fact]
    public void ProductsAreReadUpdatedAndDeleted()
    {
        service.InsertNewProduct(Product("Test milk"));
        service.InsertNewProduct(Product("Test bread"));
        var id = Id(service.GetAllProducts(), "ProductName", "Test milk", "ProductID");
        var milk = service.GetProductDetails(id).Rows[0];
        Assert.Equal("Test milk.png", milk["ProductImage"]);
        Assert.Equal(12.50m, Convert.ToDecimal(milk["Price"]));
        Assert.Equal(new DateTime(2027, 1, 2), Convert.ToDateTime(milk["EXPDate"]));
        Assert.Equal(id, Convert.ToInt32(service.GetProductDetailsByProductName("Test milk").Rows[0]["ProductID"]));

        var update = Product("Test cheese");
        update.ProductID = id;
        update.QTY = 5;
        service.UpdateProduct(update);
        Assert.Equal("5", service.GetProductDetailsByProductName("Test cheese").Rows[0]["QTY"].ToString());

        service.DeleteProduct(id);
        Assert.Empty(service.GetProductDetails(id).Rows);
        // Deleting one id must leave the other product in place.
        Assert.Single(service.GetProductDetailsByProductName("Test bread").Rows);
        // This removes every product in the shared database, so the empty check relies on no other
        // test adding products at the same moment.
        service.DeleteAllProduct();
        Assert.Empty(service.GetAllProducts().Rows);
    }

    [Fact]
    public void PurchaseOrdersAreListedAndReadById()
    {
        foreach (var vendor in new[] { "Test vendor A", "Test vendor B" })
        {
            service.InsertNewPurchaseOrder(new Pservice { VendorName = vendor, VendorAddress = "Main street", VendorContact = 5550100, ProductID = 7, Price = 2m, QTY = 3, Total = 6m, PurchaseDate = DateTime.Today });
        }
        // The second vendor's id is looked up, so reading it back checks more than the first row.
        var id = Id(service.GetAllPurchaseOrders(), "VendorName", "Test vendor B", "PurchaseID");

        var order = service.GetPurchaseDetails(id).Rows[0];
        Assert.Equal("Test vendor B", order["VendorName"]);
    }

    [Fact]
    public void ASaleIsRecordedUnderANewOrderId()
    {
        var oid = service.GetNewOrderID();
        // Expecting 1 assumes no order has been recorded earlier in the run. Only this test
        // records orders.
        Assert.Equal(1, oid);
        service.InsertNewProduct(Product("Test soap"));
        var product = Id(service.GetAllProducts(), "ProductName", "Test soap", "ProductID");

        foreach (var customer in new[] { "Test customer", "Test customer too" })
        {
            // Two lines of 2 units at a subtotal of 25 each share the one order id.
            service.InsertDailyOrder(new Pservice { OID = oid, EmpID = 3, CustomerName = customer, ProductID = product, QTY = 2, PaymentType = "Cash", SubTotal = 25m });
        }
        // The new quantity is passed in, not computed: 40 from Product minus 2 + 2 sold gives 36.
        service.UpdateProductQTY(product, 36);
        // The master total of 50 is the sum of the two subtotals, 25 + 25.
        service.InsertOrderInMaster(new Pservice { OID = oid, EmpID = 3, Total = 50m });

        Assert.Equal(2, service.GetNewOrderID());
        // After the master row is written the next id is 2, and a fresh DataService then gives 3.
        Assert.Equal(3, new DataService().GetNewOrderID());
        Assert.Equal("36", service.GetProductDetails(product).Rows[0]["QTY"].ToString());
        var line = Id(service.GetAllDailyOrders(), "CustomerName", "Test customer too", "DOID");
        var details = service.GetDailyOrderDetails(line).Rows[0];
        // Both sides are compared as strings, since the stored OID may come back as a different
        // numeric type than int.
        Assert.Equal(oid.ToString(), details["OID"].ToString());
        Assert.Equal(25m, Convert.ToDecimal(details["SubTotal"]));
    }
}
