/*
 * Carries values into DataService calls, and each DataService method reads only the properties it
 * sends. Because Pservice derives from DataService, an instance can run those calls on itself, and
 * constructing one also builds its own connection from the "conn" entry.
 */
using System;
using System.Web;

public class Pservice : DataService
{
	public Pservice()
	{
		
	}

    public int EmpID { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Gender { get; set; }
    public string UserName { get; set; }
    public string Password { get; set; }
    public bool IsActive { get; set; }

    public int CatID { get; set; }
    public string CatName { get; set; }

    public int SubCatID { get; set; }
    public string SubCatName { get; set; }

    public int ProductID { get; set; }
    public string ProductName { get; set; }
    public string ProductImage { get; set; }
    public decimal Price { get; set; }
    public int QTY { get; set; }
    public DateTime MFGDate { get; set; }
    public DateTime EXPDate { get; set; }
    public bool InStock { get; set; }

    public int PurchaseID { get; set; }
    public string VendorName { get; set; }
    public string VendorAddress { get; set; }
    public decimal VendorContact { get; set; }
    public DateTime PurchaseDate { get; set; }
    public decimal Total { get; set; }
    
    public int AdminID { get; set; }

    public int OID { get; set; }
    public string CustomerName { get; set; }
    public string PaymentType { get; set; }
    public DateTime OrderDate { get; set; }
    public decimal SubTotal { get; set; }

}
