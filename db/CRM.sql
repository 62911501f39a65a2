-- The CRM database in MariaDB's dialect: the tables and the stored procedures that
-- src/StoredProcedureGateway.cs calls, under the names and parameter names that it passes.
-- Loaded into database CRM by stubs/start.sh; running it again keeps the rows.
-- A parameter shadows a column of the same name, so where the two share a name the column is
-- written with its table's name.

DELIMITER //

CREATE TABLE IF NOT EXISTS registration (
    user_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    first_name VARCHAR(50),
    last_name VARCHAR(50),
    user_name VARCHAR(50),
    password VARCHAR(50),
    gender VARCHAR(10),
    age INT,
    date_of_birth VARCHAR(20),
    email VARCHAR(100),
    state VARCHAR(50),
    city VARCHAR(50)
)//

CREATE OR REPLACE PROCEDURE selectreg()
BEGIN
    SELECT * FROM registration;
END//

CREATE OR REPLACE PROCEDURE insertreg(fn VARCHAR(50), ln VARCHAR(50), un VARCHAR(50), pwd VARCHAR(50), gen VARCHAR(10),
    age INT, dob VARCHAR(20), mail VARCHAR(100), State VARCHAR(50), city VARCHAR(50))
BEGIN
    INSERT INTO registration (first_name, last_name, user_name, password, gender, age, date_of_birth, email, state, city)
    VALUES (fn, ln, un, pwd, gen, age, dob, mail, State, city);
END//

CREATE OR REPLACE PROCEDURE updatereg(uid INT, fn VARCHAR(50), ln VARCHAR(50), un VARCHAR(50), pwd VARCHAR(50), gen VARCHAR(10),
    age INT, dob VARCHAR(20), email VARCHAR(100), State VARCHAR(50), city VARCHAR(50))
BEGIN
    UPDATE registration SET first_name = fn, last_name = ln, user_name = un, password = pwd, gender = gen,
        registration.age = age, date_of_birth = dob, registration.email = email, registration.state = State,
        registration.city = city
    WHERE user_id = uid;
END//

CREATE OR REPLACE PROCEDURE deletereg(uid INT)
BEGIN
    DELETE FROM registration WHERE user_id = uid;
END//

CREATE TABLE IF NOT EXISTS complaint (
    comp_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    cust_name VARCHAR(50),
    product VARCHAR(50),
    comp_details VARCHAR(500)
)//

CREATE OR REPLACE PROCEDURE selectcomplaint()
BEGIN
    SELECT * FROM complaint;
END//

CREATE OR REPLACE PROCEDURE insertcomplaint(cname VARCHAR(50), product VARCHAR(50), details VARCHAR(500))
BEGIN
    INSERT INTO complaint (cust_name, product, comp_details) VALUES (cname, product, details);
END//

CREATE OR REPLACE PROCEDURE updatecomplaint(compid INT, cname VARCHAR(50), product VARCHAR(50), details VARCHAR(500))
BEGIN
    UPDATE complaint SET cust_name = cname, complaint.product = product, comp_details = details WHERE comp_id = compid;
END//

CREATE OR REPLACE PROCEDURE deletecomplaint(compid INT)
BEGIN
    DELETE FROM complaint WHERE comp_id = compid;
END//

CREATE TABLE IF NOT EXISTS feedback (
    feedback_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    email VARCHAR(100),
    comments VARCHAR(500),
    suggestion VARCHAR(500)
)//

CREATE OR REPLACE PROCEDURE selectfeed()
BEGIN
    SELECT * FROM feedback;
END//

CREATE OR REPLACE PROCEDURE insertfeed(email VARCHAR(100), comments VARCHAR(500), suggestion VARCHAR(500))
BEGIN
    INSERT INTO feedback (email, comments, suggestion) VALUES (email, comments, suggestion);
END//

CREATE OR REPLACE PROCEDURE deletefeed(fid INT)
BEGIN
    DELETE FROM feedback WHERE feedback_id = fid;
END//

CREATE TABLE IF NOT EXISTS contact (
    contact_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    name VARCHAR(50),
    address VARCHAR(500),
    phone VARCHAR(20),
    email VARCHAR(100)
)//

CREATE OR REPLACE PROCEDURE selectcontact()
BEGIN
    SELECT * FROM contact;
END//

