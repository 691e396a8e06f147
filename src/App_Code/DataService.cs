/*
 * Runs one stored procedure per method, and each method has the same name as the procedure it
 * calls. Read methods build a SqlCommand on the instance's connection and fill a new DataTable
 * through a SqlDataAdapter. Write methods open that connection, run ExecuteNonQuery and close it
 * again. Values come in as plain arguments or as properties of a Pservice. GetNewOrderID works
 * with the static state behind ReserveOrderID, so order IDs handed out in one process do not
 * repeat even when the database has not yet recorded them.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;


public class DataService
{
    /// <summary>
    /// There is one connection per instance, built from the "conn" entry in the config's
    /// connectionStrings. If that entry is missing, the indexer yields null and constructing any
    /// DataService or Pservice throws NullReferenceException.
    /// </summary>
    SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["conn"].ConnectionString);

    /// <summary>
    /// These working objects are reassigned on every call and carry nothing from one call to the
    /// next. A returned DataTable stays referenced by dt only until the next read call replaces the
    /// field.
    /// </summary>
    SqlDataAdapter da;
    SqlCommand cmd;
    DataTable dt;
    public DataService()
    {
    }

    public DataTable GetPayTypes()
    {
        // Fill opens the closed connection, runs the procedure and closes the connection again, so
        // read methods need no Open or Close of their own. An empty result gives a table with
        // columns and zero rows.
        cmd = new SqlCommand("GetPayTypes", con);
        cmd.CommandType = CommandType.StoredProcedure;
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }
    public void InsertNewEmployee(Pservice P)
    {
        cmd = new SqlCommand("InsertNewEmployee", con);
        cmd.CommandType = CommandType.StoredProcedure;
        // AddWithValue infers each SQL type from the property's CLR type. A string property left
        // null becomes a parameter with no value, which SQL Server treats as not supplied.
        cmd.Parameters.AddWithValue("@Fname", P.FirstName);
        cmd.Parameters.AddWithValue("@Lname", P.LastName);
        cmd.Parameters.AddWithValue("@Gender", P.Gender);
        cmd.Parameters.AddWithValue("@UserName", P.UserName);
        cmd.Parameters.AddWithValue("@Password", P.Password);
        cmd.Parameters.AddWithValue("@IsActive", P.IsActive);
        // Open requires the connection to be closed. The Close after the query puts it back in
        // that state for the next call on this instance.
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public DataTable GetAllEmployee()
    {
        cmd = new SqlCommand("GetAllEmployee", con);
        cmd.CommandType = CommandType.StoredProcedure;
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    public void DeleteEmployee(int EID)
    {
        cmd = new SqlCommand("DeleteEmployee", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@EID", EID);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public DataTable GetEmployeeDetails(int EID)
    {
        cmd = new SqlCommand("GetEmployeeDetails", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@EID", EID);
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    public void UpdateEmployeeDetails(Pservice P)
    {
        cmd = new SqlCommand("UpdateEmployeeDetails", con);
        cmd.CommandType = CommandType.StoredProcedure;
        // Parameter names must match each procedure's own declaration, so this method sends @UName
        // and @Pass where InsertNewEmployee sends @UserName and @Password. P needs EmpID set as
        // well.
        cmd.Parameters.AddWithValue("@EID", P.EmpID);
        cmd.Parameters.AddWithValue("@Fname", P.FirstName);
        cmd.Parameters.AddWithValue("@Lname", P.LastName);
        cmd.Parameters.AddWithValue("@Gender", P.Gender);
        cmd.Parameters.AddWithValue("@UName", P.UserName);
        cmd.Parameters.AddWithValue("@Pass", P.Password);
        cmd.Parameters.AddWithValue("@IsActive", P.IsActive);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public bool CheckEMPLogin(Pservice P)
    {
        cmd = new SqlCommand("CheckEMPLogin", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@Uname", P.UserName);
        cmd.Parameters.AddWithValue("@Pass", P.Password);
        bool valid = false;

        con.Open();
        // ExecuteScalar returns the first column of the first row, or null when no row comes back.
        // Convert.ToBoolean turns null into false and any nonzero number into true, so a result of
        // 1 gives true and an empty result gives false.
        valid = Convert.ToBoolean(cmd.ExecuteScalar());
        con.Close();

        return valid;
    }

    public DataTable GetEMPDetails(string EmpUName)
    {
        cmd = new SqlCommand("GetEMPDetails", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@UName", EmpUName);
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }
    public DataTable GetEmpData(string UName)
    {
        cmd = new SqlCommand("GetEmpData", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@UName", UName);
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    public void PassResetReq(int EMPID)
    {
        cmd = new SqlCommand("PassResetReq", con);
        cmd.CommandType = CommandType.StoredProcedure;
        // The employee ID is sent as @EID here and in ResetPass, but as @EMPID in RequestApproved
        // and ChangeEMPPass, each matching its own procedure.
        cmd.Parameters.AddWithValue("@EID", EMPID);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public DataTable GetPassRequest()
    {
        cmd = new SqlCommand("GetPassRequest", con);
        cmd.CommandType = CommandType.StoredProcedure;
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    public void ResetPass(int EMPID, string NewPassword)
    {
        cmd = new SqlCommand("ResetPass", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@EID", EMPID);
        cmd.Parameters.AddWithValue("@Pass", NewPassword);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }
    public void RequestApproved(int EMPID)
    {
        cmd = new SqlCommand("RequestApproved", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@EMPID", EMPID);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }
    public void ChangeEMPPass(int EmpID, string NewPassword)
    {
        cmd = new SqlCommand("ChangeEMPPass", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@EMPID", EmpID);
        cmd.Parameters.AddWithValue("@Pass", NewPassword);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public bool CheckAdminLogin(Pservice P)
    {
        cmd = new SqlCommand("CheckAdminLogin", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@Uname", P.UserName);
        cmd.Parameters.AddWithValue("@Pass", P.Password);

        bool valid = false;
        con.Open();
        // This is the same scalar-to-bool conversion as CheckEMPLogin, run against the admin
        // procedure, so no row means false.
        valid = Convert.ToBoolean(cmd.ExecuteScalar());
        con.Close();

        return valid;
    }

    public void ChangeAdminPassword(Pservice P)
    {
        cmd = new SqlCommand("ChangeAdminPassword", con);
        cmd.CommandType = CommandType.StoredProcedure;
        // Only UserName and Password are sent, so P needs just those two properties set.
        cmd.Parameters.AddWithValue("@UserName", P.UserName);
        cmd.Parameters.AddWithValue("@Password", P.Password);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public DataTable GetAdminData(Pservice P)
    {
        cmd = new SqlCommand("GetAdminData", con);
        cmd.CommandType = CommandType.StoredProcedure;
        // Both the user name and the password go to the procedure, so P must carry both values.
        cmd.Parameters.AddWithValue("@Uname", P.UserName);
        cmd.Parameters.AddWithValue("@Pass", P.Password);
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    public string GetAdminPass(string UserName)
    {
        string pass = "";
        cmd = new SqlCommand("GetAdminPass", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@UName", UserName);
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        // The method returns a finished message string rather than a bare value. With one or more
        // rows it appends the Password column of row 0 only; with no rows it returns the prompt to
        // enter a valid user name.
        if (dt.Rows.Count > 0)
        {
            pass = "Hello.. Your Password is " + dt.Rows[0]["Password"].ToString();
        }
        else
        {
            pass = "Please Enter Valid UserName...";
        }
        return pass;
    }

    public DataTable GetAllCategories()
    {
        cmd = new SqlCommand("GetAllCategories", con);
        cmd.CommandType = CommandType.StoredProcedure;
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    public void InsertNewCategory(Pservice P)
    {
        cmd = new SqlCommand("InsertNewCategory", con);
        cmd.CommandType = CommandType.StoredProcedure;
        // Only CatName is sent, so P needs no CatID for an insert.
        cmd.Parameters.AddWithValue("@Cname", P.CatName);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public void UpdateCategory(Pservice P)
    {
        cmd = new SqlCommand("UpdateCategory", con);
        cmd.CommandType = CommandType.StoredProcedure;
        // Unlike InsertNewCategory, this also sends P.CatID as @CID.
        cmd.Parameters.AddWithValue("@CID", P.CatID);
        cmd.Parameters.AddWithValue("@Cname", P.CatName);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public void DeleteCategory(int CID)
    {
        cmd = new SqlCommand("DeleteCategory", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@CID", CID);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public DataTable GetAllSubCategories()
    {
        cmd = new SqlCommand("GetAllSubCategories", con);
        cmd.CommandType = CommandType.StoredProcedure;
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    public DataTable GetSubCatbyCat(int CatID)
    {
        cmd = new SqlCommand("GetSubCatbyCat", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@CID", CatID);
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    public void InserNewSubCategory(Pservice P)
    {
        cmd = new SqlCommand("InserNewSubCategory", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@CID", P.CatID);
        // The sub-category is tied to P.CatID as @CID, so both CatID and SubCatName must be set on
        // P.
        cmd.Parameters.AddWithValue("@Sname", P.SubCatName);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public void UpdateSubCategory(Pservice P)
    {
        cmd = new SqlCommand("UpdateSubCategory", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@SID", P.SubCatID);
        cmd.Parameters.AddWithValue("@CID", P.CatID);
        cmd.Parameters.AddWithValue("@Sname", P.SubCatName);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public void DeleteSubCategory(Pservice P)
    {
        cmd = new SqlCommand("DeleteSubCategory", con);
        cmd.CommandType = CommandType.StoredProcedure;
        // Unlike DeleteCategory, which takes an int, this takes a Pservice and reads only SubCatID
        // from it.
        cmd.Parameters.AddWithValue("@SID", P.SubCatID);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public void InsertNewProduct(Pservice P)
    {
        cmd = new SqlCommand("InsertNewProduct", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@SID", P.SubCatID);
        cmd.Parameters.AddWithValue("@Pname", P.ProductName);
        cmd.Parameters.AddWithValue("@PImage", P.ProductImage);
        cmd.Parameters.AddWithValue("@Price", P.Price);
        cmd.Parameters.AddWithValue("@QTY", P.QTY);
        // MFGDate and EXPDate are sent as SQL datetime. Left at DateTime.MinValue they fall below
        // that type's year-1753 floor, and the call throws SqlTypeException.
        cmd.Parameters.AddWithValue("@MFGDate", P.MFGDate);
        cmd.Parameters.AddWithValue("@EXPDate", P.EXPDate);
        cmd.Parameters.AddWithValue("@InStock", P.InStock);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public DataTable GetAllProducts()
    {
        cmd = new SqlCommand("GetAllProducts", con);
        cmd.CommandType = CommandType.StoredProcedure;
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    public DataTable GetProductDetails(int PID)
    {
        cmd = new SqlCommand("GetProductDetails", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@PID", PID);
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }
    public DataTable GetProductDetailsByProductName(string ProductName)
    {
        cmd = new SqlCommand("GetProductDetailsByProductName", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@PName", ProductName);
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    public void UpdateProduct(Pservice P)
    {
        cmd = new SqlCommand("UpdateProduct", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@SID", P.SubCatID);
        cmd.Parameters.AddWithValue("@Pname", P.ProductName);
        cmd.Parameters.AddWithValue("@PImage", P.ProductImage);
        cmd.Parameters.AddWithValue("@Price", P.Price);
        cmd.Parameters.AddWithValue("@QTY", P.QTY);
        cmd.Parameters.AddWithValue("@MFGDate", P.MFGDate);
        cmd.Parameters.AddWithValue("@EXPDate", P.EXPDate);
        cmd.Parameters.AddWithValue("@InStock", P.InStock);
        // @PID is added last, but stored-procedure parameters bind by name, so position in the
        // collection does not matter. P needs ProductID plus every field InsertNewProduct uses.
        cmd.Parameters.AddWithValue("@PID", P.ProductID);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public void DeleteProduct(int PID)
    {
        cmd = new SqlCommand("DeleteProduct", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@PID", PID);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public void DeleteAllProduct()
    {
        cmd = new SqlCommand("DeleteAllProduct", con);
        cmd.CommandType = CommandType.StoredProcedure;
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public void InsertNewPurchaseOrder(Pservice P)
    {
        cmd = new SqlCommand("InsertNewPurchaseOrder", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@Vname", P.VendorName);
        cmd.Parameters.AddWithValue("@VAdd", P.VendorAddress);
        cmd.Parameters.AddWithValue("@VMob", P.VendorContact);
        cmd.Parameters.AddWithValue("@PID", P.ProductID);
        cmd.Parameters.AddWithValue("@Price", P.Price);
        cmd.Parameters.AddWithValue("@QTY", P.QTY);
        // Total is sent as given and is not computed here from Price and QTY.
        cmd.Parameters.AddWithValue("@Total", P.Total);
        // PurchaseDate has the same datetime floor as the product dates, so it must be set on P.
        cmd.Parameters.AddWithValue("@PDate", P.PurchaseDate);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public DataTable GetAllPurchaseOrders()
    {
        cmd = new SqlCommand("GetAllPurchaseOrders", con);
        cmd.CommandType = CommandType.StoredProcedure;
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    public DataTable GetPurchaseDetails(int PID)
    {
        cmd = new SqlCommand("GetPurchaseDetails", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@PID", PID);
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    public int GetNewOrderID()
    {
        // The method reads the OID column of the first returned row, adds one and reserves that
        // number. With no rows it reserves from 1.
        cmd = new SqlCommand("GetNewOrderID", con);
        cmd.CommandType = CommandType.StoredProcedure;
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        if (dt != null)
        {
            if (dt.Rows.Count > 0)
            {
                // Example: the procedure returns OID 41, so 42 is requested, and with LastOrderID
                // at 0 the reservation gives Max(1, 42) = 42. A row whose OID is DBNull makes
                // Convert.ToInt32 throw InvalidCastException.
                return ReserveOrderID(Convert.ToInt32(dt.Rows[0]["OID"]) + 1);
            }
            else
            {
                return ReserveOrderID(1);
            }
        }
        else
        {
            return ReserveOrderID(1);
        }
    }

    /// <summary>
    /// Holds the highest ID reserved in this process. Because it is static, all DataService and
    /// Pservice instances share it, and it starts again at 0 when the process starts.
    /// </summary>
    static int LastOrderID;
    /// <summary>
    /// Serializes reservations, so two requests that read the same database value still get
    /// different IDs.
    /// </summary>
    static readonly object OrderIDLock = new object();

    // An order is in OrderMaster only once it is placed, so the IDs handed out before that are kept here.
    static int ReserveOrderID(int OID)
    {
        lock (OrderIDLock)
        {
            // Takes the larger of one past the last reserved ID and the requested ID. Example: the
            // database reports 41 for two calls before either order is stored; the first call gets
            // Max(1, 42) = 42 and the second gets Max(43, 42) = 43. If the database later reports
            // a higher value, that value wins.
            LastOrderID = Math.Max(LastOrderID + 1, OID);
            return LastOrderID;
        }
    }

    
    public void InsertDailyOrder(Pservice P)
    {
        cmd = new SqlCommand("InsertDailyOrder", con);
        cmd.CommandType = CommandType.StoredProcedure;
        // @OID comes from P.OID, the same property InsertOrderInMaster sends, so both kinds of row
        // get whatever ID is set on P.
        cmd.Parameters.AddWithValue("@OID", P.OID);
        cmd.Parameters.AddWithValue("@EID", P.EmpID);
        cmd.Parameters.AddWithValue("@CName", P.CustomerName);
        cmd.Parameters.AddWithValue("@PID", P.ProductID);
        cmd.Parameters.AddWithValue("@QTY", P.QTY);
        cmd.Parameters.AddWithValue("@PType", P.PaymentType);
        // This sends P.SubTotal as @Total, while InsertOrderInMaster sends P.Total as @GTotal.
        cmd.Parameters.AddWithValue("@Total", P.SubTotal);
        // The order date comes from the web server's local clock at the moment of insert, not from
        // P.
        cmd.Parameters.AddWithValue("@ODate", DateTime.Now);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public void UpdateProductQTY(int PID, int QTY)
    {
        cmd = new SqlCommand("UpdateProductQTY", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@PID", PID);
        // Product and quantity come in as plain ints, so no Pservice is needed for this call.
        cmd.Parameters.AddWithValue("@QTY", QTY);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public void InsertOrderInMaster(Pservice P)
    {
        cmd = new SqlCommand("InsertOrderInMaster", con);
        cmd.CommandType = CommandType.StoredProcedure;
        cmd.Parameters.AddWithValue("@EID", P.EmpID);
        cmd.Parameters.AddWithValue("@OID", P.OID);
        cmd.Parameters.AddWithValue("@GTotal", P.Total);
        // DateTime.Now is read separately here, so this timestamp can differ slightly from the
        // ones InsertDailyOrder writes.
        cmd.Parameters.AddWithValue("@ODate", DateTime.Now);
        con.Open();
        cmd.ExecuteNonQuery();
        con.Close();
    }

    public DataTable GetAllDailyOrders()
    {
        cmd = new SqlCommand("GetAllDailyOrders", con);
        cmd.CommandType = CommandType.StoredProcedure;
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

    public DataTable GetDailyOrderDetails(int DOID)
    {
        cmd = new SqlCommand("GetDailyOrderDetails", con);
        cmd.CommandType = CommandType.StoredProcedure;
        // The row is selected by the DOID argument, which is passed as @DOID and is separate from
        // OID.
        cmd.Parameters.AddWithValue("@DOID", DOID);
        da = new SqlDataAdapter(cmd);
        dt = new DataTable();
        da.Fill(dt);
        return dt;
    }

}
