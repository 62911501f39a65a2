/*
 * Holds the values the CRM screens send to and read from the database in one flat record, grouped
 * by region. The groups cover registration, complaints, feedback, contacts, staff roles, products
 * and the complaint workflow steps. Each method passes one create, update, delete or list request
 * to a new StoredProcedureGateway. Callers fill only the properties that one operation reads and
 * pass the record as the argument d; the gateway copies those properties into stored procedure
 * parameters. Write methods return nothing, and list methods return the DataSet the gateway
 * filled.
 */
using System.Web;
using System.Data;

/// <summary>
/// One instance usually serves a single operation. Properties it leaves unset keep their defaults,
/// 0 for ints and null for strings, and each gateway method reads only its own group, so the other
/// groups are ignored.
/// </summary>
public class CrmRecord
{
    #region registration
    public int UserId { get; set; }
    public string F_name { get; set; }
    public string l_name { get; set; }
    public string U_name { get; set; }
    public string Password { get; set; }
    public string GENDER { get; set; }
    /// <summary>
    /// Sent as an int parameter, so a record where it was never set sends 0 rather than a missing
    /// value.
    /// </summary>
    public int AGE { get; set; }
    /// <summary>
    /// Kept as text: this class does no date parsing, and the value reaches the procedure as a
    /// string.
    /// </summary>
    public string DateOfBirth { get; set; }
    public string EMAIL { get; set; }
    public string STATE { get; set; }
    public string CITY { get; set; }
    #endregion
    #region complaint
    /// <summary>
    /// Picks the complaint row for updatecomplaint and deletecomplaint; insertcomplaint sends only
    /// the name, product and details.
    /// </summary>
    public int comp_id { get; set; }
    public string cust_name { get; set; }
    public string product { get; set; }
    public string comp_details { get; set; }
    #endregion
    #region feedback
    public int FeedbackId { get; set; }
    /// <summary>
    /// Feedback has its own email property, separate from EMAIL in the registration group, so a
    /// feedback insert must set this one.
    /// </summary>
    public string Email_id { get; set; }
    public string Comments { get; set; }
    public string Suggestion { get; set; }
    #endregion
    #region contact
    public int Contact_id { get; set; }
    public string NAME { get; set; }
    public string ADDRESS { get; set; }
    public string PHONE { get; set; }
    /// <summary>
    /// Contact inserts read this property, not EMAIL or Email_id.
    /// </summary>
    public string EMAIL_CONTACT { get; set; }
    #endregion
    #region AM
    public int AccountManagerId { get; set; }
    public string AM_NAME { get; set; }
    #endregion
    #region CA
    public int AuthorityId { get; set; }
    public string CA_NAME { get; set; }
    #endregion
    #region COORDINATOR
    public int COORDI_ID { get; set; }
    public string COORDI_NAME { get; set; }
    public string CoordinatorPassword { get; set; }
    #endregion
    #region INVESTIGETOR
    public int INVESTI_ID { get; set; }
    public string INVESTI_NAME { get; set; }
    public string INVEST_PWD { get; set; }

    #endregion
    #region PRODUCTS
    public int ProductId { get; set; }
    public string PRODUCT_NAME { get; set; }
    #endregion
    #region DATAENTRY
    public int SerialNumber { get; set; }
    public int DataEntryComplaintId { get; set; }
    public string de_ptype { get; set; }
    public int de_cordid { get; set; }
    public string de_cname { get; set; }

    #endregion
    #region coordinator 
     /// <summary>
     /// Row key for update_coordinator and delete_corrdinator. The co_ fields, the time and the two
     /// name fields below are the values sent on insert and update.
     /// </summary>
     public int coordinator_id { get; set; }
     public int co_comp_id { get; set; }
     public string co_ptype { get; set; }
     public int co_invest_id { get; set; }
     public string co_investi_name { get; set; }
     /// <summary>
     /// Text like start_time and end_time below, so any conversion to a time type is left to the
     /// procedure.
     /// </summary>
     public string appro_sol_time { get; set; }
     public string acc_man_name { get; set; }
     public string authority_name { get; set; }
    #endregion
    #region investigetor
     public int InvestigationSerialNo { get; set; }
     public int in_invest_id { get; set; }
     public int in_complaint_id { get; set; }
     public string start_time { get; set; }
     public string end_time { get; set; }
     public string in_status { get; set; }
     public string in_remarks { get; set; }
    #endregion


#region REGISTRATION
    /// <summary>
    /// Takes no arguments, so a caller can create an empty record and set only what one operation
    /// needs.
    /// </summary>
    public CrmRecord()
	{
        
	}
    //registration
    public void insertreg1(CrmRecord d)
    {
        // Each method here builds a new gateway, and with it a new SqlConnection from
        // configuration, so no connection or command is shared between calls. The record written
        // is the argument d, not this instance: a.insertreg1(b) writes b's values.
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.insertreg(d);
    }
    public void updatereg1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.updatereg(d);
    }
    public void deletereg1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.deletereg(d);
    }
    /// <summary>
    /// Runs the selectreg procedure; the tables and columns in the returned DataSet are whatever
    /// that procedure selects.
    /// </summary>
    public DataSet getreg()
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        return b1.reg_selectdata();
    }
