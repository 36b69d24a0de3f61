-- The student table and the two procedures that DAL.Student calls, in MariaDB's dialect.
CREATE TABLE IF NOT EXISTS student (
    PkId INT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(50),
    Sex VARCHAR(50),
    Age INT
);

DELIMITER //
CREATE OR REPLACE PROCEDURE InsertStudent(OUT pkId INT, IN name VARCHAR(50), IN sex VARCHAR(50), IN age INT)
BEGIN
    INSERT INTO student (Name, Sex, Age) VALUES (name, sex, age);
    SET pkId = LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE GetStudentByPkId(IN pkId INT)
BEGIN
    SELECT student.PkId, student.Name, student.Sex, student.Age FROM student WHERE student.PkId = pkId;
END //
DELIMITER ;
