/*
 * Creates a DataService, prints each pay type, adds a Groceries category, then prints every
 * category's id and name.
 */
using System;
using System.Data;

var service = new DataService();
Console.WriteLine("Pay types:");
foreach (DataRow row in service.GetPayTypes().Rows)
{
    Console.WriteLine(row["PaymentType"]);
}

service.InsertNewCategory(new Pservice { CatName = "Groceries" });
Console.WriteLine("Categories:");
foreach (DataRow row in service.GetAllCategories().Rows)
{
    Console.WriteLine(row["CatID"] + " " + row["CatName"]);
}
