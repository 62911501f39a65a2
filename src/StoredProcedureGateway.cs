/*
 * Maps each CRM operation to one SQL Server stored procedure, taking values from a CrmRecord and
 * returning lists as DataSets. Each instance owns one SqlConnection built from the cnn app
 * setting. Every method replaces the shared cmd field with a new command, so two calls that
 * overlap on one instance would overwrite each other's command. Write methods bind parameters and
 * then call conditails, which opens the connection, executes cmd and closes it. Read methods give
 * cmd to a SqlDataAdapter, whose Fill opens and closes a closed connection by itself, so they
 * never call conditails.
 */
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;

public class StoredProcedureGateway
{
    
    /// <summary>
    /// Created once in the constructor and reused by every command of this instance. It is closed
    /// between calls because conditails and Fill both close what they open.
    /// </summary>
    SqlConnection con;
    /// <summary>
    /// Holds the most recent command. conditails executes whatever is stored here, so each write
    /// method must assign it before calling conditails.
    /// </summary>
    SqlCommand cmd;
    SqlDataAdapter da;
    /// <summary>
    /// Only reg_selectdata fills this field; the other read methods use a local DataSet, so this
    /// one keeps the last registration list until the next such call.
    /// </summary>
    DataSet ds;
    
	public StoredProcedureGateway()
	{
        // AppSettings returns null for a missing cnn key. The connection is still created, and the
        // error only appears at the first Open or Fill.
        con = new SqlConnection(System.Configuration.ConfigurationManager.AppSettings["cnn"]);
	}
     /// <summary>
     /// Runs cmd as a non-query against con and discards the affected-row count. The finally block
     /// closes the connection even when ExecuteNonQuery throws, so a failed procedure still leaves
     /// con closed for the next call. The exception still reaches the caller.
     /// </summary>
     public void conditails()
	{
        // The command runs only when the connection is Closed or Broken; in any other state the
        // method returns without executing cmd.
        if (con.State == ConnectionState.Broken || (con.State == ConnectionState.Closed))
        {
            // Open sits outside the try, so if opening fails there is nothing to close and the
            // exception goes straight to the caller.
            con.Open();
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                con.Close();
            }
        }

	}
