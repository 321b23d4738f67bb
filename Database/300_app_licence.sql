-- PhoenixSQL database (MariaDB): what the desktop application's licence activation screen reads
-- through PhoenixNextGen.PhoenixCore (006_PhoenixSQL/src/PhoenixCore), written from its callers.

-- The security questions of the activation form (cmbSecQues1/cmbSecQues2): the view model lists
-- them by ID after its "<--Select-->" entry (LicenseActivationModel.SecurityQ1ID/SecurityQ1).
CREATE TABLE SecurityQuestions (
    ID INT NOT NULL PRIMARY KEY,
    Question VARCHAR(100) NOT NULL
);

INSERT INTO SecurityQuestions (ID, Question) VALUES
    (1, 'What is the name of the city you were born in?'),
    (2, 'What was the name of your first school?'),
    (3, 'What is the name of your first pet?'),
    (4, 'What was the make of your first car?'),
    (5, 'What is your favourite book?');

DELIMITER //

-- Admin.GetSecurityQuestions: table 0 with ID and Question, in ID order.
CREATE PROCEDURE stp_GetSecurityQuestions()
BEGIN
    SELECT ID, Question FROM SecurityQuestions ORDER BY ID;
END //

DELIMITER ;
