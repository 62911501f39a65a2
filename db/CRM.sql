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