#region registration_functions
     public DataSet reg_selectdata()
     {
         // Only the procedure name is given here; setting CommandType.StoredProcedure on the next
         // line makes SqlClient call it by name instead of parsing it as SQL text.
         cmd = new SqlCommand("selectreg",con);
         cmd.CommandType = CommandType.StoredProcedure;
         da = new SqlDataAdapter(cmd);
         ds = new DataSet();
         // Fill adds one DataTable per result set the procedure returns. It opens con for the read
         // and closes it again, because con was closed beforehand.
         da.Fill(ds);
         return ds;
     }

     public void insertreg(CrmRecord d)
     {
         cmd = new SqlCommand("insertreg", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // AddWithValue infers each SQL type from the CLR value: strings go as nvarchar and AGE as
         // int. A null string property gives a parameter whose value is null, not DBNull.Value.
         // SqlClient treats that as not supplied, so the procedure's default applies, or the call
         // fails for a missing argument.
         cmd.Parameters.AddWithValue("@fn", d.F_name);
         cmd.Parameters.AddWithValue("@ln", d.l_name);
         cmd.Parameters.AddWithValue("@un", d.U_name);
         cmd.Parameters.AddWithValue("@pwd", d.Password);
         cmd.Parameters.AddWithValue("@gen", d.GENDER);
         cmd.Parameters.AddWithValue("@age", d.AGE);
         cmd.Parameters.AddWithValue("@dob", d.DateOfBirth);
         cmd.Parameters.AddWithValue("@mail", d.EMAIL);
         cmd.Parameters.AddWithValue("@State",d.STATE);
         cmd.Parameters.AddWithValue("@city", d.CITY);
         conditails();
     }
     public void updatereg(CrmRecord d)
     {
         cmd = new SqlCommand("updatereg", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // @uid picks the row to change, and the other ten parameters carry its values. Every
         // field is sent, so unchanged fields must also be filled in from the current row, or null
         // and 0 reach the procedure in their place.
         cmd.Parameters.AddWithValue("@uid", d.UserId);
         cmd.Parameters.AddWithValue("@fn", d.F_name);
         cmd.Parameters.AddWithValue("@ln", d.l_name);
         cmd.Parameters.AddWithValue("@un", d.U_name);
         cmd.Parameters.AddWithValue("@pwd", d.Password);
         cmd.Parameters.AddWithValue("@gen", d.GENDER);
         cmd.Parameters.AddWithValue("@age", d.AGE);
         cmd.Parameters.AddWithValue("@dob", d.DateOfBirth);
         // This is @email, while insertreg sends @mail. Each name has to match the parameter
         // declared by its own procedure.
         cmd.Parameters.AddWithValue("@email", d.EMAIL);
         cmd.Parameters.AddWithValue("@State", d.STATE);
         cmd.Parameters.AddWithValue("@city", d.CITY);
         conditails();
     }
     public void deletereg(CrmRecord d)
     {
         cmd = new SqlCommand("deletereg", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("uid", d.UserId);
         conditails();
     }
#endregion
#region complaint
     public DataSet complaint_selectdata()
     {
         cmd = new SqlCommand("selectcomplaint", con);
         cmd.CommandType = CommandType.StoredProcedure;
         da = new SqlDataAdapter(cmd);
         // A new local DataSet on each call, so every caller gets its own result object.
         DataSet d = new DataSet();
         da.Fill(d);
         return d;
     }

     public void insertcompl(CrmRecord d)
     {
         cmd = new SqlCommand("insertcomplaint", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@cname", d.cust_name);
         cmd.Parameters.AddWithValue("@product", d.product);
         cmd.Parameters.AddWithValue("@details", d.comp_details);
         conditails();
     }
     public void updatecompl(CrmRecord d)
     {
         cmd = new SqlCommand("updatecomplaint", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // @compid picks the complaint to change; deletecomp sends the same key under the same
         // name.
         cmd.Parameters.AddWithValue("@compid", d.comp_id);
         cmd.Parameters.AddWithValue("@cname", d.cust_name);
         cmd.Parameters.AddWithValue("@product", d.product);
         cmd.Parameters.AddWithValue("@details", d.comp_details);
         conditails();
     }
     public void deletecomp(CrmRecord d)
     {
         cmd = new SqlCommand("deletecomplaint", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@compid", d.comp_id);
         conditails();
     }
#endregion 
#region feedback
     public DataSet feedback_selectdata()
     {
         cmd = new SqlCommand("selectfeed", con);
         cmd.CommandType = CommandType.StoredProcedure;
         da = new SqlDataAdapter(cmd);
         DataSet d = new DataSet();
         da.Fill(d);
         return d;
     }

     public void insertfeedback(CrmRecord d)
     {
         cmd = new SqlCommand("insertfeed", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // Reads Email_id, not EMAIL, from d.
         cmd.Parameters.AddWithValue("@email", d.Email_id);
         cmd.Parameters.AddWithValue("@comments", d.Comments);
         cmd.Parameters.AddWithValue("@suggestion", d.Suggestion);

         conditails();
     }
     public void deletefeedback(CrmRecord d)
     {
         cmd = new SqlCommand("deletefeed", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@fid", d.FeedbackId);

         conditails();
     }
     #endregion 
#region contact
     public DataSet contact_selectdata()
     {
         cmd = new SqlCommand("selectcontact", con);
         cmd.CommandType = CommandType.StoredProcedure;
         da = new SqlDataAdapter(cmd);
         DataSet d = new DataSet();
         da.Fill(d);
         return d;
     }

     public void insertcontact(CrmRecord d)
     {
         cmd = new SqlCommand("insertcontact", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // Reads NAME, ADDRESS, PHONE and EMAIL_CONTACT; Contact_id is not sent on insert.
         cmd.Parameters.AddWithValue("@name", d.NAME);
         cmd.Parameters.AddWithValue("@address", d.ADDRESS);
         cmd.Parameters.AddWithValue("@phone", d.PHONE);
         cmd.Parameters.AddWithValue("@email", d.EMAIL_CONTACT);

         conditails();
     }
     public void deletecontect(CrmRecord d)
     {
         cmd = new SqlCommand("deletecontact", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@contact_id", d.Contact_id);

         conditails();
     }
     #endregion

     #region responce
     public DataSet RESPONSE_FEEDBACK()
     {
         // CommandType keeps its default of Text, so this string is sent as a query rather than a
         // procedure name. It takes no parameters and returns every row of the investigetor table
         // with four columns.
         cmd = new SqlCommand("select sr_no, complaint_id,investi_status,remarks from investigetor ", con);
         da = new SqlDataAdapter(cmd);
         DataSet d = new DataSet();
         da.Fill(d);
         return d;
     }
     #endregion

#region DATA ENTRY MAN
     public DataSet data_entry()
     {
         cmd = new SqlCommand("selectdataentry", con);
         cmd.CommandType = CommandType.StoredProcedure;
         da = new SqlDataAdapter(cmd);
         DataSet d = new DataSet();
         da.Fill(d);
         return d;
     }
     public void insert_dataentry(CrmRecord d)
     {
         cmd = new SqlCommand("insert_dataentry", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // DataEntryComplaintId and de_cordid go as int parameters, so a record where they were
         // never set sends 0.
         cmd.Parameters.AddWithValue("@compid", d.DataEntryComplaintId);
         cmd.Parameters.AddWithValue("@ptype", d.de_ptype);
         cmd.Parameters.AddWithValue("@cordid", d.de_cordid);
         cmd.Parameters.AddWithValue("@name", d.de_cname);
         conditails();
     }
#endregion
#region cordinator
     public DataSet coordinator()
     {
         cmd = new SqlCommand("selectcoordinator", con);
         cmd.CommandType = CommandType.StoredProcedure;
         da = new SqlDataAdapter(cmd);
         DataSet d = new DataSet();
         da.Fill(d);
         return d;
     }
     public void insert_cordinator(CrmRecord d)
     {
         // Sends seven values from the co_ fields, the time string and the two name strings.
         // coordinator_id is not sent here, unlike in update_cordinator.
         cmd = new SqlCommand("insert_coordinator", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@co_comp_id", d.co_comp_id);
         cmd.Parameters.AddWithValue("@co_ptype", d.co_ptype);
         cmd.Parameters.AddWithValue("@co_investid", d.co_invest_id);
         cmd.Parameters.AddWithValue("@co_invest_name", d.co_investi_name);
         cmd.Parameters.AddWithValue("@appro_time", d.appro_sol_time);
         cmd.Parameters.AddWithValue("@am_name", d.acc_man_name);
         cmd.Parameters.AddWithValue("@ca_name", d.authority_name);
         conditails();
     }
     public void update_cordinator(CrmRecord d)
     {
         cmd = new SqlCommand("update_coordinator", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // @cordi_id picks the row; the seven parameters after it are the same ones
         // insert_cordinator sends.
         cmd.Parameters.AddWithValue("@cordi_id", d.coordinator_id);
         cmd.Parameters.AddWithValue("@co_comp_id", d.co_comp_id);
         cmd.Parameters.AddWithValue("@co_ptype", d.co_ptype);
         cmd.Parameters.AddWithValue("@co_investid", d.co_invest_id);
         cmd.Parameters.AddWithValue("@co_invest_name", d.co_investi_name);
         cmd.Parameters.AddWithValue("@appro_time", d.appro_sol_time);
         cmd.Parameters.AddWithValue("@am_name", d.acc_man_name);
         cmd.Parameters.AddWithValue("@ca_name", d.authority_name);
         conditails();
     }
     public void delete_cordinator(CrmRecord d)
     {
         cmd = new SqlCommand("delete_corrdinator", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@cordi_id", d.coordinator_id);
         conditails();
     }
#endregion
#region investgator
     public DataSet investgator_selectdata()
     {
         cmd = new SqlCommand("select_investigator", con);
         cmd.CommandType = CommandType.StoredProcedure;
         da = new SqlDataAdapter(cmd);
         DataSet d = new DataSet();
         da.Fill(d);
         return d;
     }
     /// <summary>
     /// start_time and end_time are strings, so they are sent as nvarchar and any conversion to a
     /// time type happens in the procedure.
     /// </summary>
     public void insert_investi(CrmRecord d)
     {
         cmd = new SqlCommand("insert_investigator", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@invest_id", d.in_invest_id);
         cmd.Parameters.AddWithValue("@comp_id", d.in_complaint_id);
         cmd.Parameters.AddWithValue("@s_time", d.start_time);
         cmd.Parameters.AddWithValue("@e_time", d.end_time);
         cmd.Parameters.AddWithValue("@in_status", d.in_status);
         cmd.Parameters.AddWithValue("@remarks", d.in_remarks);
         conditails();
     }
     public void update_investi(CrmRecord d)
     {
         cmd = new SqlCommand("update_investigator", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // @sr_no picks the investigation row; the six parameters after it match insert_investi
         // and carry the new values.
         cmd.Parameters.AddWithValue("@sr_no", d.InvestigationSerialNo);

         cmd.Parameters.AddWithValue("@invest_id", d.in_invest_id);
         cmd.Parameters.AddWithValue("@comp_id", d.in_complaint_id);
         cmd.Parameters.AddWithValue("@s_time", d.start_time);
         cmd.Parameters.AddWithValue("@e_time", d.end_time);
         cmd.Parameters.AddWithValue("@in_status", d.in_status);
         cmd.Parameters.AddWithValue("@remarks", d.in_remarks);
         conditails();
     }
     public void delete_investi(CrmRecord d)
     {
         cmd = new SqlCommand("delete_investigetor", con);
         cmd.CommandType = CommandType.StoredProcedure;
        // Only InvestigationSerialNo is read from d for the delete.
        cmd.Parameters.AddWithValue("@sr_no", d.InvestigationSerialNo);
         conditails();
     }
#endregion
#region Account Manager
     public DataSet AM_selectdata()
     {
         cmd = new SqlCommand("SELECT_AM", con);
         cmd.CommandType = CommandType.StoredProcedure;
         da = new SqlDataAdapter(cmd);
         DataSet d = new DataSet();
         da.Fill(d);
         return d;
     }

     public void insert_AM(CrmRecord d)
     {
         cmd = new SqlCommand("insert_am", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // Only the name is sent; no id is supplied on insert.
         cmd.Parameters.AddWithValue("@am_name", d.AM_NAME);
         conditails();
     }
     public void update_AM(CrmRecord d)
     {
         cmd = new SqlCommand("update_am", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@am_id", d.AccountManagerId);
         cmd.Parameters.AddWithValue("@am_name", d.AM_NAME);
         conditails();
     }
     
     public void delete_AM(CrmRecord d)
     {
         cmd = new SqlCommand("delete_am", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // The key goes as @id here, while update_am receives the same key as @am_id.
         cmd.Parameters.AddWithValue("@id", d.AccountManagerId);

         conditails();
     }

#endregion
#region Complaint Authority
     public DataSet CA_selectdata()
     {
         cmd = new SqlCommand("select_CA", con);
         cmd.CommandType = CommandType.StoredProcedure;
         da = new SqlDataAdapter(cmd);
         DataSet d = new DataSet();
         da.Fill(d);
         return d;
     }
     public void insert_CA(CrmRecord d)
     {
         cmd = new SqlCommand("insert_ca", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@ca_name", d.CA_NAME);
         conditails();
     }
     public void update_CA(CrmRecord d)
     {
         cmd = new SqlCommand("update_ca", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@ca_id", d.AuthorityId);
         cmd.Parameters.AddWithValue("@ca_name", d.CA_NAME);
         conditails();
     }
     public void delete_CA(CrmRecord d)
     {
         cmd = new SqlCommand("delete_ca", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@id", d.AuthorityId);

         conditails();
     }
#endregion
#region Coordinator
     public DataSet CORDI_selectdata()
     {
         cmd = new SqlCommand("select_coordi", con);
         cmd.CommandType = CommandType.StoredProcedure;
         da = new SqlDataAdapter(cmd);
         DataSet d = new DataSet();
         da.Fill(d);
         return d;
     }
     public void insert_CORDI(CrmRecord d)
     {
         cmd = new SqlCommand("insert_coordi", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // The name is @coordi_name on insert but @name on update_coordi; each has to match its
         // own procedure's parameter.
         cmd.Parameters.AddWithValue("@coordi_name", d.COORDI_NAME);
         
         cmd.Parameters.AddWithValue("@pwd", d.CoordinatorPassword);
         conditails();
     }
     public void update_CORDI(CrmRecord d)
     {
         cmd = new SqlCommand("update_coordi", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@coordi_id", d.COORDI_ID);
         cmd.Parameters.AddWithValue("@name", d.COORDI_NAME);
         cmd.Parameters.AddWithValue("@pwd", d.CoordinatorPassword);
         conditails();
     }
     public void delete_CORDI(CrmRecord d)
     {
         cmd = new SqlCommand("delete_coordi", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@id", d.COORDI_ID);

         conditails();
     }
#endregion
#region Investigator
     public DataSet INVESTI_selectdata()
     {
         cmd = new SqlCommand("select_investi", con);
         cmd.CommandType = CommandType.StoredProcedure;
         da = new SqlDataAdapter(cmd);
         DataSet d = new DataSet();
         da.Fill(d);
         return d;
     }
     public void insert_INVESTI(CrmRecord d)
     {
         // Only INVESTI_NAME is sent; INVESTI_ID is used by update and delete.
         cmd = new SqlCommand("insert_investi", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@investi_name", d.INVESTI_NAME);
         conditails();
     }
     public void update_INVESTI(CrmRecord d)
     {
         cmd = new SqlCommand("update_investi", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@investi_id", d.INVESTI_ID);
         // The name goes as @name here, while insert_investi receives it as @investi_name.
         cmd.Parameters.AddWithValue("@name", d.INVESTI_NAME);
         conditails();
     }
     public void delete_INVESTI(CrmRecord d)
     {
         cmd = new SqlCommand("delete_investi", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@id", d.INVESTI_ID);

         conditails();
     }
#endregion
#region Products
     public DataSet PRODUCT_selectdata()
     {
         cmd = new SqlCommand("select_product", con);
         cmd.CommandType = CommandType.StoredProcedure;
         da = new SqlDataAdapter(cmd);
         DataSet d = new DataSet();
         da.Fill(d);
         return d;
     }
     public void insert_PRODUCT(CrmRecord d)
     {
         cmd = new SqlCommand("insert_product", con);
         cmd.CommandType = CommandType.StoredProcedure;
         cmd.Parameters.AddWithValue("@product_name", d.PRODUCT_NAME);
         conditails();
     }
     public void update_PRODUCT(CrmRecord d)
     {
         cmd = new SqlCommand("update_product", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // Product procedures name their parameters differently: @pid and @pname here,
         // @product_name on insert and @id on delete. Each name is fixed by its procedure's
         // parameter list.
         cmd.Parameters.AddWithValue("@pid", d.ProductId);
         cmd.Parameters.AddWithValue("@pname", d.PRODUCT_NAME);
         conditails();
     }
     public void delete_PRODUCT(CrmRecord d)
     {
         cmd = new SqlCommand("delete_product", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // Only ProductId is read from d for the delete.
         cmd.Parameters.AddWithValue("@id", d.ProductId);
         conditails();
     }
#endregion
}