CREATE OR REPLACE PROCEDURE insertcontact(name VARCHAR(50), address VARCHAR(500), phone VARCHAR(20), email VARCHAR(100))
BEGIN
    INSERT INTO contact (name, address, phone, email) VALUES (name, address, phone, email);
END//

CREATE OR REPLACE PROCEDURE deletecontact(contact_id INT)
BEGIN
    DELETE FROM contact WHERE contact.contact_id = contact_id;
END//

-- A complaint passed to a coordinator; read by DataClasses_DATA_ENTRYDataContext too.
CREATE TABLE IF NOT EXISTS data_entry (
    sr_no INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    complaint_id INT,
    product_type LONGTEXT,
    coordi_id INT,
    cordi_name LONGTEXT
)//

CREATE OR REPLACE PROCEDURE selectdataentry()
BEGIN
    SELECT * FROM data_entry;
END//

CREATE OR REPLACE PROCEDURE insert_dataentry(compid INT, ptype LONGTEXT, cordid INT, name LONGTEXT)
BEGIN
    INSERT INTO data_entry (complaint_id, product_type, coordi_id, cordi_name) VALUES (compid, ptype, cordid, name);
END//

-- A coordinator's assignment of a complaint to an investigator; read by DataClassesDataContext too.
CREATE TABLE IF NOT EXISTS cordinator (
    cordi_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    complaint_id INT,
    product_type VARCHAR(50),
    invest_id INT,
    investi_name VARCHAR(50),
    appro_soltime VARCHAR(50),
    ac_manager_name VARCHAR(50),
    authority_name VARCHAR(50)
)//

CREATE OR REPLACE PROCEDURE selectcoordinator()
BEGIN
    SELECT * FROM cordinator;
END//

CREATE OR REPLACE PROCEDURE insert_coordinator(co_comp_id INT, co_ptype VARCHAR(50), co_investid INT, co_invest_name VARCHAR(50),
    appro_time VARCHAR(50), am_name VARCHAR(50), ca_name VARCHAR(50))
BEGIN
    INSERT INTO cordinator (complaint_id, product_type, invest_id, investi_name, appro_soltime, ac_manager_name, authority_name)
    VALUES (co_comp_id, co_ptype, co_investid, co_invest_name, appro_time, am_name, ca_name);
END//

CREATE OR REPLACE PROCEDURE update_coordinator(cordi_id INT, co_comp_id INT, co_ptype VARCHAR(50), co_investid INT,
    co_invest_name VARCHAR(50), appro_time VARCHAR(50), am_name VARCHAR(50), ca_name VARCHAR(50))
BEGIN
    UPDATE cordinator SET complaint_id = co_comp_id, product_type = co_ptype, invest_id = co_investid,
        investi_name = co_invest_name, appro_soltime = appro_time, ac_manager_name = am_name, authority_name = ca_name
    WHERE cordinator.cordi_id = cordi_id;
END//

CREATE OR REPLACE PROCEDURE delete_corrdinator(cordi_id INT)
BEGIN
    DELETE FROM cordinator WHERE cordinator.cordi_id = cordi_id;
END//

-- Investigations: each complaint's investigation, its status and remarks.
CREATE TABLE IF NOT EXISTS investigetor (
    sr_no INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    invest_id INT,
    complaint_id INT,
    start_time VARCHAR(50),
    end_time VARCHAR(50),
    investi_status VARCHAR(50),
    remarks VARCHAR(500)
)//

CREATE OR REPLACE PROCEDURE select_investigator()
BEGIN
    SELECT * FROM investigetor;
END//

CREATE OR REPLACE PROCEDURE insert_investigator(invest_id INT, comp_id INT, s_time VARCHAR(50), e_time VARCHAR(50),
    in_status VARCHAR(50), remarks VARCHAR(500))
BEGIN
    INSERT INTO investigetor (invest_id, complaint_id, start_time, end_time, investi_status, remarks)
    VALUES (invest_id, comp_id, s_time, e_time, in_status, remarks);
END//

CREATE OR REPLACE PROCEDURE update_investigator(sr_no INT, invest_id INT, comp_id INT, s_time VARCHAR(50), e_time VARCHAR(50),
    in_status VARCHAR(50), remarks VARCHAR(500))
BEGIN
    UPDATE investigetor SET investigetor.invest_id = invest_id, complaint_id = comp_id, start_time = s_time, end_time = e_time,
        investi_status = in_status, investigetor.remarks = remarks
    WHERE investigetor.sr_no = sr_no;
