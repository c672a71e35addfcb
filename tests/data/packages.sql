-- Subscription packages and their items (admin-entered data in production).
REPLACE INTO STBL_PACKAGES (PACKAGEID, PTITLE, AMOUNT, ORIGINAL_AMOUNT, DESCRIPTION, DURATION, PACKAGE_IMAGE, COLOR_CODE, STATUS) VALUES
(9101, 'Monthly', 199, 299, 'All matches for a month', 30, 'monthly.png', '#d32f2f', 1),
(9102, 'Yearly', 999, 1999, 'All matches for a year', 365, '', '#388e3c', 1);
REPLACE INTO STBL_PACKAGE_ITEMS (ITEMID, PACKAGEID, ITEMS, ALLOWED) VALUES
(9101, 9101, 'Live odds', 1),
(9102, 9101, 'Ad free', 0),
(9103, 9102, 'Live odds', 1);