#endregion
#region  complaint
    public void insertcomp1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.insertcompl(d);
    }
    public void updatecomp2(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.updatecompl(d);
    }
    public void deletecomp2(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.deletecomp(d);
    }
    public DataSet getcomp()
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        return b1.complaint_selectdata();
    }
#endregion
#region feedback
    public void insertfeed1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.insertfeedback(d);
    }
   
    /// <summary>
    /// Only FeedbackId is read from d.
    /// </summary>
    public void deletefeed1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.deletefeedback(d);
    }
    public DataSet getfeed()
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        return b1.feedback_selectdata();
    }
#endregion
#region contact  
    public void insertcontact1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.insertcontact(d);
    }


    /// <summary>
    /// Only Contact_id is read from d.
    /// </summary>
    public void deletecontact1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.deletecontect(d);
    }
    public DataSet getcontact()
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        return b1.contact_selectdata();
    }
#endregion
#region data_entry
    public void insert_dataentry1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.insert_dataentry(d);
    }
    /// <summary>
    /// Returns the rows of the selectdataentry procedure.
    /// </summary>
    public DataSet get_dt()
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        return b1.data_entry();
    }
#endregion
#region Cordinator
    /// <summary>
    /// This Cordinator group writes the workflow record built from coordinator_id and the co_
    /// fields. The separate Coordinator group further down works on COORDI_ID, COORDI_NAME and
    /// CoordinatorPassword, so the two groups read different properties.
    /// </summary>
    public void insert_cordinator1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.insert_cordinator(d);
    }
    public void update_cordinator1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.update_cordinator(d);
    }
    public void delete_cordinator1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.delete_cordinator(d);
    }
    public DataSet get_coordinator()
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        return b1.coordinator();
    }
    #endregion
#region responce
    /// <summary>
    /// The gateway runs inline SQL here instead of a procedure and returns sr_no, complaint_id,
    /// investi_status and remarks from the investigetor table.
    /// </summary>
    public DataSet res_feed()
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        return b1.RESPONSE_FEEDBACK();
    }
#endregion
#region investigetor
     /// <summary>
     /// Writes the in_ fields through insert_investigator. Compare insert_investi1 below, which
     /// writes only INVESTI_NAME through insert_investi.
     /// </summary>
     public void insert_investigetor1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.insert_investi(d);
    }
    public void update_investigetor1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.update_investi(d);
    }
    public void delete_investigetor1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.delete_investi(d);
    }
    public DataSet get_investigetor1()
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        return b1.investgator_selectdata();
    }
#endregion
#region Account Manager
    
    public void insert_am1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.insert_AM(d);
    }
    public void update_am1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.update_AM(d);
    }
    public void delete_am1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.delete_AM(d);
    }
    public DataSet get_am()
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        return b1.AM_selectdata();
    }
    #endregion
#region Complaint Authority
    public void insert_ca1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.insert_CA(d);
    }
    public void update_ca1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.update_CA(d);
    }
    public void delete_ca1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.delete_CA(d);
    }
    public DataSet get_ca1()
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        return b1.CA_selectdata();
    }
    #endregion
#region Coordinator
    public void insert_coordi1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.insert_CORDI(d);
    }
    /// <summary>
    /// Sends COORDI_ID with COORDI_NAME and CoordinatorPassword, so all three must be set on d.
    /// </summary>
    public void update_coori1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.update_CORDI(d);
    }
    public void delete_coordi1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.delete_CORDI(d);
    }
    public DataSet get_coordi()
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        return b1.CORDI_selectdata();
    }
    #endregion
#region Investigator
    public void insert_investi1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.insert_INVESTI(d);
    }
    public void update_investi1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.update_INVESTI(d);
    }
    public void delete_investi1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.delete_INVESTI(d);
    }
    public DataSet get_investi()
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        return b1.INVESTI_selectdata();
    }
#endregion
#region Products
    /// <summary>
    /// ProductId is not sent on insert; update and delete use it as the row key.
    /// </summary>
    public void insert_product1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.insert_PRODUCT(d);
    }
    public void update_product1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.update_PRODUCT(d);
    }
    public void delete_product1(CrmRecord d)
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        b1.delete_PRODUCT(d);
    }
    public DataSet get_product1()
    {
        StoredProcedureGateway b1 = new StoredProcedureGateway();
        return b1.PRODUCT_selectdata();
    }
    #endregion
}
