-- The Customer table that the helper's cursors read.
CREATE TABLE IF NOT EXISTS Customer (
	CustomerId smallint PRIMARY KEY,
	CustomerName char(20) NOT NULL,
	CustomerLastName char(20) NOT NULL,
	CustomerPhone char(20) NOT NULL,
	CustomerEMail varchar(100) NOT NULL
);
