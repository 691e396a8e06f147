using System;
using System.Data;
using System.Linq;
using Xunit;

// The stand-in's database is shared by the whole run: each test makes and finds rows by names of its own.
public class DataServiceTests
{
    readonly Pservice service = new Pservice();

    static string[] Column(DataTable table, string column) =>
        table.Rows.Cast<DataRow>().Select(row => row[column].ToString()).ToArray();

    static int Id(DataTable table, string column, string value, string idColumn) =>
        Convert.ToInt32(table.Rows.Cast<DataRow>().Single(row => row[column].ToString() == value)[idColumn]);

    [Fact]
    public void PayTypesAreSeeded()
    {
        Assert.Equal(new[] { "Cash", "Card" }, Column(service.GetPayTypes(), "PaymentType"));
    }

    [Fact]
    public void CategoriesAreAddedRenamedAndDeleted()
    {
        service.InsertNewCategory(new Pservice { CatName = "Test fruit" });
        service.InsertNewCategory(new Pservice { CatName = "Test tools" });
        var categories = service.GetAllCategories();
        service.UpdateCategory(new Pservice { CatID = Id(categories, "CatName", "Test fruit", "CatID"), CatName = "Test vegetables" });
        service.DeleteCategory(Id(categories, "CatName", "Test tools", "CatID"));

        var names = Column(service.GetAllCategories(), "CatName");
        Assert.Contains("Test vegetables", names);
        Assert.DoesNotContain("Test fruit", names);
        Assert.DoesNotContain("Test tools", names);
    }
}