END//

CREATE OR REPLACE PROCEDURE delete_investigetor(sr_no INT)
BEGIN
    DELETE FROM investigetor WHERE investigetor.sr_no = sr_no;
END//

CREATE TABLE IF NOT EXISTS account_manager (
    am_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    am_name VARCHAR(50)
)//

CREATE OR REPLACE PROCEDURE SELECT_AM()
BEGIN
    SELECT * FROM account_manager;
END//

CREATE OR REPLACE PROCEDURE insert_am(am_name VARCHAR(50))
BEGIN
    INSERT INTO account_manager (am_name) VALUES (am_name);
END//

CREATE OR REPLACE PROCEDURE update_am(am_id INT, am_name VARCHAR(50))
BEGIN
    UPDATE account_manager SET account_manager.am_name = am_name WHERE account_manager.am_id = am_id;
END//

CREATE OR REPLACE PROCEDURE delete_am(id INT)
BEGIN
    DELETE FROM account_manager WHERE am_id = id;
END//

CREATE TABLE IF NOT EXISTS complaint_authority (
    ca_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ca_name VARCHAR(50)
)//

CREATE OR REPLACE PROCEDURE select_CA()
BEGIN
    SELECT * FROM complaint_authority;
END//

CREATE OR REPLACE PROCEDURE insert_ca(ca_name VARCHAR(50))
BEGIN
    INSERT INTO complaint_authority (ca_name) VALUES (ca_name);
END//

CREATE OR REPLACE PROCEDURE update_ca(ca_id INT, ca_name VARCHAR(50))
BEGIN
    UPDATE complaint_authority SET complaint_authority.ca_name = ca_name WHERE complaint_authority.ca_id = ca_id;
END//

CREATE OR REPLACE PROCEDURE delete_ca(id INT)
BEGIN
    DELETE FROM complaint_authority WHERE ca_id = id;
END//

-- Coordinators, staff with a password.
CREATE TABLE IF NOT EXISTS coordi (
    coordi_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    coordi_name VARCHAR(50),
    password VARCHAR(50)
)//

CREATE OR REPLACE PROCEDURE select_coordi()
BEGIN
    SELECT * FROM coordi;
END//

CREATE OR REPLACE PROCEDURE insert_coordi(coordi_name VARCHAR(50), pwd VARCHAR(50))
BEGIN
    INSERT INTO coordi (coordi_name, password) VALUES (coordi_name, pwd);
END//

CREATE OR REPLACE PROCEDURE update_coordi(coordi_id INT, name VARCHAR(50), pwd VARCHAR(50))
BEGIN
    UPDATE coordi SET coordi_name = name, password = pwd WHERE coordi.coordi_id = coordi_id;
END//

CREATE OR REPLACE PROCEDURE delete_coordi(id INT)
BEGIN
    DELETE FROM coordi WHERE coordi_id = id;
END//

-- Investigators, staff.
CREATE TABLE IF NOT EXISTS investi (
    investi_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    investi_name VARCHAR(50)
)//

CREATE OR REPLACE PROCEDURE select_investi()
BEGIN
    SELECT * FROM investi;
END//

CREATE OR REPLACE PROCEDURE insert_investi(investi_name VARCHAR(50))
BEGIN
    INSERT INTO investi (investi_name) VALUES (investi_name);
END//

CREATE OR REPLACE PROCEDURE update_investi(investi_id INT, name VARCHAR(50))
BEGIN
    UPDATE investi SET investi_name = name WHERE investi.investi_id = investi_id;
END//

CREATE OR REPLACE PROCEDURE delete_investi(id INT)
BEGIN
    DELETE FROM investi WHERE investi_id = id;
END//

CREATE TABLE IF NOT EXISTS product (
    product_id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    product_name VARCHAR(50)
)//

CREATE OR REPLACE PROCEDURE select_product()
BEGIN
    SELECT * FROM product;
END//

CREATE OR REPLACE PROCEDURE insert_product(product_name VARCHAR(50))
BEGIN
    INSERT INTO product (product_name) VALUES (product_name);
END//

CREATE OR REPLACE PROCEDURE update_product(pid INT, pname VARCHAR(50))
BEGIN
    UPDATE product SET product_name = pname WHERE product_id = pid;
END//

CREATE OR REPLACE PROCEDURE delete_product(id INT)
BEGIN
    DELETE FROM product WHERE product_id = id;
END//
