-- Registrations the tests read by id.
REPLACE INTO STBL_REGISTRATION (REGISTRATIONID, NAME, EMAIL, MOBILE, STATUS) VALUES
(9001, 'Test Reader', 'reader@mail.example', '9100000001', 1),
(9002, '<b>Bold</b> Reader', 'bold@mail.example', '9100000002', 1);
